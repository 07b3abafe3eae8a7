/*
 * An animation that spins an object about its Z axis by adding a fixed angle each frame. It
 * spreads the requested number of full turns over the duration and re-applies the rotation centre
 * the object had when the animation was built.
 */
using Microsoft.Xna.Framework;
using TestGame01.objects;

namespace TestGame01.animations
{
    class ZAxisRotate2D : Animation2D
    {
        float _anglePerFrame;
        float _rotationCenterX;
        float _rotationCenterY;
        public float AnglePerFrame
        {
            get { return _anglePerFrame; }
            set { _anglePerFrame = value; }
        }

        public ZAxisRotate2D(Object2D animatedObj, int offset, int duration, float fullRotations)
        {
            AnimatedObject = animatedObj;
            Offset = offset;
            Duration = duration;
            // For offset 0 the first frame counts as a step, so the turns spread over duration - 1
            // steps: 1 turn over 61 frames gives 2*pi/60 per frame. Durations of 0 or 1, and
            // negatives other than -1, leave the step at 0.
            if (duration > 1)
            {
                if (_offset == 0) //0 is inclusive for _offset, so need to subtract 1 when determining angle increment
                {
                    _anglePerFrame = fullRotations * MathHelper.TwoPi / (duration - 1);
                }
                else
                {
                    _anglePerFrame = fullRotations * MathHelper.TwoPi / duration;
                }
            }
            // Duration -1 uses a 60-step rate, so 1 turn gives 2*pi/60 per frame.
            if (duration == -1)
            {
                _anglePerFrame = fullRotations * MathHelper.TwoPi / 60;
            }
            _rotationCenterX = animatedObj.RotationCenterX;
            _rotationCenterY = animatedObj.RotationCenterY;
        }

#region Animation2D Members

        protected override void frameEffect()
        {
            AnimatedObject.RotationCenterX = this._rotationCenterX;
            AnimatedObject.RotationCenterY = this._rotationCenterY;

            AnimatedObject.Angle += _anglePerFrame;
        }

#endregion
    }
}
