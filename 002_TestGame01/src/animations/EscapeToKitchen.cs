using System;
using Microsoft.Xna.Framework;
using TestGame01.objects;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
 
namespace TestGame01.animations
{
    /// <summary>
    /// Returns to the kitchen a few frames after ESC is pressed, playing a click sound and stopping the music.
    /// </summary>
    class EscapeToKitchen : Animation2D
    {
        private Game1 _targetGame;
        /// <summary>
        /// -1 means ESC has not been pressed; from 0 upward it counts the frames since the press.
        /// </summary>
        private int framesSinceLastKeyDown = -1;

        /// <summary>
        /// Animation of returning to the kitchen when ESC is pressed
        /// </summary>
        /// <param name="animatedObj">Object that should be animated</param>
        /// <param name="targetGame">Game that should start the kitchen</param>
        /// <param name="offset">Gametime the animation should start</param>
        public EscapeToKitchen(Object2D animatedObj, Game1 targetGame, int offset)
        {
            _animatedObject = animatedObj;
            _targetGame = targetGame;
            _offset = offset;
            _duration = -1;
        }

        /// <summary>
        /// frame effect that should be called every frame update
        /// </summary>
        protected override void frameEffect()
        {
            //prepare click sound
            SoundEffect clickSound = _targetGame.Content.Load<SoundEffect>("sounds/click");

            // The sound plays at frame 2 and the kitchen starts at frame 10. This gap lets the
            // click be heard before the scene changes.
            if (framesSinceLastKeyDown > -1)
            {
                if (framesSinceLastKeyDown == 2 && !_targetGame.SoundMuted) { clickSound.Play(0.7f, 0, 0); }
                if (framesSinceLastKeyDown == 10)
                {
                    MediaPlayer.Stop();
                    _targetGame.CursorVisible = true;
                    _targetGame.startKitchen(true);
                }
                framesSinceLastKeyDown++;
            }

            // The check comes after the counter step, so holding ESC keeps resetting the count to
            // 0 and the switch waits until the key is released.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                framesSinceLastKeyDown = 0;
            }
        }
    }
}
