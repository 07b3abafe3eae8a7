/*
 * Runs a one-off guided tutorial stage on top of the fridge game. The constructor hides every
 * ingredient and scrap of the parent game, hangs a single tutorial ingredient on a thread, sets
 * the parent's TogglePause, and lays out a helper with an animated mouth, a speech balloon, a
 * weiter button and a skip button, plus four prepared balloon animations. weiter starts with the
 * first animation as its LeftClickAnimation, and nextAnimation(count) re-points it to the later
 * ones, shows the ingredient as found at step 4 and tears the tutorial down at step 5.
 * skipTutorial does the same teardown: stage layer 1 gets a newly initialised Fridgegame, layer 4
 * is cleared, the menu book becomes clickable again and FridgeTutorialDone is set.
 */
using System;
using System.Linq;
using TestGame01.objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.fridgegame
{
    class FridgegameTutorial : TestGame01.objects.Stage
    {
        /// <summary>
        /// The fridge game being explained: its ThreadedFrazzles list is changed here, and its
        /// ParentGame supplies content, stage layers and the FridgeTutorialDone flag.
        /// </summary>
        private Fridgegame _parent;
        /// <summary>
        /// Its Book is made unclickable for the whole tutorial and clickable again only by the
        /// teardown in case 5 and skipTutorial.
        /// </summary>
        private TestGame01.objects.MenuOverlay _parentOverlay;
        /// <summary>
        /// animation1 to animation3 are built in the constructor and handed to weiter one at a time
        /// by nextAnimation.
        /// </summary>
        private TestGame01.animations.AggregatedAnimation2D animation1;
        private TestGame01.animations.AggregatedAnimation2D animation2;
        private TestGame01.animations.AggregatedAnimation2D animation3;
        private TestGame01.animations.AggregatedAnimation2D animation4;

        /// <summary>
        /// The single tutorial ingredient, kept as a field so that case 4 of nextAnimation can
        /// move, shrink and hide it.
        /// </summary>
        private ThreadedFrazzle threadedFrazzle;

        private TestGame01.objects.FridgegameTutorialButton weiter;
        private TestGame01.objects.TutorialSkipButton skip;

        private TestGame01.objects.Helper _helper;

        internal Fridgegame Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        internal TestGame01.objects.Helper Helper
        {
            get
            {
                return _helper;
            }
            set
            {
                _helper = value;
            }
        }

        /// <summary>
        /// Sits 405 px left of and 295 px above the screen centre, and also serves as the anchor
        /// for the helper, which the constructor places 600 px right and 450 px down from it, so
        /// 195 px right of and 155 px below the centre.
        /// </summary>
        TestGame01.objects.Text2D _foundObjectsText = new TestGame01.objects.Text2D("0 / 15", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 405,
            GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 295, Color.Red, "SegoePrint24");

        /// <summary>
        /// All setup happens here. The balloon and weiter positions are read while the animations
        /// are built, so every move target below is computed from the starting layout, not from
        /// wherever the objects are when a click comes.
        /// </summary>
        public FridgegameTutorial(Fridgegame parent, TestGame01.objects.MenuOverlay parentOverlay)
        {
            _parent = parent;
            _parentOverlay = parentOverlay;

            // Helper
            TestGame01.objects.Helper helper = new TestGame01.objects.Helper(_foundObjectsText.PosX + 600, _foundObjectsText.PosY + 450, _parent.ParentGame);
            _drawable2Ds.Add(helper);
            _drawable2Ds.Add(helper.Mouth);
            // The mouth gets .71, just above the helper's .7, so the two keep a fixed draw order
            // between them.
            helper.Mouth.LayerDepth = .71f;
            helper.LayerDepth = .7f;
            _animations.Add(helper.Animation);
            // The mouth animation is switched on at once, so it runs from the first tick the stage
            // receives.
            helper.Animation.Active = true;

            // Enable shadow
            _foundObjectsText.Shadow = true;

            // Skip
            skip = new TutorialSkipButton(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/skip"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 512,
                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 300, this);
            _drawable2Ds.Add(skip);
            skip.LayerDepth = .7f;
            skip.Clickable = true;
            // The pivot moves to the button's bottom-right corner, so the position 512 px right of
            // and 300 px below the centre refers to that corner.
            skip.RotationCenterX = skip.Width;
            skip.RotationCenterY = skip.Height;

            // Deactivate MenuOverlayChange
            _parentOverlay.Book.Clickable = false;

            // Show TutorialBalloon1
            TestGame01.objects.Object2D balloon = new TestGame01.objects.Object2D(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut0"),
                helper.PosX + 126 - _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut0").Width - 100, helper.PosY - 37);
            // A top-left pivot matches the corner arithmetic used for the balloon's own position
            // and for weiter's.
            balloon.RotationCenterX = 0;
            balloon.RotationCenterY = 0;
            _drawable2Ds.Add(balloon);
            balloon.LayerDepth = .7f;

            // Hide all fridge objects making spawning of the first one fast and doable for tutorial
            foreach (ThreadedFrazzle threadedFrazzle in parent.ThreadedFrazzles())
            {
                threadedFrazzle.Frazzle.Scrap.Visible = false;
            }

            foreach (ThreadedFrazzle threadedFrazzle in parent.ThreadedFrazzles())
            {
                threadedFrazzle.Frazzle.IngrObj.Visible = false;
            }

            // Add one fridge object for the tutorial
            threadedFrazzle = new ThreadedFrazzle();
            // Uses the first ingredient in the collection. The ingredient is placed 300 and 200 px
            // into a 1024 by 600 area centred on screen: on a 1920 by 1080 display that is X = 960
            // - 512 + 300 = 748 and Y = 540 - 300 + 200 = 440.
            threadedFrazzle.Frazzle = new Frazzle(_parent, TestGame01.lexicon.IngredientCollection.Instance.AllIngredients.ElementAt(0), 1.1f, 300, 200);
            // The thread shares the ingredient's X, but its top starts 1250 px above the screen
            // centre (Y = -710 on a 1080-high display), so it hangs down into view from above.
            threadedFrazzle.Thread = new Object2D(parent.ParentGame.Content.Load<Texture2D>("decoration/fridge/faden"),
                (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 300), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 1250);
            threadedFrazzle.Frazzle.IngrObj.PosX = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 512 + 300;
            threadedFrazzle.Frazzle.IngrObj.PosY = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 200;
            threadedFrazzle.Thread.RotationCenterX = 0;
            threadedFrazzle.Thread.RotationCenterY = 0;
            // Moves the scrap 210 px left and 100 px up from wherever the Frazzle constructor
            // placed it.
            threadedFrazzle.Frazzle.Scrap.PosX -= 210;
            threadedFrazzle.Frazzle.Scrap.PosY -= 100;
            // Called only once the ingredient, scrap and thread are in their final places.
            threadedFrazzle.updateThread();
            // The tutorial ingredient joins the same collection whose entries were hidden above,
            // so it is the only visible one.
            parent.ThreadedFrazzles().Add(threadedFrazzle);
            _drawable2Ds.Add(threadedFrazzle.Thread);
            _drawable2Ds.Add(threadedFrazzle.Frazzle.IngrObj);
            _drawable2Ds.Add(threadedFrazzle.Frazzle.Scrap);
            // The thread sits just behind the ingredient and scrap (.399999 against .40001002),
            // so it is drawn under them.
            threadedFrazzle.Thread.LayerDepth = .399999f;
            threadedFrazzle.Frazzle.Scrap.LayerDepth = .40001002f;
            threadedFrazzle.Frazzle.IngrObj.LayerDepth = .40001002f;

            // Pause Game
            _parent.TogglePause = true;

            // Show Text2D
            _foundObjectsText.LayerDepth = .95f;
            this._texts2D.Add(_foundObjectsText);

            // Show Weiter
            weiter = new FridgegameTutorialButton(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/weiter"),
                (balloon.PosX + balloon.Width - 150) , (balloon.PosY + balloon.Height - 40), this);
            _drawable2Ds.Add(weiter);
            weiter.LayerDepth = .8f;
            weiter.Clickable = true;

            // Animation for TutorialBalloon2
            TestGame01.animations.AggregatedAnimation2D animB = new TestGame01.animations.AggregatedAnimation2D(null, 1, 0, 60);
            animB.MemberAnimations[0] = new TestGame01.animations.FrontTextureChange(balloon,
                _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut1"));
            _animations.Add(animB);
            // Only this first animation is given to weiter here; every later one is assigned by
            // nextAnimation.
            weiter.LeftClickAnimation = animB;

            // Animation for TutorialBalloon3
            animation1 = new TestGame01.animations.AggregatedAnimation2D(null, 1, 0, 60);
            animation1.MemberAnimations[0] = new TestGame01.animations.FrontTextureChange(balloon,
                _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut2"));
            _animations.Add(animation1);

            // Animation for TutorialBalloon4
            animation2 = new TestGame01.animations.AggregatedAnimation2D(null, 8, 0, 60);
            // Helper, balloon and weiter are moved to targets 200 px left and up of the starting
            // layout, with the balloon texture swapped to fridgeTut3 in between. weiter's target
            // uses 160 rather than 150 px from the balloon's right edge, so it ends 10 px further
            // left relative to the balloon than at the start.
            animation2.MemberAnimations[0] = new TestGame01.animations.MoveToPos2D(helper, 0, 40, helper.PosX - 200, helper.PosY - 200);
            animation2.MemberAnimations[1] = new TestGame01.animations.Fade(balloon, 0, 1, 1, 0);
            animation2.MemberAnimations[2] = new TestGame01.animations.Fade(weiter, 0, 1, 1, 0);
            animation2.MemberAnimations[3] = new TestGame01.animations.FrontTextureChange(balloon,
                _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut3"));
            animation2.MemberAnimations[4] = new TestGame01.animations.MoveToPos2D(balloon, 15, 16, helper.PosX - balloon.Width - 200, helper.PosY - 37 - 200);
            animation2.MemberAnimations[5] = new TestGame01.animations.MoveToPos2D(weiter, 15, 16, (balloon.PosX + balloon.Width - 160 - 200), (balloon.PosY + balloon.Height - 40 - 200));
            animation2.MemberAnimations[6] = new TestGame01.animations.Fade(balloon, 30, 10, 0, 1);
            animation2.MemberAnimations[7] = new TestGame01.animations.Fade(weiter, 30, 10, 0, 1);
            _animations.Add(animation2);

            // Animation for TutorialBalloon5
            animation3 = new TestGame01.animations.AggregatedAnimation2D(null, 8, 0, 60);
            // Sends everything back near the starting layout with fridgeTut4. The balloon's target
            // X is helper.PosX - width, which is 26 px left of its original helper.PosX + 26 -
            // width.
            animation3.MemberAnimations[0] = new TestGame01.animations.MoveToPos2D(helper, 0, 40, helper.PosX, helper.PosY);
            animation3.MemberAnimations[1] = new TestGame01.animations.Fade(balloon, 0, 1, 1, 0);
            animation3.MemberAnimations[2] = new TestGame01.animations.Fade(weiter, 0, 1, 1, 0);
            animation3.MemberAnimations[3] = new TestGame01.animations.FrontTextureChange(balloon,
                _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/fridgeTut4"));
            animation3.MemberAnimations[4] = new TestGame01.animations.MoveToPos2D(balloon, 15, 16, helper.PosX - balloon.Width, helper.PosY - 37);
            animation3.MemberAnimations[5] = new TestGame01.animations.MoveToPos2D(weiter, 15, 16, (balloon.PosX + balloon.Width - 160), (balloon.PosY + balloon.Height - 40));
            animation3.MemberAnimations[6] = new TestGame01.animations.Fade(balloon, 30, 10, 0, 1);
            animation3.MemberAnimations[7] = new TestGame01.animations.Fade(weiter, 30, 10, 0, 1);
            _animations.Add(animation3);
        }

        /// <summary>
        /// count selects the tutorial step. Cases 1 to 3 only re-point weiter's LeftClickAnimation,
        /// case 4 changes the ingredient's display, case 5 ends the tutorial, and any other value
        /// only writes a console line.
        /// </summary>
        public void nextAnimation(int count)
        {
            switch (count)
            {
                case 1:
                    weiter.LeftClickAnimation = animation1;
                    break;
                case 2:
                    weiter.LeftClickAnimation = animation2;
                    break;
                case 3:
                    weiter.LeftClickAnimation = animation3;
                    break;
                case 4:
                    // Shrinks the ingredient to 0.2 scale near the screen centre and hides its
                    // thread and scrap, so it looks like it has been found.
                    threadedFrazzle.Frazzle.IngrObj.PosX = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 62;
                    threadedFrazzle.Frazzle.IngrObj.PosY = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 300 + 250;
                    threadedFrazzle.Frazzle.IngrObj.ScaleX = .2f;
                    threadedFrazzle.Frazzle.IngrObj.ScaleY = .2f;
                    threadedFrazzle.Thread.Visible = false;
                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                    break;
                case 5:
                    // This teardown repeats skipTutorial step for step, so a change to one path
                    // needs the same change in the other.
                    this.Parent.TogglePause = true;
                    this._drawable2Ds.Clear();
                    // A fresh Fridgegame replaces layer 1 instead of the paused parent, so the
                    // real game starts from a new initialize, not from the state the tutorial
                    // changed.
                    Fridgegame fridgegame = new Fridgegame();
                    fridgegame.initialize(_parent.ParentGame, 1);
                    _parent.ParentGame.StageLayer[1] = fridgegame;
                    this._parentOverlay.Book.Clickable = true;
                    this._parent.ParentGame.StageLayer[4] = null;
                    this._parent.ParentGame.FridgeTutorialDone = true;
                    break;
                default:
                    System.Console.WriteLine("Default case");
                    break;
            }
        }

        /// <summary>
        /// The skip button's route out. It clears this stage's drawables first and then performs
        /// the same layer swap, book re-enable and FridgeTutorialDone flag as case 5 of
        /// nextAnimation.
        /// </summary>
        public override void skipTutorial()
        {
            _drawable2Ds.Clear();
            _parent.TogglePause = true;
            Fridgegame fridgegame = new Fridgegame();
            fridgegame.initialize(_parent.ParentGame, 1);
            _parent.ParentGame.StageLayer[1] = fridgegame;
            _parentOverlay.Book.Clickable = true;
            this._parent.ParentGame.StageLayer[4] = null;
            this._parent.ParentGame.FridgeTutorialDone = true;
        }
    }
}
