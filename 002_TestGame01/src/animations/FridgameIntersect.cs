/*
 * Runs every frame to find where a dragged ingredient scrap is dropped. If the drop point lies in
 * a zone that one of the ingredient's tags allows, it places a scaled copy of the ingredient
 * texture there. While a left drag is in progress it remembers the dragged object and its
 * position. On release it walks the parent Fridgegame's ThreadedFrazzles, finds the one whose
 * Scrap was dragged and tests each tag against that tag's drop zone. A hit adds a new Object2D to
 * the parent's Drawable2Ds, hides and freezes the original, bumps a counter for that zone and
 * plays a sound. Every frame the counters are summed into FoundObjects, which drives the progress
 * text and bar.
 */
namespace TestGame01.animations {
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using TestGame01.fridgegame;
    using TestGame01.io;
    using TestGame01.objects;

    /// <summary>
    /// Diese Animation wertet aus, ob das gezogene Lebensmittel im richtigen
    /// Bereich des Kühlschranks abgelegt wird. Wenn der Zielbereich passt,
    /// wird das Lebensmittel im Kühlschrank dargestellt und der Fortschritt aktualisiert.
    /// </summary>
    class FridgameIntersect : Animation2D { // Kühlschrankkomponenten kommen alle rectangleweise rein
        
        /// <summary>
        /// The owning stage, which supplies the fridge parts, the ingredient list, content loading
        /// and the progress widgets that this animation writes to.
        /// </summary>
        private Fridgegame _parentFridgegame;
        /// <summary>
        /// Holds the object being dragged as of the latest drag frame. It is read only on release
        /// and reset to null afterwards, so each release is handled once.
        /// </summary>
        private Object2D previouslyDraggedObject;
        /// <summary>
        /// Holds the dragged object's position from the last drag frame, truncated to int. The drop
        /// tests use this position, not the mouse position at release.
        /// </summary>
        private int lastX;
        private int lastY;

        /// <summary>
        /// Holds one counter per zone, counting successful drops. All seven are summed into
        /// FoundObjects every frame. The four shelf counters also spread layer depths: the n-th
        /// vegetable drop, counted from zero, gets 0.22 + 0.0001·n, so the third one gets 0.2202.
        /// </summary>
        private int successCountVeg;
        private int successCountMeat;
        private int successCountMilk;
        private int successCountSweet;
        private int successCountFruit;
        private int successCountCit;
        private int successCountDrinks;
        

        /// <summary>
        /// Keeps the parent so that frameEffect can reach its fridge parts, ingredients and
        /// progress widgets.
        /// </summary>
        public FridgameIntersect(Object2D animatedObj, Fridgegame parentFridgegame) {
            _animatedObject = animatedObj;
            _parentFridgegame = parentFridgegame;
        }

