/*
 * Clickable button object that covers its whole texture and plays the click sound on a left click
 * unless the parent game has sound muted.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    class SelectionButtonDown:Object2D
    {
        private Game1 _parentGame;
        public SelectionButtonDown(Texture2D texture, float posX, float posY, Game1 parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The rotation centre is half the texture size using integer division, so a 65x33
            // texture gets a centre of 32,16.
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _parentGame = parent;
        }
        public override void handleLeftClick()
        {
            SoundEffect click = _parentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted) {
                click.Play();
            }
        }
    }
}
