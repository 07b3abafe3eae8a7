/*
 * Runs a set of child animations as one timeline. It counts its own ticks, switches the children
 * on, and passes a tick to each child only while its own window from offset to offset + duration
 * is open. A duration of -1 keeps it running forever. Otherwise, once the window has passed, it
 * stops itself and resets its own counter and that of every child to zero. Child slots may be null
 * and are skipped.
 */
namespace TestGame01.animations
{
    class AggregatedAnimation2D : Animation2D
    {
        protected Animation2D[] _memberAnimations;

        internal Animation2D[] MemberAnimations
        {
            get
            {
                return _memberAnimations;
            }
            set
            {
                _memberAnimations = value;
            }
        }

        /// <summary>
        /// Slots start null; callers fill them through MemberAnimations.
        /// </summary>
        public AggregatedAnimation2D(objects.Object2D animatedObject, int members, int offset, int duration)
        {
            _memberAnimations = new Animation2D[members];
            _animatedObject = animatedObject;
            _offset = offset;
            _duration = duration;
        }

        public override void receiveTick()
        {
            if (_active)
            {
                _ticker++;

                foreach (Animation2D animation in _memberAnimations)
                {
                    if (animation != null && (animation.Duration >= _ticker || animation.Duration == -1))
                    {
                        animation.Active = true;
                    }
                }

                //Framespezifische Aktion ausführen
                if (_ticker > _offset && _ticker <= (_offset + _duration))
                {
                    // Example: offset 3 and duration 2 run the frame effect on ticks 4 and 5, and
                    // tick 6 ends the run.
                    frameEffect();
                }
                else if (_duration == -1 && _ticker >= _offset) //ewige Animation
                {
                    // With duration -1 the frame effect already runs on the tick equal to offset,
                    // one tick earlier than in the bounded case.
                    frameEffect();
                }

                //Animation beenden
                if (_duration != -1 && _ticker > (_offset + _duration))
                {
                    _active = false;
                    _ticker = 0;
                    foreach (Animation2D animation in _memberAnimations)
                    {
                        if (animation != null)
                        {
                            animation.Active = false;
                            animation.Ticker = 0;
                        }
                    }
                }
            }
        }

        protected override void frameEffect()
        {
            foreach (Animation2D animation in _memberAnimations)
            {
                if (animation != null)
                {
                    // A null target of its own leaves each child on the object it was built with.
                    if (AnimatedObject != null)
                    {
                        animation.AnimatedObject = AnimatedObject;
                    }
                    animation.receiveTick();
                }
            }
        }
    }
}
