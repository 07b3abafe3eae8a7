/*
 * A memory tutorial button that counts its own left clicks. After the base click handling, it
 * passes the new count to the parent MemoryTutorial's nextAnimation: 1 on the first click, 2 on
 * the second, and so on, unless Count is set from outside.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using TestGame01.memory;

namespace TestGame01.objects
{
    class MemoryTutorialButton : Object2D
    {
        MemoryTutorial _parent;
        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        
        public MemoryTutorialButton(Texture2D texture, float posX, float posY, MemoryTutorial parent) {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _parent = parent;
        }

        public override void handleLeftClick()
        {
            base.handleLeftClick();
            count++;
            _parent.nextAnimation(count);
        }
    }
}
