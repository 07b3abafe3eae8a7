/*
 * Runs a per-tick effect on a 2D object for subclasses. On each receiveTick, while the animation
 * is active and has an object set, it advances a counter and calls frameEffect inside the window
 * after Offset, skipping the call for Fixed objects. A Duration of -1 makes the effect run every
 * tick with no end; otherwise the animation deactivates and rewinds once the window is past.
 */
using TestGame01.objects;

namespace TestGame01.animations
{
    abstract class Animation2D : Timed
    {
        protected Object2D _animatedObject;
        protected bool _active = false;
        protected int _duration = -1;
        protected int _offset = 0;
        protected int _ticker = 0;

        protected abstract void frameEffect();

        public Object2D AnimatedObject
        {
            get { return _animatedObject; }
            set { _animatedObject = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public int Ticker
        {
            get { return _ticker; }
            set { _ticker = value; }
        }

        public virtual void receiveTick()
        {
            if(_animatedObject != null && _active)
            {
                _ticker++;

                // With offset 2 and duration 3, ticks 3, 4 and 5 run the effect. At tick 6 the
                // animation stops and Ticker returns to 0.
                if (_ticker > _offset && _ticker <= _offset + _duration)
                {
                    if(!_animatedObject.Fixed)
                        frameEffect();
                }
                else if (_duration == -1 && _ticker >= _offset &&!_animatedObject.Fixed)
                {
                    frameEffect();
                }
                if (_duration != -1 && _ticker > _offset + _duration)
                {
                    _active = false;
                    _ticker = 0;
                }
            }
        }
    }
}
