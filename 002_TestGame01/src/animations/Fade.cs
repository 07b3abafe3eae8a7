/*
 * Steps the animated object's tone alpha linearly from one value toward another, adding one equal
 * increment per effect frame over the animation's duration.
 */
using System.Linq;
using TestGame01.objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace TestGame01.animations
{
    class Fade : Animation2D
    {
        private float _from;
        private float _to;
        private float _increasePerFrame;
        private float _current;

        public Fade(Object2D animatedObj, int offset, int duration, float from, float to)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _duration = duration;
            _from = from;
            _to = to;
            _current = _from;
            // Going from 0 to 1 over 4 frames gives 0.25 per frame, so the alpha runs 0.25, 0.5,
            // 0.75, 1; the start value itself is never written.
            _increasePerFrame = (_to - _from) / _duration;
        }


        protected override void frameEffect()
        {
            _current += _increasePerFrame;
            _animatedObject.Tone = new Color(1, 1, 1, _current);
        }
    }
}
