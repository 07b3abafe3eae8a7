/*
 * Builds a fridge-game item from two sprites: the ingredient's own texture and a randomly chosen
 * paper scrap. The constructor sizes the ingredient from PreferredSizeOnFrazzle * scaleFactor and
 * makes the scrap 1.3 times its size. Once the scrap has been moved, scaled, rotated, tinted or
 * flipped, updateFrazzle copies those values to the ingredient, dividing the size by 1.3 again, so
 * the pair stays together.
 */
using System;
using TestGame01.objects;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TestGame01.fridgegame
{
    class Frazzle
    {
        private Ingredient _ingredient;
        private Object2D _scrap;
        private Object2D _ingrObj;

        //getter & setter

        internal Ingredient Ingredient
        {
            get { return _ingredient; }
            set { _ingredient = value; }
        }

        internal Object2D Scrap
        {
            get { return _scrap; }
            set { _scrap = value; }
        }

        internal Object2D IngrObj
        {
            get { return _ingrObj; }
            set { _ingrObj = value; }
        }

        //constructor

        public Frazzle(Fridgegame parentFridge, Ingredient ingredient, float scaleFactor, int posX, int posY)
        {
            //set main values
            _ingredient = ingredient;

            //initialize Object2D for the Ingredient itself
            this.IngrObj = new Object2D(parentFridge.ParentGame.Content
                .Load<Texture2D>(this.Ingredient.StandardTexture), posX, posY);
            this.IngrObj.BackTexture = parentFridge.ParentGame.Content.
                Load<Texture2D>("decoration/invisible");

            // A wider texture gets its width set, and a taller or square one gets its height set.
            // The scale of that axis is then copied to the other axis, so both share one scale.
            if (_ingrObj.Width > _ingrObj.Height)
            {
                _ingrObj.Width = ingredient.PreferredSizeOnFrazzle * scaleFactor;
                _ingrObj.ScaleY = _ingrObj.ScaleX;
                // A new Random per frazzle; on .NET each one gets its own seed, so frazzles created
                // in quick succession still get random scrap looks.
                Random random = new Random();
                // Next excludes its upper bound, so scrapLook runs from 1 to 5 and picks one of
                // five scrap textures.
                int scrapLook = random.Next(1, 6);
                //initialize Object2D for the Scrap
                this._scrap = new Object2D(parentFridge.ParentGame.Content.Load<Texture2D>("decoration/fridge/fetzen" + scrapLook),
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2, 100);
                // The scrap is 30% larger on each side. A 100 × 60 ingredient gets a 130 × 78
                // scrap, and dividing by 1.3 in updateFrazzle gives back 100 × 60.
                _scrap.Width = _ingrObj.Width * 1.3f;
                _scrap.Height = _ingrObj.Height * 1.3f;
            }
            else
            {
                _ingrObj.Height = ingredient.PreferredSizeOnFrazzle * scaleFactor;
                _ingrObj.ScaleX = _ingrObj.ScaleY;
                Random random = new Random();
                int scrapLook = random.Next(1, 6);
                //initialize Object2D for the Scrap
                this._scrap = new Object2D(parentFridge.ParentGame.Content.Load<Texture2D>("decoration/fridge/fetzen" + scrapLook),
                        GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2, 100);

                _scrap.Width = _ingrObj.Width * 1.3f;
                _scrap.Height = _ingrObj.Height * 1.3f;
            }
        }

        /// <summary>
        /// Call this after changing the scrap, so the ingredient picks up the scrap's position,
        /// size, depth, angle, tone and flips.
        /// </summary>
        public void updateFrazzle()
        {
            this._ingrObj.PosX = this._scrap.PosX;
            this._ingrObj.PosY = this._scrap.PosY;
            this._ingrObj.Width = this._scrap.Width / 1.3f;
            this._ingrObj.Height = this._scrap.Height / 1.3f;
            // The tiny depth offset gives the ingredient and the scrap distinct layer depths, so
            // their draw order does not rest on a tie.
            this._ingrObj.LayerDepth = this._scrap.LayerDepth + 0.000001f;
            this._ingrObj.Angle = this._scrap.Angle;
            this._ingrObj.Tone = this._scrap.Tone;
            this._ingrObj.FlippedHorizontally = this._scrap.FlippedHorizontally;
            this._ingrObj.FlippedVertically = this._scrap.FlippedVertically;
            // Only one sprite effect is set on the scrap. When both flags are true, the vertical
            // flip wins.
            if (this._scrap.FlippedVertically)
            {
                this._scrap.SpriteEffect = SpriteEffects.FlipVertically;
            }
            else if (this._scrap.FlippedHorizontally)
            {
                this._scrap.SpriteEffect = SpriteEffects.FlipHorizontally;
            }
            else
            {
                this._scrap.SpriteEffect = SpriteEffects.None;
            }

        }
    }
}
