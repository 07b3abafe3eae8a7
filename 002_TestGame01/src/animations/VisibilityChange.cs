/*
 * An animation that sets the animated object's Visible flag to the value given at construction,
 * starting at the given offset with its duration fixed at 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TestGame01.io;
using TestGame01.objects;
namespace TestGame01.animations
{
    class VisibilityChange : Animation2D
    {
        bool _visibility;
        public VisibilityChange(Object2D animatedObj, int offset, bool newVisibility)
        {
            _animatedObject = animatedObj;
            _offset = offset;
            _duration = 1;
            _visibility = newVisibility;
        }
        protected override void frameEffect()
        {
            _animatedObject.Visible = _visibility;
        }
    }
}
