/*
 * An animation that, on each frame it runs, sets the animated object's front texture to the
 * texture given at construction; it sets no offset or duration itself.
 */
using Microsoft.Xna.Framework.Graphics;
using TestGame01.objects;
namespace TestGame01.animations
{
    class FrontTextureChange : Animation2D
    {
        Texture2D _texture;
        public FrontTextureChange(Object2D animatedObj, Texture2D texture)
        {
            _animatedObject = animatedObj;
            _texture = texture;
        }
        protected override void frameEffect()
        {
            _animatedObject.FrontTexture = _texture;
        }
    }
}
