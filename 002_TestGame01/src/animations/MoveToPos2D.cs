/*
 * Moves an Object2D toward a target point over _duration frames, with _ticker - _offset counting
 * the frames elapsed. Each call to frameEffect divides the distance still left by the frames still
 * left, so the step adapts if the object was moved meanwhile. The final frame sets the object
 * exactly onto the target.
 */
using TestGame01.objects;

namespace TestGame01.animations
{
    class MoveToPos2D : Animation2D
    {
        private float _targetX;
        private float _targetY;
        private float _moveX;
        private float _moveY;

        public float TargetX
        {
            get { return _targetX; }
            set { _targetX = value; }
        }

        public float TargetY
        {
            get { return _targetY; }
            set { _targetY = value; }
        }

        public MoveToPos2D(Object2D animatedObj, int offset, int duration, float targetX, float targetY)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _duration = duration;
            _targetX = targetX;
            _targetY = targetY;
        }

        protected override void frameEffect()
        {
            if (_ticker - _offset != _duration)
            {
                // Example: duration 10, elapsed 6, PosX 0 and target 40 give a step of 40 / 4 = 10
                // this frame.
                _moveX = (_targetX - _animatedObject.PosX) / (_duration - (_ticker - _offset));
                _moveY = (_targetY - _animatedObject.PosY) / (_duration - (_ticker - _offset));
                _animatedObject.PosX += _moveX;
                _animatedObject.PosY += _moveY;
            }
            else
            {
                _animatedObject.PosX = _targetX;
                _animatedObject.PosY = _targetY;
            }
        }
    }
}
