/*
 * On left click, plays the click sound unless muted, raises TogglePause on the game's stage at
 * index 1, then starts the lexicon.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.objects
{
    class LexiconStartButton : Object2D
    {
        private Game1 _parentGame;

        public LexiconStartButton(Texture2D texture, float posX, float posY, Game1 parent)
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
            SoundEffect sound = _parentGame.Content.Load<SoundEffect>("sounds/click");
            if (!_parentGame.SoundMuted)
                sound.Play();

            // Only the flag is set here; pausing that stage is left to whatever reads TogglePause
            // there, such as a PauseGame animation on its next tick.
            _parentGame.StageLayer[1].TogglePause = true;
            _parentGame.startLexicon();
        }
    }
}
