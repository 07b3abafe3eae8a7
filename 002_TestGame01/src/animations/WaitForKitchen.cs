using System;

using TestGame01.objects;


// wartet einen frame auf das objekt, um am Ende einen paramter an die Stage zu übergeben, der am Anfang Grafiken und die Musik 
// regelt. Wird im Wimmelbild Ende und Memory genutzt

namespace TestGame01.animations
{
    class WaitForKitchen : Animation2D
    {
        private Game1 _targetGame;

        public WaitForKitchen(Object2D animatedObj, Game1 targetGame, int offset)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _targetGame = targetGame;
            // Runs for a single frame, at the given offset.
            _duration = 1;
        }

        protected override void frameEffect()
        {
            _targetGame.startKitchen(true);
        }
    }
}
