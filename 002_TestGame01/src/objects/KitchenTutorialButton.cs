/*
 * A kitchen tutorial button that counts its own clicks and passes each new count to the tutorial's
 * nextAnimation.
 */
using TestGame01.kitchen;

namespace TestGame01.objects
{
    class KitchenTutorialButton : Object2D
    {
        private KitchenTutorial _parent;
        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }


        public KitchenTutorialButton(Microsoft.Xna.Framework.Graphics.Texture2D texture, float posX, float posY, KitchenTutorial parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Microsoft.Xna.Framework.Rectangle(0, 0, texture.Width, texture.Height);
            _parent = parent;
        }

       public override void handleLeftClick()
        {
            base.handleLeftClick();
            // The count goes up before the call, so the first click passes 1 and the second passes
            // 2. Setting Count changes where the next click continues from.
            count++;
            _parent.nextAnimation(count);
        }



    }
}
