/*
 * Moves its object by a fixed step, adding _moveX and _moveY to its position each time the frame
 * effect runs; the second constructor also sets an offset and a duration for that movement.
 */
using TestGame01.objects;

namespace TestGame01.animations
{
    class ConstantMotion2D : Animation2D
    {
        private float _moveX, _moveY;

        public ConstantMotion2D(Object2D animatedObj, float moveX, float moveY)
        {
            AnimatedObject = animatedObj;
            _moveX = moveX;
            _moveY = moveY;
        }

        public ConstantMotion2D(Object2D animatedObj, int offset, int duration, float moveX, float moveY)
        {
            Offset = offset;
            Duration = duration;
            AnimatedObject = animatedObj;
            _moveX = moveX;
            _moveY = moveY;
        }

        protected override void frameEffect()
        {
            AnimatedObject.PosX += _moveX;
            AnimatedObject.PosY += _moveY;
        }
    }
}
