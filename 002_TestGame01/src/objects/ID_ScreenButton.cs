/*
 * Clickable sprite that opens the ID screen by calling startID_Screen. The constructor uses the
 * whole texture as the source rectangle and sets the rotation centre to half its size.
 */
using Microsoft.Xna.Framework.Graphics;
using TestGame01.animations;
using TestGame01.objects;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    class ID_ScreenButton : Object2D
    {
        private Game1 _parentGame;

        public ID_ScreenButton(Texture2D texture, float posX, float posY, Game1 parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = (_sourceRectangle.Width / 2);
            _rotationCenterY = (_sourceRectangle.Height / 2);
            _parentGame = parent;
        }

        /// <summary>
        /// Unlike the minigame start buttons, this click plays no sound.
        /// </summary>
        public override void handleLeftClick()
        {
            _parentGame.startID_Screen();
        }
    }
}