        /// <summary>
        /// The drag check runs before the release check. When the release is evaluated, lastX and
        /// lastY therefore still hold the position from the final drag frame.
        /// </summary>
        protected override void frameEffect() {
            if(MouseHandler.instance().leftDragInProgress()) {
                previouslyDraggedObject = MouseHandler.instance().TargetObject;
                if(previouslyDraggedObject != null) {
                    // The position is copied on every drag frame. A null TargetObject leaves the
                    // previous values in place.
                    lastX = (int)previouslyDraggedObject.PosX;
                    lastY = (int)previouslyDraggedObject.PosY;
                }
            }

            if(MouseHandler.instance().leftDragReleased()) {
                // A release with no recorded drag object places nothing and falls through to the
                // progress update.
                if(previouslyDraggedObject != null) {

                    // Threadschleife, um jeden Gemüsekreis abzuprüfen
                    foreach(ThreadedFrazzle threadedFrazzle in _parentFridgegame.ThreadedFrazzles()) {
                        // Only ingredients whose Scrap is the released object are checked. An
                        // ingredient with several tags can match more than one compartment.
                        if(previouslyDraggedObject == threadedFrazzle.Frazzle.Scrap) {
                            
                            // fach1
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("fach0")) {
                                // Zone fach0 uses the veggie box's own bounds as its drop zone.
                                Rectangle tmpRect = _parentFridgegame.FridgeVeggieBox.surroundingRect();

                                if(tmpRect.Contains(new Point(lastX, lastY))) {
                                    // ingrX clamps the drop x to within 40 of the box's PosX. With
                                    // PosX 500, a drop at 430 gives 460, and a drop at 520 stays
                                    // 520.
                                    int ingrX = lastX;
                                    if(lastX < _parentFridgegame.FridgeVeggieBox.PosX - 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX - 40;
                                    }
                                    if(lastX > _parentFridgegame.FridgeVeggieBox.PosX + 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX + 40;
                                    }
                                    // The copy takes the clamped drop x but a fixed height 130
                                    // below Fridge.PosY, so the items line up on one shelf
                                    // whatever the drop y was.
                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    ingrX,
                                                    (int)_parentFridgegame.Fridge.PosY + 130);

                                    // The depth grows by 0.0001 per earlier vegetable drop, so
                                    // copies stacked on the same shelf get distinct depths.
                                    newObject.LayerDepth = 0.22f + 0.0001f * successCountVeg;

                                    // The copy is 60 % of the ingredient's preferred size wide.
                                    // ScaleY is then copied from ScaleX, so both axes share one
                                    // scale.
                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle * 0.6f;
                                    newObject.ScaleY = newObject.ScaleX;
                                    // Raises the copy by half its own height from the shelf y.
                                    newObject.PosY -= newObject.Height / 2;

                                    // Adding the copy to the parent's Drawable2Ds is what gets it
                                    // drawn.
                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    // Stops the thread movement, hides the ingredient, scrap and
                                    // thread, and marks the scrap as not draggable. The same block
                                    // follows every successful drop.
                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountVeg++;
                                    playSuccessSound();
                                }
                            }

                            // fach2
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("fach1")) {
                                // Takes the veggie box bounds for zone fach1.
                                Rectangle tmpRect = _parentFridgegame.FridgeVeggieBox.surroundingRect();
                                // Shifts the zone 85 up (screen y grows downward), giving a drop
                                // zone above the veggie box.
                                tmpRect.Y = tmpRect.Y - 85;
                                if(tmpRect.Contains(new Point(lastX, lastY))) {

                                    int ingrX = lastX;
                                    if(lastX < _parentFridgegame.FridgeVeggieBox.PosX - 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX - 40;
                                    }
                                    if(lastX > _parentFridgegame.FridgeVeggieBox.PosX + 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX + 40;
                                    }
                                    // This shelf sits 60 below Fridge.PosY, which is 70 higher
                                    // than the fach0 shelf.
                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    ingrX,
                                                    (int)_parentFridgegame.Fridge.PosY + 60);

                                    newObject.LayerDepth = 0.22f + 0.0001f * successCountMeat;

                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle * 0.6f;
                                    newObject.ScaleY = newObject.ScaleX;
                                    newObject.PosY -= newObject.Height / 2;

                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountMeat++;
                                    playSuccessSound();
                                }
                            }

                            // fach3
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("fach2")) {
                                // Builds an absolute 140 × 80 zone whose top-left corner is 80
                                // left of and 110 above Fridge.PosX/PosY. Since its bottom edge is
                                // PosY - 30, a drop at PosY - 50 is inside and one at PosY - 20 is
                                // not.
                                Rectangle milkRect = new Rectangle((int)_parentFridgegame.Fridge.PosX - 80, (int)_parentFridgegame.Fridge.PosY - 110, 140, 80);

                                if(milkRect.Contains(new Point(lastX, lastY))) {

                                    int ingrX = lastX;
                                    // This clamp reuses the veggie box's PosX ±40 range rather
                                    // than a range taken from the fridge.
                                    if(lastX < _parentFridgegame.FridgeVeggieBox.PosX - 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX - 40;
                                    }
                                    if(lastX > _parentFridgegame.FridgeVeggieBox.PosX + 40) {
                                        ingrX = (int)_parentFridgegame.FridgeVeggieBox.PosX + 40;
                                    }
                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    ingrX,
                                                    (int)_parentFridgegame.Fridge.PosY - 25);

                                    newObject.LayerDepth = 0.22f + 0.0001f * successCountMilk;

                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle * 0.6f;
                                    newObject.ScaleY = newObject.ScaleX;
                                    newObject.PosY -= newObject.Height / 2;

                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountMilk++;
                                    playSuccessSound();
                                }
                            }

