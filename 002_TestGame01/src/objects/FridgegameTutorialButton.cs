/*
 * A tutorial button sprite drawn from the whole texture at the given position. Each left click
 * runs the base click handling, counts the click, writes a console line and asks the owning
 * tutorial for the animation matching the new count.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TestGame01.fridgegame;


namespace TestGame01.objects
{
    class FridgegameTutorialButton : Object2D
    {
        private FridgegameTutorial _parent;
        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        public FridgegameTutorialButton(Texture2D texture, float posX, float posY, FridgegameTutorial parent)
        {
            _frontTexture = texture;
            _posX = posX;
            _posY = posY;
            _sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            _parent = parent;
            
        }

        public override void handleLeftClick()
        {
            //moves
            base.handleLeftClick();
            // Counting before the call means the first click passes 1.
            count++;
            Console.WriteLine("lolol");
            _parent.nextAnimation(count);
            
        }

    }
}
