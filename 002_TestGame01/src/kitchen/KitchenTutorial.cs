/*
 * Builds and runs the kitchen tutorial as a Stage: a helper figure with its mouth, a speech
 * bubble, the current user's name, a "weiter" button and a skip button, plus a chain of prebuilt
 * AggregatedAnimation2D steps. The constructor places everything relative to the centre of the
 * current display mode, sets the kitchen's TogglePause flag and disables the overlay's Book. The
 * button first plays kitchenTutAnim; nextAnimation(count) then swaps in animation1 to animation6
 * as its next left-click animation. Count 8 or skipTutorial ends the tutorial, and both run the
 * same teardown, which re-enables the Book and sets KitchenTutorialDone.
 */
using System;
using TestGame01.objects;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using TestGame01.animations;

namespace TestGame01.kitchen
{
    /// <summary>
    /// stage which groups all the objects concerning the tutorial in the kitchen
    /// </summary>
    class KitchenTutorial : Stage
    {
        /// <summary>
        /// Overlay whose Book is made unclickable for the tutorial and clickable again on teardown.
        /// </summary>
        MenuOverlay _parentOverlay;
        /// <summary>
        /// Button that advances the tutorial; its LeftClickAnimation is replaced step by step.
        /// </summary>
        KitchenTutorialButton weiter;
        TutorialSkipButton skip;

        /// <summary>
        /// The six follow-up steps, built once in the constructor and attached to the button only
        /// by nextAnimation.
        /// </summary>
        AggregatedAnimation2D animation1;
        AggregatedAnimation2D animation2;
        AggregatedAnimation2D animation3;
        AggregatedAnimation2D animation4;
        AggregatedAnimation2D animation5;
        AggregatedAnimation2D animation6;

        private Kitchen _parentKitchen;
        internal Kitchen ParentKitchen
        {
            get { return _parentKitchen; }
            set { _parentKitchen = value; }
        }

        private Helper _helper;
        internal Helper Helper
        {
            get { return _helper; }
            set { _helper = value; }
        }

