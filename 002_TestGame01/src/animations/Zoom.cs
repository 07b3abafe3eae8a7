/*
 * An animation that scales an object linearly in both axes, from the scale it had at construction
 * toward that scale times the zoom factor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TestGame01.objects;
namespace TestGame01.animations
{
    class Zoom : Animation2D
    {
        float _originalScaleX;
        float _originalScaleY;
        float _zoomFactor;
        public float OriginalScaleX
        {
            get { return _originalScaleX; }
            set { _originalScaleX = value; }
        }
        public float OriginalScaleY
        {
            get { return _originalScaleY; }
            set { _originalScaleY = value; }
        }
        public Zoom(Object2D animatedObj, int offset, int duration, float zoomFactor)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _duration = duration;
            // A negative factor is not stored, so _zoomFactor keeps the float default 0.
            if (zoomFactor >= 0.0f)
            {
                _zoomFactor = zoomFactor;
            }
            _originalScaleX = animatedObj.ScaleX;
            _originalScaleY = animatedObj.ScaleY;
        }
        protected override void frameEffect()
        {
            // Scale grows in proportion to the frames since the offset: original 2, factor 1.5,
            // duration 10 and _ticker - _offset = 4 gives 2 + 2 * 0.5 * 0.4 = 2.4.
            _animatedObject.ScaleX = _originalScaleX + (_originalScaleX * (_zoomFactor - 1.0f) * ((_ticker - _offset) / (float)_duration));
            _animatedObject.ScaleY = _originalScaleY + (_originalScaleY * (_zoomFactor - 1.0f) * ((_ticker - _offset) / (float)_duration));
        }
    }
}
