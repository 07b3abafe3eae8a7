/*
 * Fakes a flip about the horizontal axis by squeezing the object's height. Each frame, ScaleY
 * becomes ScaleX * (cos θ + 1) / 2, swinging between full scale and zero. flipHorizontally is
 * called on each tick where the scale reaches a low point.
 */
using System;

using TestGame01.objects;

namespace TestGame01.animations
{
    class XAxisRotate2D : Animation2D
    {
        
        private float _maxScale;
        private float _fullRotations;

        public XAxisRotate2D(Object2D animatedObj, int offset, int duration, float fullRotations)
        {
            // Durations divisible by 30 or 50 are lengthened by one tick. With one rotation and a
            // duration of 50, the first zero falls 12.5 ticks after the offset, so ticks 12 and 13
            // tie and both would pass the low-point test. A duration of 51 moves the zero to
            // 12.75.
            if (duration % 30 == 0 || duration % 50 == 0)
            {
                duration = duration + 1;
            }

            _animatedObject = animatedObj;
            _offset = offset;
            _duration = duration;
            _fullRotations = fullRotations;

        }

        public XAxisRotate2D(Object2D animatedObj, int offset, int duration, float fullRotations, float testScale)
        {
            if (duration % 30 == 0 || duration % 50 == 0)
            {
                duration = duration + 1;
            }

            _animatedObject = animatedObj;
            _offset = offset;
            _duration = duration;
            _fullRotations = fullRotations;

        }


        protected override void frameEffect()
        {
            // ScaleX is read again each frame as the peak, so the object's horizontal scale sets
            // the size of the effect.
            _maxScale = _animatedObject.ScaleX;
                if (Duration > -1)
                {
                    // θ = 4π(Ticker − Offset) / (Duration / rotations), so the scale hits zero 2 ×
                    // rotations times over Duration ticks.
                    float currentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * (Ticker - Offset) / (Duration / (_fullRotations))) + 1);
                    AnimatedObject.ScaleY = currentScale;
                    float nextCurrentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * ((Ticker + 1) - Offset) / (Duration / (_fullRotations))) + 1);
                    float preCurrentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * ((Ticker - 1) - Offset) / (Duration / (_fullRotations))) + 1);
                
                    // A tick no larger than both neighbours counts as the low point. Ties pass the
                    // test, which is what the constructor's adjustment guards against.
                    if (currentScale <= nextCurrentScale && currentScale <= preCurrentScale)
                    {
                        AnimatedObject.flipHorizontally();
                    }
                }
                else
                {
                    // Without a fixed duration, time wraps every 60 ticks and 60 / rotations takes
                    // Duration's place.
                    float currentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * ((Ticker % 60) - Offset) / (60.0f  / (_fullRotations))) + 1);
                    AnimatedObject.ScaleY = currentScale;
                    float nextCurrentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * (((Ticker % 60) + 1) - Offset) / (60.0f  / (_fullRotations))) + 1);
                    float preCurrentScale = _maxScale * 0.5f * ((float)Math.Cos(4 * Math.PI * (((Ticker % 60) - 1) - Offset) / (60.0f  / (_fullRotations))) + 1);

                    if (currentScale <= nextCurrentScale && currentScale <= preCurrentScale)
                    {
                        AnimatedObject.flipHorizontally();
                    }
                }
        }
    }
}