        /// <summary>
        /// constructor for the object
        /// </summary>
        /// <param name="parentKitchen">kitchen on which the object works on</param>
        public KitchenTutorial(Kitchen parentKitchen, MenuOverlay parentOverlay)
            : base()
        {
            _parentKitchen = parentKitchen;
            // The game comes from the kitchen, so the kitchen's ParentGame must already be set;
            // every content load and the Helper below depend on it.
            _parentGame = parentKitchen.ParentGame;
            // Starts the helper 70 pixels left of the screen centre; on a 1920x1080 display that
            // is (890, 540).
            _helper = new Helper((GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 70, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2, _parentGame);
            _drawable2Ds.Add(_helper);
            _drawable2Ds.Add(_helper.Mouth);
            // Layer depths used here: helper 0.5, mouth and bubble 0.6, both buttons 0.7.
            _helper.Mouth.LayerDepth = 0.6f;
            _helper.LayerDepth = 0.5f;
            // The helper's own animation is registered with this stage and switched on at once,
            // independent of the tutorial steps.
            Animations.Add(_helper.Animation);
            _helper.Animation.Active = true;
            // The first text sits 126 pixels right of and 37 above the helper; later steps reuse
            // the same +126/-37 offset when the bubble is on the helper's right.
            Object2D speechBubble = new Object2D(_parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut0"), _helper.PosX + 126, _helper.PosY - 37);
            // A zero rotation centre is set here, while the skip button below uses its full width
            // and height instead.
            speechBubble.RotationCenterX = 0;
            speechBubble.RotationCenterY = 0;
            _drawable2Ds.Add(speechBubble);
            speechBubble.LayerDepth = 0.6f;
            // Reading CurrentUser.Name requires a user to be set on the game before this stage is
            // built, or it throws.
            Text2D nameText = new Text2D(_parentGame.CurrentUser.Name, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 107, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 300);
            _texts2D.Add(nameText);

            // Set to true here and again on both teardown paths.
            _parentKitchen.TogglePause = true;
            _parentOverlay = parentOverlay;
            _parentOverlay.Book.Clickable = false;

            // Position is derived from the bubble's PosX, PosY, Width and Height, so the bubble
            // must be created and sized first: 100 pixels in from its right edge, 40 up from its
            // bottom.
            weiter = new KitchenTutorialButton(_parentGame.Content.Load<Texture2D>("tutorialTexts/weiter"), speechBubble.PosX + speechBubble.Width - 100, speechBubble.PosY + speechBubble.Height - 40, this); 
            _drawable2Ds.Add(weiter);
            weiter.LayerDepth = 0.7f;
            weiter.Clickable = true;

            // Placed 512 right of and 300 below the screen centre.
            skip = new TutorialSkipButton(_parentGame.Content.Load<Texture2D>("tutorialTexts/skip"), (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 512, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 300, this);
            _drawable2Ds.Add(skip);
            skip.LayerDepth = 0.7f;
            skip.Clickable = true;
            // Moves the rotation centre to the button's far corner, the opposite of the speech
            // bubble's zero centre.
            skip.RotationCenterX = skip.Width;
            skip.RotationCenterY = skip.Height;

            // The second argument matches the number of MemberAnimations slots filled below
            // (eight, indices 0 to 7); this step's last argument is 52 where the later steps use
            // 140.
            AggregatedAnimation2D kitchenTutAnim = new AggregatedAnimation2D(null, 8, 0, 52);
            // Sends the helper to centre minus (450, 200); on 1920x1080 that is (510, 340), and
            // the bubble then goes to (636, 303) and the button to (936, 388).
            kitchenTutAnim.MemberAnimations[1] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 450, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2)-200);
            // Each step uses mirrored Fade pairs (arguments 1,0 then 0,1) around the texture
            // change and the moves, so the bubble and button disappear, change and reappear at the
            // new place.
            kitchenTutAnim.MemberAnimations[2] = new Fade(speechBubble, 0, 10, 1, 0);
            kitchenTutAnim.MemberAnimations[3] = new Fade(weiter, 0, 10, 1, 0);
            kitchenTutAnim.MemberAnimations[4] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut1")); //nun texture
            kitchenTutAnim.MemberAnimations[5] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 450 + 126, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 200 - 37); //move speech bubble to new pos --------
            kitchenTutAnim.MemberAnimations[6] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 450 + 126 + 300, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 200 - 37 + 85);
            kitchenTutAnim.MemberAnimations[7] = new Fade(speechBubble, 40, 10, 0, 1);
            // Slot 0 here holds the button's fade-in and slot 1 the helper move, an order that
            // differs from the later steps.
            kitchenTutAnim.MemberAnimations[0] = new Fade(weiter, 40, 10, 0, 1);
		    _animations.Add(kitchenTutAnim);
            // The first click of the button plays this step; later clicks play whatever
            // nextAnimation has put in its place.
            weiter.LeftClickAnimation = kitchenTutAnim;

