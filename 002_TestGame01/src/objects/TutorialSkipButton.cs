/*
 * On left click, runs the base Object2D handling, which starts the click animation only if
 * Clickable is set and an animation is attached. It then tells its stage to skip the tutorial.
 */
using Microsoft.Xna.Framework.Graphics;
using TestGame01.animations;

namespace TestGame01.objects
{
    class TutorialSkipButton : Object2D
    {
        private Stage _parent;
        public TutorialSkipButton(Texture2D texture, float posX, float posY, Stage parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, texture.Width, texture.Height);
            _parent = parent;
        }

        public override void handleLeftClick()
        {
            base.handleLeftClick();
            _parent.skipTutorial();
        }
    }
}
