/*
 * On left click, plays the click sound unless muted, stops the media player when its music flag is
 * set, and starts the kitchen with that same flag. The four-argument constructor keeps the flag at
 * true; the five-argument one takes it from the caller. Neither constructor sets Clickable, so it
 * keeps Object2D's false default unless changed elsewhere.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace TestGame01.objects
{
    class KitchenStartButton : Object2D
    {
        private Game1 _parentGame;
        private bool _stopMusic = true;

        public KitchenStartButton(Texture2D texture, float posX, float posY, Game1 parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _parentGame = parent;
        }

        public KitchenStartButton(Texture2D texture, float posX, float posY, Game1 parent, bool stopMusic)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;
            _parentGame = parent;
            _stopMusic = stopMusic;
        }

        public override void handleLeftClick()
        {
            SoundEffect sound = _parentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted)
                sound.Play();
            // Stopping happens before startKitchen, so the music is already off when the kitchen
            // starts.
            if (_stopMusic)
                MediaPlayer.Stop();
            _parentGame.startKitchen(_stopMusic);
        }
    }
}
