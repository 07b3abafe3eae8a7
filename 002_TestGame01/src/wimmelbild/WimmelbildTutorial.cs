/*
 * Sets up the tutorial stage for the search picture: a helper figure, a text panel with a "weiter"
 * button, a skip button, the first three search-list names, a found counter and a timer display.
 * The constructor builds a chain of aggregated animations. The button starts with the first one,
 * and nextAnimation swaps in the next one for each step. Step 6 or skipTutorial removes the stage
 * from the game's layer slot 4, makes the overlay's book clickable again and sets the
 * tutorial-done flags.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using TestGame01.animations;
using TestGame01.objects;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace TestGame01.wimmelbild
{
    class WimmelbildTutorial : Stage
    {
        private Wimmelbild _parent;
        private MenuOverlay _parentOverlay;
        /// <summary>
        /// These field initializers run before the constructor body, so the helper below can be
        /// placed relative to foundItems' position. Both texts are laid out as offsets from the
        /// centre of the current display mode.
        /// </summary>
        private Text2D foundItems = new Text2D ("0 / " + 10, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 70, Color.Black, "SegoePrint16");
        private Text2D timeDisplay = new Text2D("1:30", GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 380, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 290, Color.Black, "SegoePrint24");
        private AggregatedAnimation2D animation1;
        private AggregatedAnimation2D animation2;
        private AggregatedAnimation2D animation3;
        private AggregatedAnimation2D animation4;
        private WimmelbildTutorialButton weiter;
        private TutorialSkipButton skip;
        private Helper _helper;
        private Text2D item1;
        private Text2D item2;
        private Text2D item3;
        internal Wimmelbild Parent { get { return _parent; } set { _parent = value; } }
        internal Helper Helper { get { return _helper; } set { _helper = value; } }

        public WimmelbildTutorial (Wimmelbild parent, MenuOverlay parentOverlay)
        {
            _parent = parent;
            _parentOverlay = parentOverlay;
            // The helper sits 200 to the right of and 50 above the found counter. All later
            // tutorial elements are positioned relative to the helper.
            Helper helper = new Helper(foundItems.PosX + 200, foundItems.PosY - 50, _parent.ParentGame);
            _drawable2Ds.Add(helper);
            _drawable2Ds.Add(helper.Mouth);
            // The mouth gets a depth just above the helper's, so the two always stack in the same
            // order.
            helper.Mouth.LayerDepth = 0.71f;
            helper.LayerDepth = 0.7f;
            Animations.Add(helper.Animation);
            helper.Animation.Active = true;

            skip = new TutorialSkipButton(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/skip"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 512, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 300, this);
            _drawable2Ds.Add(skip);
            skip.LayerDepth = 0.7f;
            skip.Clickable = true;
            // Setting the rotation centre to the full width and height anchors the skip button by
            // the opposite corner from the text panel, which uses 0,0.
            skip.RotationCenterX = skip.Width;
            skip.RotationCenterY = skip.Height;

            Object2D tut = new Object2D(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut0"), helper.PosX + 126, helper.PosY - 37);
            // With a 0,0 centre, the panel's position is its top-left corner. The "weiter"
            // placement at PosX + Width - 100 relies on this.
            tut.RotationCenterX = 0;
            tut.RotationCenterY = 0;
            _drawable2Ds.Add(tut);
            tut.LayerDepth = 0.7f;

            // The parent stage's pause flag is set here while the tutorial runs. It is set again
            // when the tutorial ends or is skipped.
            _parent.TogglePause = true;
            _parentOverlay.Book.Clickable = false;

            // ElementAt needs at least three entries in the search list, otherwise the constructor
            // throws.
            item1 = new Text2D(_parent.Suchliste.ElementAt(0).Name, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 125, Color.Black, "SegoePrint16");
            item2 = new Text2D(_parent.Suchliste.ElementAt(1).Name, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 125 + 50, Color.Black, "SegoePrint16");
            item3 = new Text2D(_parent.Suchliste.ElementAt(2).Name, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 500, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 - 125 + 100, Color.Black, "SegoePrint16");
            item1.LayerDepth = 0.95f;
            item2.LayerDepth = 0.95f;
            item3.LayerDepth = 0.95f;
            foundItems.LayerDepth = 0.95f;
            timeDisplay.LayerDepth = 0.95f;
            _texts2D.Add(item1);
            _texts2D.Add(item2);
            _texts2D.Add(item3);
            _texts2D.Add(foundItems);
            _texts2D.Add(timeDisplay);

            weiter = new WimmelbildTutorialButton(_parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/weiter"), tut.PosX + tut.Width - 100, tut.PosY + tut.Height - 40, this);
            _drawable2Ds.Add(weiter);
            weiter.LayerDepth = 0.8f;
            weiter.Clickable = true;
            //animation for pressing the "weiter" button to show wimmelbild widget
            AggregatedAnimation2D animation = new AggregatedAnimation2D(null, 8, 0, 60);
            // Moves the helper 100 down while the panel and button fade out, get the next text and
            // are moved along with it.
            animation.MemberAnimations[0] = new MoveToPos2D(helper, 0, 40, helper.PosX, helper.PosY + 100);
            animation.MemberAnimations[1] = new Fade(tut, 0, 1, 1, 0);
            animation.MemberAnimations[2] = new Fade(weiter, 0, 1, 1, 0);
            animation.MemberAnimations[3] = new FrontTextureChange(tut, _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut1"));
            animation.MemberAnimations[4] = new MoveToPos2D(tut, 15, 16, helper.PosX + 126, helper.PosY - 37 + 100);
            animation.MemberAnimations[5] = new MoveToPos2D(weiter, 15, 16, tut.PosX + tut.Width - 100, tut.PosY + tut.Height - 40 + 100);
            animation.MemberAnimations[6] = new Fade(tut, 30, 10, 0, 1);
            animation.MemberAnimations[7] = new Fade(weiter, 30, 10, 0, 1);
            _animations.Add(animation);
            weiter.LeftClickAnimation = animation;
            animation1 = new AggregatedAnimation2D(null, 8, 0, 60);
            // The target is the original position plus 100 right and 200 up. That is 300 above
            // where the first animation left the helper.
            animation1.MemberAnimations[0] = new MoveToPos2D(helper, 0, 40, helper.PosX + 100, helper.PosY - 200);
            animation1.MemberAnimations[1] = new Fade(tut, 0, 1, 1, 0);
            animation1.MemberAnimations[2] = new Fade(weiter, 0, 1, 1, 0);
            animation1.MemberAnimations[3] = new FrontTextureChange(tut, _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut2"));//change texture
            animation1.MemberAnimations[4] = new MoveToPos2D(tut, 15, 16, helper.PosX + 126 + 100, helper.PosY - 37 - 200);
            animation1.MemberAnimations[5] = new MoveToPos2D(weiter, 15, 16, tut.PosX + tut.Width - 100 + 100, tut.PosY + tut.Height - 40 - 200);
            animation1.MemberAnimations[6] = new Fade(tut, 30, 10, 0, 1);
            animation1.MemberAnimations[7] = new Fade(weiter, 30, 10, 0, 1);
            _animations.Add(animation1);
            animation2 = new AggregatedAnimation2D(null, 8, 0, 60);
            animation2.MemberAnimations[0] = new FrontTextureChange(tut, _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut3"));//change texture
            animation2.MemberAnimations[1] = new MoveToPos2D(helper, 0, 40, helper.PosX + 500, helper.PosY);
            animation2.MemberAnimations[2] = new Fade(tut, 0, 10, 1, 0);
            animation2.MemberAnimations[3] = new Fade(weiter, 0, 10, 1, 0);
            // This works out to helper.PosX + 526 - tut.Width, placing the panel to the left of
            // the helper's new spot 500 further right.
            animation2.MemberAnimations[4] = new MoveToPos2D(tut, 15, 16, helper.PosX + 126 + 500 - tut.Width - 100, helper.PosY - 37);
            animation2.MemberAnimations[5] = new MoveToPos2D(weiter, 15, 16, tut.PosX + tut.Width - 100 + 500 - tut.Width - 140, tut.PosY + tut.Height - 40);
            animation2.MemberAnimations[6] = new Fade(tut, 30, 10, 0, 1);
            animation2.MemberAnimations[7] = new Fade(weiter, 30, 10, 0, 1);
            _animations.Add(animation2);
            // The last two steps only change the panel text and move nothing.
            animation3 = new AggregatedAnimation2D(null, 1, 0, 60);
            animation3.MemberAnimations[0] = new FrontTextureChange(tut, _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut4"));
            _animations.Add(animation3);
            animation4 = new AggregatedAnimation2D(null, 1, 0, 60);
            animation4.MemberAnimations[0] = new FrontTextureChange(tut, _parent.ParentGame.Content.Load<Texture2D>("tutorialTexts/wimmelTut5"));
            _animations.Add(animation4);
        }

        /// <summary>
        /// count selects which animation the "weiter" button plays on its next click. Values 1 to 4
        /// install animation1 to animation4. Value 6 ends the tutorial. Any other value, including
        /// 5, only writes a console line and leaves the current click animation in place.
        /// </summary>
        public void nextAnimation(int count)
        {
            switch (count) {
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
                case 6:
                    // Ending the tutorial clears slot 4 of the game's stage layers, which drops
                    // this stage. It also re-enables the book that the constructor disabled and
                    // records the search-picture tutorial as done.
                    Parent.TogglePause = true;
                    Parent.ParentGame.StageLayer[4] = null;
                    _parentOverlay.Book.Clickable = true;
                    _parent.ParentGame.WimmelTutorialDone = true;
                    break;
                default:
                    System.Console.WriteLine("Default case");
                    break;
            }
        }
        /// <summary>
        /// Clears every drawable of this stage at once, then does the same teardown as step 6. It
        /// also marks the kitchen tutorial done, so skipping here skips both tutorials.
        /// </summary>
        public override void skipTutorial()
        {
            _drawable2Ds.Clear();
            _parent.TogglePause = true;
            _parentOverlay.Book.Clickable = true;
            _parent.ParentGame.StageLayer[4] = null;
            _parent.ParentGame.KitchenTutorialDone = true;
            _parent.ParentGame.WimmelTutorialDone = true;
        }
    }
}
