/*
 * A credits stage tied to a kitchen. It shows a centred credits picture, the helper figure with
 * its mouth and running animation, and a weiter button that is handed this stage. skipTutorial
 * empties the drawables and clears slot 5 of the game's StageLayer.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using TestGame01.kitchen;
using TestGame01.animations;

namespace TestGame01.objects
{
    class Credits : Stage
    {
        private Kitchen _parentKitchen;
        private Helper _helper;

        private TutorialSkipButton weiter;

        public Credits(Kitchen parentKitchen)
        {
            _parentKitchen = parentKitchen;
            _parentGame = _parentKitchen.ParentGame;
            
            Object2D background = new Object2D(_parentGame.Content.Load<Texture2D>("decoration/credits"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2,
              GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2);
            _drawable2Ds.Add(background);
            
           
            // The mouth sits at depth 0.6, above the helper body at 0.5, and the button at 0.7
            // sits above both.
            _helper = new Helper(GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 + 287,
                                                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 236, _parentGame);
            _drawable2Ds.Add(_helper);
            _drawable2Ds.Add(_helper.Mouth);
            _helper.Mouth.LayerDepth = 0.6f;
            _helper.LayerDepth = 0.5f;
            Animations.Add(_helper.Animation);
            _helper.Animation.Active = true;


           weiter = new TutorialSkipButton(_parentGame.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("tutorialTexts/weiter"), GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2+150,
                                                GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 225, this);
            _drawable2Ds.Add(weiter);
            weiter.LayerDepth = 0.7f;
            weiter.Clickable = true;

        }

        /// <summary>
        /// Ends the credits by emptying the drawable list and setting StageLayer slot 5 to null.
        /// The Animations list, including the helper's animation, is left as it is.
        /// </summary>
        public override void skipTutorial()
        {
            _drawable2Ds.Clear();
            _parentGame.StageLayer[5] = null;
        }


    }
}
