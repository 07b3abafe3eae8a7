/*
 * On left click, loads the click sound through the game's content manager and plays it unless
 * sound is muted. It then asks the game to start the fridge with the difficulty given to the
 * constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.objects
{
    class FridgeStartButton : Object2D
    {
        private Game1 _parentGame;
        private int _difficulty = 1;

        public FridgeStartButton(Texture2D texture, float posX, float posY, Game1 parent, int difficulty)
        {
            _frontTexture = texture;
            _difficulty = difficulty;
            _posX = posX;
            _posY = posY;
            _clickable = true;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The rotation centre is the texture's middle by integer division, so a width of 101
            // pixels gives 50.
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _parentGame = parent;
        }

        public override void handleLeftClick()
        {
            SoundEffect sound = _parentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted)
                sound.Play();

            _parentGame.startFridge(_difficulty);
        }
    }
}
