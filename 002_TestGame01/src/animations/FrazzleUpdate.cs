/*
 * A never-ending animation (duration -1, offset 0) that, on each frame effect, asks its
 * FrazzleContainer for both of its lists and updates every frazzle in them. For threaded entries,
 * the frazzle and the thread are each updated only if present. A container may return null for
 * either list, and that list is then skipped.
 */
using TestGame01.fridgegame;
using TestGame01.objects;

namespace TestGame01.animations
{
    class FrazzleUpdate : Animation2D
    {
        private FrazzleContainer _frazzleContainer;
        public FrazzleUpdate(Object2D animatedObj, FrazzleContainer frazzleContainer)
        {
            _animatedObject = animatedObj;
            _frazzleContainer = frazzleContainer;
            _duration = -1;
            _offset = 0;
        }

        protected override void frameEffect()
        {
            if (_frazzleContainer.ThreadedFrazzles() != null)
            {
                foreach (ThreadedFrazzle item in _frazzleContainer.ThreadedFrazzles())
                {
                    if (item.Frazzle != null)
                    {
                        item.Frazzle.updateFrazzle();
                    }
                    if (item.Thread != null)
                    {
                        item.updateThread();
                    }

                }
            }
            if (_frazzleContainer.Frazzles() != null)
            {
                foreach (var item in _frazzleContainer.Frazzles())
                {
                    item.updateFrazzle();
                }
            }
        }
    }
}
