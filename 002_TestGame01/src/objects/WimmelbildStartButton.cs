/*
 * Start button for the wimmelbild minigame, with a difficulty fixed at construction. A left click
 * loads the click sound, plays it unless sound is muted, and then calls startWimmelbild with that
 * difficulty.
 */
using Microsoft.Xna.Framework.Graphics;
using TestGame01.animations;
using TestGame01.objects;
using Microsoft.Xna.Framework;

namespace TestGame01.objects
{
    class WimmelbildStartButton : Object2D
    {
        private Game1 _parentGame;
        private int _difficulty;

        public WimmelbildStartButton(Texture2D texture, float posX, float posY, Game1 parent, int difficulty)
        {
            _frontTexture = texture;
            _difficulty = difficulty;
            // The button starts clickable. Kitchen turns this off afterward while Game1 is 0.
            _clickable = true;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // The rotation centre is half the texture size, using integer division: a 97 px wide
            // texture gives 48.
            _rotationCenterX = (_sourceRectangle.Width / 2);
            _rotationCenterY = (_sourceRectangle.Height / 2);
            _parentGame = parent;
        }

        public override void handleLeftClick()
        {
            var effect = _parentGame.Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted)
            {
                effect.Play();
            }
            _parentGame.startWimmelbild(_difficulty);
        }
    }
}
