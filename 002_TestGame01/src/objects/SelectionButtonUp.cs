/*
 * A clickable selection button whose left click only plays the click sound unless the game is
 * muted. It does not call the base click handler, and its rotation centre is the middle of its
 * texture.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    class SelectionButtonUp : Object2D
    {
        private Game1 _parentGame;

        public SelectionButtonUp(Texture2D texture, float posX, float posY, Game1 parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _parentGame = parent;

        }

        public override void handleLeftClick()
        {
            SoundEffect clickSound = _parentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted) { clickSound.Play(); }
        }

    }
}
