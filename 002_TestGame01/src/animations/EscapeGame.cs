using TestGame01.objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TestGame01.animations
{
    /// <summary>
    /// animation to close the game a few frames after the escape key has been released
    /// </summary>
    class EscapeGame : Animation2D
    {
        /// <summary>
        /// A value of -1 means Escape has not been pressed yet, so the counter does not advance.
        /// </summary>
        private int framesSinceLastKeyDown = -1;
        private Game1 _targetGame; //game adjacent to this animation (it is required to terminate))


        /// <summary>
        /// constructs a new EscapeGame object
        /// </summary>
        /// <param name="animatedObj">object on which the animation works</param>
        /// <param name="targetGame">game which is to close</param>
        /// <param name="offset">frame to start at in the animation</param>
        public EscapeGame(Object2D animatedObj, Game1 targetGame, int offset)
        {
            _animatedObject = animatedObj;
            _targetGame = targetGame;
            _offset = offset;
            // A duration of -1 keeps this animation running for as long as the game runs.
            _duration = -1;
        }

        protected override void frameEffect()
        {
            // The counter is advanced before the key check, so a held Escape keeps resetting it to
            // 0 and exit waits until about 10 frames after release.
            if (framesSinceLastKeyDown > -1)
            {
                if (framesSinceLastKeyDown == 9)
                {
                    // Music is stopped before the exit request so playback does not continue while
                    // the game shuts down.
                    MediaPlayer.Stop();
                    _targetGame.Exit();
                }
                framesSinceLastKeyDown++;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                framesSinceLastKeyDown = 0;
            }
        }

    }
}
