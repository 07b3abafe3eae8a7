/*
 * A clickable menu button that ends the game. On a left click it plays the click sound unless
 * sound is muted, saves the game's current user through a new User_Management, and then calls
 * Exit.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    class EndButton : Object2D
    {
        private Game1 _targetGame;

        private TestGame01.io.User_Management um;

        public EndButton(Texture2D texture, float posX, float posY, Game1 target)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            // The source rectangle covers the whole texture, and the rotation centre is its
            // middle; integer division gives 50 for a 101-pixel-wide texture.
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _targetGame = target;
        }

        public override void handleLeftClick()
        {
            SoundEffect clickSound = _targetGame.Content.Load<SoundEffect>("sounds/click");
            if (!_targetGame.SoundMuted) { clickSound.Play(); }
            um = new TestGame01.io.User_Management();
            // The save runs before Exit, inside the same click.
            um.userSave(_targetGame.CurrentUser);
            _targetGame.Exit();
        }
    }
}