            animation1 = new AggregatedAnimation2D(null, 8, 0, 140);
            animation1.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 200, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 200);
            animation1.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation1.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation1.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut2"));
            // For a helper on the right half, the bubble goes to its left: its right edge ends 5
            // pixels short of the helper's X and its top is 25 above the helper's target Y.
            animation1.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 200 - speechBubble.Width - 5, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 200 - 25);
            // Button goes 150 left of the helper's target X and 50 above the bubble's bottom edge.
            animation1.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 200 - 150, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 200 - 25 + speechBubble.Height - 50);
            animation1.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation1.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation1);

            animation2 = new AggregatedAnimation2D(null, 8, 0, 140);
            animation2.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 270);
            animation2.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation2.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation2.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut3"));
            // For these steps the bubble is on the helper's right (+126) and the button 360
            // further right, 85 below the bubble top.
            animation2.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420 + 126, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 270 - 100);
            animation2.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420 + 126 + 360, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 270 - 100 + 85);
            animation2.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation2.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation2);

            animation3 = new AggregatedAnimation2D(null, 9, 0, 140);
            animation3.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 160);
            animation3.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation3.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation3.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut4"));
            animation3.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420 + 126, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 180 - 100);
            animation3.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 420 + 126 + 360, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 180 - 100 + 85);
            animation3.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation3.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation3);

            animation4 = new AggregatedAnimation2D(null, 8, 0, 140);
            animation4.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 200, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 15);
            animation4.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation4.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation4.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut5"));
            animation4.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 200 + 126, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 15 - 37);
            animation4.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) - 200 + 126 + 360, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 15 - 37 + 85);
            animation4.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation4.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation4);

            animation5 = new AggregatedAnimation2D(null, 8, 0, 140);
            // Same left-of-helper layout as animation1, around centre plus (53, 5).
            animation5.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 53, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 5);
            animation5.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation5.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation5.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut6"));
            animation5.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 53 - speechBubble.Width - 5, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 5 - 25);
            animation5.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 53 - 150, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 5 - 25 + speechBubble.Height - 50);
            animation5.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation5.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation5);

            animation6 = new AggregatedAnimation2D(null, 8, 0, 140);
            // Same left-of-helper layout as animation1, around centre plus (387, -12).
            animation6.MemberAnimations[0] = new MoveToPos2D(_helper, 10, 30, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 387, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 12);
            animation6.MemberAnimations[1] = new Fade(speechBubble, 0, 10, 1, 0);
            animation6.MemberAnimations[2] = new Fade(weiter, 0, 10, 1, 0);
            animation6.MemberAnimations[3] = new FrontTextureChange(speechBubble, _parentGame.Content.Load<Texture2D>("tutorialTexts/kitchenTut7"));
            animation6.MemberAnimations[4] = new MoveToPos2D(speechBubble, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 387 - speechBubble.Width - 5, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 12 - 25);
            animation6.MemberAnimations[5] = new MoveToPos2D(weiter, 10, 3, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2) + 387 - 150, (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 12 - 25 + speechBubble.Height - 50);
            animation6.MemberAnimations[6] = new Fade(speechBubble, 40, 10, 0, 1);
            animation6.MemberAnimations[7] = new Fade(weiter, 40, 10, 0, 1);
            _animations.Add(animation6);
        }

        /// <summary>
        /// method to play the next animation in the tutorial
        /// </summary>
        /// <param name="count">index of the next animation to play</param>
        public void nextAnimation(int count)
        {
            // Counts 1 to 6 only change which animation the button plays next; count 7 changes
            // nothing, so the button keeps animation6; any other count besides 8 only writes
            // "Default case" to the console.
            switch(count)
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
                    weiter.LeftClickAnimation = animation4;
                    break;
                case 5:
                    weiter.LeftClickAnimation = animation5;
                    break;
                case 6:
                    weiter.LeftClickAnimation = animation6;
                    break;
                case 7:
                    break;
                case 8:
                    // Teardown: clearing the drawables hides every tutorial object even while the
                    // stage is still referenced, then slot 4 of the game's StageLayer is cleared.
                    _drawable2Ds.Clear();
                    _parentKitchen.TogglePause = true;
                    _parentGame.StageLayer[4] = null;
                    // Marks the tutorial done and gives the Book its clicks back, undoing the
                    // constructor's lock.
                    _parentGame.KitchenTutorialDone = true;
                    _parentOverlay.Book.Clickable = true;
                    break;
                default:
                    Console.WriteLine("Default case");
                    break;
            }
        }

        /// <summary>
        /// method to skip the kitchen tutorial
        /// </summary>
        public override void skipTutorial()
        {
            // Same teardown as case 8 of nextAnimation; a change to one should be made to both.
            _drawable2Ds.Clear();
            _parentKitchen.TogglePause = true;
            _parentGame.StageLayer[4] = null;
            _parentGame.KitchenTutorialDone = true;
            _parentOverlay.Book.Clickable = true;
        }
    }
}
