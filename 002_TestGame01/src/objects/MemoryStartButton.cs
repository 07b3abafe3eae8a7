namespace TestGame01.objects {
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;

    /// <summary>
    /// Class that represents the Memory difficulty setting.
    /// One instance is created for each State the user can choose.
    /// </summary>
    class MemoryStartButton : Object2D {
        private Game1 _parentGame;
        private int _difficulty;

        public MemoryStartButton(Texture2D texture, float posX, float posY, Game1 parent, int difficulty) {

            _difficulty = difficulty;
            _frontTexture = texture;
            _clickable = true;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _rotationCenterX = _sourceRectangle.Width / 2;
            _rotationCenterY = _sourceRectangle.Height / 2;

            _parentGame = parent;
        }

        /// <summary>
        /// Handler for left-clicks on this object.
        /// Update the state according to what we clicked on.
        /// </summary>
        public override void handleLeftClick() {

            // play a sound
            SoundEffect pop = _parentGame.Content.Load<SoundEffect>("sounds/click");

            // The click sound is loaded even when muted; only playback is skipped.
            if(!_parentGame.SoundMuted) {
                pop.Play();
            }
            
            _parentGame.startMemory(_difficulty);
        }
    }
}