                            // fach4
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("fach3")) {
                                // Builds a 140 × 90 zone from 195 to 105 above Fridge.PosY. It
                                // overlaps the fach2 zone in the rows from PosY - 110 to PosY -
                                // 106.
                                Rectangle sweetRect = new Rectangle((int)_parentFridgegame.Fridge.PosX - 80, (int)_parentFridgegame.Fridge.PosY - 195, 140, 90);

                                if(sweetRect.Contains(new Point(lastX, lastY))) {

                                    // There is no clamp here: the copy takes the raw drop x.
                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    lastX,
                                                    (int)_parentFridgegame.Fridge.PosY - 110);

                                    newObject.LayerDepth = 0.22f + 0.0001f * successCountSweet;
                                    // Marmelade gets a fixed depth of 0.23 instead of the
                                    // counter-based one. That value stays apart from 0.22 +
                                    // 0.0001·n until n reaches 100.
                                    if(threadedFrazzle.Frazzle.Ingredient.Name.Equals("Marmelade")) {
                                        newObject.LayerDepth = 0.23f;
                                    }

                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle * 0.6f;
                                    newObject.ScaleY = newObject.ScaleX;
                                    newObject.PosY -= newObject.Height / 2;

                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountSweet++;
                                    playSuccessSound();
                                }
                            }

                            // korb
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("korb")) {
                                // The basket zone uses the basket's own bounds.
                                Rectangle tmpRect = _parentFridgegame.Basket.surroundingRect();

                                if(tmpRect.Contains(new Point(lastX, lastY))) {
                                    // Both axes are clamped: x to PosX ±50 and y to the range PosY
                                    // - 30 .. PosY + 15. A drop at (PosX + 70, PosY - 40) lands at
                                    // (PosX + 50, PosY - 30).
                                    int ingrX = lastX;
                                    if(lastX < _parentFridgegame.Basket.PosX - 50) {
                                        ingrX = (int)_parentFridgegame.Basket.PosX - 50;
                                    }
                                    if(lastX > _parentFridgegame.Basket.PosX + 50) {
                                        ingrX = (int)_parentFridgegame.Basket.PosX + 50;
                                    }
                                    int ingrY = lastY;
                                    if(lastY < _parentFridgegame.Basket.PosY - 30) {
                                        ingrY = (int)_parentFridgegame.Basket.PosY - 30;
                                    }
                                    if(lastY > _parentFridgegame.Basket.PosY + 15) {
                                        ingrY = (int)_parentFridgegame.Basket.PosY + 15;
                                    }
                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    ingrX,
                                                    ingrY);

                                    // The depth comes from log2 of the raw drop y rather than from
                                    // a counter. lastY 256 gives 0.22 + 0.0008 = 0.2208, and lastY
                                    // 512 gives 0.2209.
                                    newObject.LayerDepth = 0.22f + 0.0001f * (float)Math.Log(lastY, 2);

                                    // Basket items use 80 % of the preferred size. Unlike the
                                    // shelf items, they keep the clamped y without a half-height
                                    // shift.
                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle * 0.8f;
                                    newObject.ScaleY = newObject.ScaleX;

                                    // Ananas ignores the drop point: it sits at the basket's x, 65
                                    // above the basket's PosY, at the base depth 0.22.
                                    if(threadedFrazzle.Frazzle.Ingredient.Name.Equals("Ananas")) {
                                        newObject.PosX = _parentFridgegame.Basket.PosX;
                                        newObject.PosY = _parentFridgegame.Basket.PosY - 65;
                                        newObject.LayerDepth = 0.22f;
                                    }
                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountFruit++;
                                    playSuccessSound();
                                }
                            }

                            // tür1
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("türOben")) {
                                // Zone türOben uses the door bounds.
                                Rectangle tmpRect = _parentFridgegame.FridgeDoor.surroundingRect();
                                // Only the top two fifths of the door bounds count. For a door 400
                                // high, the zone is 160 high and starts at the door rectangle's
                                // top.
                                tmpRect.Height = (int)(_parentFridgegame.FridgeDoor.Height * 2f / 5f);

                                if(tmpRect.Contains(new Point(lastX, lastY))) {
                                    // The x clamp is asymmetric, from PosX - 65 to PosX + 10.
                                    int ingrX = lastX;
                                    if(lastX < _parentFridgegame.FridgeDoor.PosX - 65) {
                                        ingrX = (int)_parentFridgegame.FridgeDoor.PosX - 65;
                                    }
                                    if(lastX > _parentFridgegame.FridgeDoor.PosX + 10) {
                                        ingrX = (int)_parentFridgegame.FridgeDoor.PosX + 10;
                                    }

                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    ingrX,
                                                    _parentFridgegame.FridgeDoor.PosY - 82);

                                    // The depth comes from log2 of the drop x. For example, lastX
                                    // 1024 gives 0.22 + 0.001 = 0.221.
                                    newObject.LayerDepth = 0.22f + 0.0001f * (float)Math.Log(lastX, 2);

                                    // Door items are half the preferred size wide.
                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle / 2;
                                    newObject.ScaleY = newObject.ScaleX;
                                    newObject.PosY -= newObject.Height / 2;

                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    successCountCit++;
                                    playSuccessSound();
                                }
                            }

                            //tür2
                            if(threadedFrazzle.Frazzle.Ingredient.Tags.Contains("türUnten")) {
                                // Builds a 106 × 90 zone starting 85 left of and 120 below the
                                // door's PosX/PosY.
                                Rectangle drinkRect = new Rectangle((int)_parentFridgegame.FridgeDoor.PosX - 85, (int)_parentFridgegame.FridgeDoor.PosY + 120, 106, 90);

                                if(drinkRect.Contains(new Point(lastX, lastY))) {

                                    Object2D newObject = new Object2D(
                                                    _parentFridgegame.ParentGame.Content.Load<Texture2D>(threadedFrazzle.Frazzle.Ingredient.StandardTexture),
                                                    lastX,
                                                    _parentFridgegame.FridgeDoor.PosY + 175);

                                    newObject.LayerDepth = 0.22f + 0.0001f * (float)Math.Log(lastX, 2);

                                    newObject.Width = threadedFrazzle.Frazzle.Ingredient.PreferredSizeOnFrazzle / 2;
                                    newObject.ScaleY = newObject.ScaleX;
                                    newObject.PosY -= newObject.Height / 2;

                                    // Pushes the copy down by a fifth of the drop's distance from
                                    // PosX - Width/2. With door PosX 900, Width 200 and lastX 850,
                                    // the shift is (850 - 900 + 100) / 5 = 10.
                                    newObject.PosY += (lastX - _parentFridgegame.FridgeDoor.PosX + _parentFridgegame.FridgeDoor.Width / 2) / 5;

                                    _parentFridgegame.Drawable2Ds.Add(newObject);

                                    successCountDrinks++;

                                    threadedFrazzle.ThreadMove.Active = false;
                                    threadedFrazzle.Frazzle.IngrObj.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Visible = false;
                                    threadedFrazzle.Thread.Visible = false;
                                    threadedFrazzle.Frazzle.Scrap.Dragable = false;

                                    playSuccessSound();
                                }
                            }

                        }
                    }
                }
                // Cleared on every release, matched or not, so a later release without a new drag
                // finds nothing to place.
                previouslyDraggedObject = null;
            }
            // Recomputed every frame from the counters. It counts successful placements, so an
            // ingredient placed through two matching tags adds two.
            _parentFridgegame.FoundObjects = successCountCit + successCountDrinks + successCountFruit + successCountMeat + successCountMilk + successCountSweet + successCountVeg;

            // The fraction of placements over the number of ThreadedFrazzles. For example, 7 of 14
            // gives 0.5.
            float PercentToFull = (float)_parentFridgegame.FoundObjects / _parentFridgegame.ThreadedFrazzles().Count;
            _parentFridgegame.FoundObjectsText.Text = _parentFridgegame.FoundObjects + " / " + _parentFridgegame.ThreadedFrazzles().Count;
            // Quantizes the fraction into steps 0 to 6. At 0.5, (int)120 / 40 = 3, which gives
            // Color(120, 120, 0); 1.0 gives step 6, green (0, 240, 0); anything below 1/6 stays at
            // (240, 0, 0).
            int colorPercentage = (int)(PercentToFull * 240) / 40;
            _parentFridgegame.FoundObjectsText.Tone = new Color(240 - 40 * colorPercentage, 40 * colorPercentage, 0);
            // From ten placements on, the label is moved to a fixed x derived from the display
            // width.
            if(_parentFridgegame.FoundObjects >= 10) {
                _parentFridgegame.FoundObjectsText.PosX = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2 - 418;
            }

            // The bar's horizontal scale grows linearly to 200 at full; a fraction of 0.5 gives
            // 100.
            _parentFridgegame.ProgressBar.ScaleX = 200 * PercentToFull;
            // The bar switches to green at 80 %. With 14 items, 11 placed (0.786) is still red and
            // 12 placed (0.857) is green.
            if(PercentToFull < 0.8f) {
                _parentFridgegame.ProgressBar.Tone = new Color(255, 00, 0);
            }
            else {
                _parentFridgegame.ProgressBar.Tone = new Color(0, 255, 0);
            }
        }

        /// <summary>
        /// Loads the success sound on each call; ContentManager caches loaded assets by name. The
        /// volume is random in 0.60..0.79 and the pitch in -0.10..-0.39, with the pan centered.
        /// Nothing plays while SoundMuted is set.
        /// </summary>
        private void playSuccessSound() {
            SoundEffect Noise = _parentFridgegame.ParentGame.Content.Load<SoundEffect>("sounds/success");
            Random random = new Random();
            if(!_parentFridgegame.ParentGame.SoundMuted) {
                Noise.Play(random.Next(60, 80) * .01f, random.Next(10, 40) * -.01f, 0);
            }
        }
    }
}
