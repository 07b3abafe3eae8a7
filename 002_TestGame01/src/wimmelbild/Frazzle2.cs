/*
 * A clickable ingredient placed on a Wimmelbild. The constructor loads the ingredient's texture,
 * scales it to its preferred size, and registers a success animation that spins, zooms and moves
 * the item to the menu's lexicon book. handleLeftClick checks the ingredient against the parent's
 * Suchliste. A hit plays a sound, shows a floating +2, lowers Framecounter by 100 and removes the
 * ingredient from Suchliste and AllFrazzles. A miss plays a fail sound, shows -10, raises
 * Framecounter by 600, and throws the item away if it is no longer searched for. Anzeigeliste
 * holds three displayed names, refilled from Suchliste while more than three remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using TestGame01.objects;
using TestGame01.animations;

namespace TestGame01.wimmelbild
{
    class Frazzle2 : Object2D
    {
        /// <summary>
        /// Despite the name, this holds the owning Wimmelbild; the Game1, with its content, sound
        /// setting and menu, is reached through its ParentGame.
        /// </summary>
        private Wimmelbild _parentGame;
        private Ingredient _ingredient;
        /// <summary>
        /// Created and added to the parent's animation list in the constructor, but set active only
        /// by a correct click.
        /// </summary>
        private AggregatedAnimation2D _successAnimation;

        internal Ingredient Ingredient
        {
            get { return _ingredient; }
            set { _ingredient = value; }
        }

        internal AggregatedAnimation2D SuccessAnimation
        {
            get { return _successAnimation; }
            set { _successAnimation = value; }
        }

        /// <summary>
        /// The base constructor and the two texture assignments below all load the ingredient's
        /// StandardTexture, so front and back show the same image.
        /// </summary>
        public Frazzle2(Wimmelbild parent, Ingredient ingredient, float scaleFactor, int posX, int posY) : base(parent.ParentGame.Content.Load<Texture2D>(ingredient.StandardTexture), posX, posY)
        {
            _parentGame = parent;
            _ingredient = ingredient;
            FrontTexture = _parentGame.ParentGame.Content.Load<Texture2D>(_ingredient.StandardTexture);
            BackTexture = _parentGame.ParentGame.Content.Load<Texture2D>(_ingredient.StandardTexture);
            Visible = true;
            LayerDepth = 0.5f;

            //prepare aggregated animation
            _successAnimation = new AggregatedAnimation2D(null, 3, 0, -1);
            _successAnimation.MemberAnimations[0] = new ZAxisRotate2D(this, 0, -1, 4f);
            // The lexicon book's position is read once here. The Game1's Menu and its Book must
            // already exist when a Frazzle2 is built, and a later move of the book is not
            // followed.
            _successAnimation.MemberAnimations[1] = new MoveToPos2D (this, 0, 40, _parentGame.ParentGame.Menu.Book.PosX, _parentGame.ParentGame.Menu.Book.PosY);
            Zoom zooming = new Zoom(this, 0, 40, 0);
            // The zoom's original scale is fixed at 0.3 on both axes, independent of the scale
            // computed below.
            zooming.OriginalScaleX = 0.3f;
            zooming.OriginalScaleY = 0.3f;
            _successAnimation.MemberAnimations[2] = zooming;
            parent.Animations.Add(_successAnimation);

            //size, scaling depends on prefered size, maximum width or maximum height
            Clickable = true;
            // The longer side gets the preferred size times scaleFactor, and the other scale is
            // copied. A 200x100 texture with PreferredSizeOnFrazzle 80 and scaleFactor 1.5 gets
            // Width 120, and ScaleY copies ScaleX so the 2:1 ratio holds. A square texture takes
            // the Height branch.
            if (Width > Height) {
                Width = ingredient.PreferredSizeOnFrazzle * scaleFactor;
                ScaleY = ScaleX;
            } else {
                Height = ingredient.PreferredSizeOnFrazzle * scaleFactor;
                ScaleX = ScaleY;
            }
        }

        /// <summary>
        /// Click behaviour.
        /// </summary>
        public override void handleLeftClick()
        {
            // A non-clickable item returns before the base handler, so it gives no score, sound or
            // penalty.
            if (_clickable) { base.handleLeftClick(); }
            else { return; }
            
            // While more than three ingredients are searched, only the first three Suchliste
            // entries count as hits, matching the three Anzeigeliste slots. Clicking an ingredient
            // from index 3 on counts as a miss.
            if (_parentGame.Suchliste.Count > 3)
            {
                //evaluate if click is right and remove from suchliste
                for (int i = 0; i < 3; i++)
                {
                    if (_parentGame.Suchliste.ElementAt<Ingredient>(i).Equals(Ingredient))
                    {

                        //delete it from anzeigeliste
                        for (int j = 0; j < 3; j++)
                        {
                            // A slot matches when its text equals the ingredient's Name; only the
                            // first matching slot of the three is changed.
                            if (_parentGame.Anzeigeliste[j].Text == _parentGame.Suchliste.ElementAt<Ingredient>(i).Name)
                            {
                                // The slot is refilled with the fourth entry before the ingredient
                                // leaves Suchliste. Example: with A, B, C, D, E searched, clicking
                                // B writes D into B's slot. B is then removed, leaving A, C, D, E
                                // with D third, in line with the display.
                                _parentGame.Anzeigeliste[j].Text = _parentGame.Suchliste.ElementAt<Ingredient>(3).Name;
                                break;
                            }
                        }

                        //activate animation for item to the book
                        SuccessAnimation.Active = true;

                        // The item moves from the 0.5 set for every Frazzle2 to 0.95 for its
                        // flight, below the 0.97 of the score markers.
                        LayerDepth = 0.95f;

                        //load and play sound
                        SoundEffect success = _parentGame.ParentGame.Content.Load<SoundEffect>("sounds/success");
                        if (!_parentGame.ParentGame.SoundMuted) { success.Play(0.7f, -0.3f, 0); }

                        //load and animate "+2"
                        Object2D preis2 = new Object2D(_parentGame.ParentGame.Content.Load<Texture2D>("decoration/wimmelbild/+2"), Mouse.GetState().X, Mouse.GetState().Y);
                        // The +2 marker starts hidden at the mouse position read at click time.
                        // Its three members make it visible, move it toward 50 pixels above that
                        // point and, with time argument 60, hide it again.
                        preis2.Visible = false;
                        preis2.LayerDepth = 0.97f;
                        _parentGame.Drawable2Ds.Add(preis2);
                        AggregatedAnimation2D preis2Anim = new AggregatedAnimation2D(null,3,0,120);
                        preis2Anim.MemberAnimations[0] = new VisibilityChange(preis2, 0, true);
                        preis2Anim.MemberAnimations[1] = new MoveToPos2D(preis2, 0, 60, Mouse.GetState().X, Mouse.GetState().Y-50);
                        preis2Anim.MemberAnimations[2] = new VisibilityChange(preis2, 60, false);
                        _parentGame.Animations.Add(preis2Anim);
                        preis2Anim.Active = true;

                        //reduce frame counter as time bonus
                        _parentGame.Framecounter -= 100;

                        //delete it from all lists it is still listed in
                        _parentGame.Suchliste.Remove(Ingredient);
                        // With the two lines above, this removes the ingredient from Suchliste and
                        // this object from AllFrazzles, and lowers Framecounter by 100. A miss
                        // adds 600, so one miss costs as much as six hits give back.
                        _parentGame.AllFrazzles.Remove(this);

                        // Leaving the loop after a hit keeps the i == 2 miss branch from running
                        // in the same click.
                        break;
                    }
                    else
                    {
                        // A miss is decided only at i == 2, after all three targets failed to
                        // match; a hit at 0 or 1 has already left the loop.
                        if (i == 2)
                        {
                            //ending sound, because click was wrong
                            SoundEffect failsound = _parentGame.ParentGame.Content.Load<SoundEffect>("sounds/fail_edited");
                            if (!_parentGame.ParentGame.SoundMuted) { failsound.Play(0.5f, 0f, 0); }

                            //load and animate "-10"
                            Object2D verlust10 = new Object2D(_parentGame.ParentGame.Content.Load<Texture2D>("decoration/wimmelbild/-10"), Mouse.GetState().X, Mouse.GetState().Y);
                            verlust10.Visible = false;
                            verlust10.LayerDepth = 0.97f;
                            _parentGame.Drawable2Ds.Add(verlust10);
                            AggregatedAnimation2D verlust10Anim = new AggregatedAnimation2D(null, 3, 0, 120);
                            verlust10Anim.MemberAnimations[0] = new VisibilityChange(verlust10, 0, true);
                            verlust10Anim.MemberAnimations[1] = new MoveToPos2D(verlust10, 0, 60, Mouse.GetState().X, Mouse.GetState().Y - 50);
                            verlust10Anim.MemberAnimations[2] = new VisibilityChange(verlust10, 60, false);
                            _parentGame.Animations.Add(verlust10Anim);
                            verlust10Anim.Active = true;

                            //also delete it, when clicked wrongly, but only if it is not in Suchliste
                            bool stillSearched = false;
                            // This scan covers the whole Suchliste. An ingredient still searched
                            // for beyond the third place stays on the board after a miss, while
                            // one not searched for at all is thrown away.
                            for (int j = 0; j < _parentGame.Suchliste.Count; j++)
                            {
                                if (_parentGame.Suchliste.ElementAt<Ingredient>(j).Equals(Ingredient))
                                {
                                    stillSearched = true;
                                    break;
                                }
                            }
                            if (!stillSearched)
                            {
                                AggregatedAnimation2D throwAwayAnimation = new AggregatedAnimation2D(null, 3, 0, -1);
                                throwAwayAnimation.MemberAnimations[0] = new ZAxisRotate2D(this, 0, -1, 4f);
                                // The throw-away reuses the success animation's parts but aims 700
                                // pixels below the screen centre, for example (960, 1240) on a
                                // 1920x1080 display.
                                throwAwayAnimation.MemberAnimations[1] = new MoveToPos2D(this, 0, 40, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 700);
                                Zoom zooming = new Zoom(this, 0, 40, 0);
                                zooming.OriginalScaleX = 0.3f;
                                zooming.OriginalScaleY = 0.3f;
                                throwAwayAnimation.MemberAnimations[2] = zooming;
                                _parentGame.Animations.Add(throwAwayAnimation);
                                throwAwayAnimation.Active = true;

                                LayerDepth = 0.95f;
                                _parentGame.AllFrazzles.Remove(this);

                            }

                            //time penalty on clicking wrongly
                            _parentGame.Framecounter += 600;
                        }

                    }



                }
            }
            else
            {
                //evaluate if click is right and remove from suchliste
                for (int i = 0; i < _parentGame.Suchliste.Count; i++)
                {
                    // With three or fewer left, every remaining entry is a valid target, so the
                    // whole list is scanned.
                    if (_parentGame.Suchliste.ElementAt<Ingredient>(i).Equals(Ingredient))
                    {

                        //delete it from anzeigeliste
                        for (int j = 0; j < 3; j++)
                        {
                            if (_parentGame.Anzeigeliste[j].Text == _parentGame.Suchliste.ElementAt<Ingredient>(i).Name)
                            {
                                // No entry remains to refill the slot from, so its text is
                                // cleared.
                                _parentGame.Anzeigeliste[j].Text = "";
                                break;
                            }
                        }

                        //activate animation for item to the book
                        SuccessAnimation.Active = true;

                        LayerDepth = 0.95f;

                        //load and play sound
                        SoundEffect success = _parentGame.ParentGame.Content.Load<SoundEffect>("sounds/success");
                        if (!_parentGame.ParentGame.SoundMuted) { success.Play(0.7f, -0.3f, 0); }

                        //load and animate "+2" beim Wimmelbild
                        Object2D preis2 = new Object2D(_parentGame.ParentGame.Content.Load<Texture2D>("decoration/wimmelbild/+2"), Mouse.GetState().X, Mouse.GetState().Y);
                        preis2.Visible = false;
                        preis2.LayerDepth = 0.97f;
                        _parentGame.Drawable2Ds.Add(preis2);
                        AggregatedAnimation2D preis2Anim = new AggregatedAnimation2D(null, 3, 0, 120);
                        preis2Anim.MemberAnimations[0] = new VisibilityChange(preis2, 0, true);
                        preis2Anim.MemberAnimations[1] = new MoveToPos2D(preis2, 0, 60, Mouse.GetState().X, Mouse.GetState().Y - 50);
                        preis2Anim.MemberAnimations[2] = new VisibilityChange(preis2, 60, false);
                        _parentGame.Animations.Add(preis2Anim);
                        preis2Anim.Active = true;

                        //reduce frame counter as time bonus
                        _parentGame.Framecounter -= 100;

                        //delete it from all lists it is still listed in
                        _parentGame.Suchliste.Remove(Ingredient);
                        // AllFound is set only here. In the branch above, at least three entries
                        // remain after a removal, so only a hit in this branch can empty
                        // Suchliste.
                        if (_parentGame.Suchliste.Count == 0) { _parentGame.AllFound = true; }
                        _parentGame.AllFrazzles.Remove(this);
                        break;
                    }
                    else
                    {
                        // The miss branch runs at the last index. With an empty Suchliste the loop
                        // body never runs, so a click does nothing beyond the base handler, not
                        // even the 600-frame penalty.
                        if (i == _parentGame.Suchliste.Count - 1)
                        {
                            //ending sound, because click was wrong
                            SoundEffect failsound = _parentGame.ParentGame.Content.Load<SoundEffect>("sounds/fail_edited");
                            if (!_parentGame.ParentGame.SoundMuted) { failsound.Play(0.5f, 0, 0); }

                            //load and animate "-10"
                            Object2D verlust10 = new Object2D(_parentGame.ParentGame.Content.Load<Texture2D>("decoration/wimmelbild/-10"), Mouse.GetState().X, Mouse.GetState().Y);
                            verlust10.Visible = false;
                            verlust10.LayerDepth = 0.97f;
                            _parentGame.Drawable2Ds.Add(verlust10);
                            AggregatedAnimation2D verlust10Anim = new AggregatedAnimation2D(null, 3, 0, 120);
                            verlust10Anim.MemberAnimations[0] = new VisibilityChange(verlust10, 0, true);
                            verlust10Anim.MemberAnimations[1] = new MoveToPos2D(verlust10, 0, 60, Mouse.GetState().X, Mouse.GetState().Y - 50);
                            verlust10Anim.MemberAnimations[2] = new VisibilityChange(verlust10, 60, false);
                            _parentGame.Animations.Add(verlust10Anim);
                            verlust10Anim.Active = true;

                            //also delete it, when clicked wrongly, but only if it is not in Suchliste
                            bool stillSearched = false;
                            for (int j = 0; j < _parentGame.Suchliste.Count; j++)
                            {
                                if (_parentGame.Suchliste.ElementAt<Ingredient>(j).Equals(Ingredient))
                                {
                                    stillSearched = true;
                                    break;
                                }
                            }

                            if (!stillSearched)
                            {
                                AggregatedAnimation2D throwAwayAnimation = new AggregatedAnimation2D(null, 3, 0, -1);
                                throwAwayAnimation.MemberAnimations[0] = new ZAxisRotate2D(this, 0, -1, 4f);
                                throwAwayAnimation.MemberAnimations[1] = new MoveToPos2D(this, 0, 40, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width / 2, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2 + 700);
                                Zoom zooming = new Zoom(this, 0, 40, 0);
                                zooming.OriginalScaleX = 0.3f;
                                zooming.OriginalScaleY = 0.3f;
                                throwAwayAnimation.MemberAnimations[2] = zooming;
                                _parentGame.Animations.Add(throwAwayAnimation);
                                LayerDepth = 0.95f;
                                throwAwayAnimation.Active = true;

                                _parentGame.AllFrazzles.Remove(this);

                            }

                            //time penalty on clicking wrongly
                            _parentGame.Framecounter += 600;
                        }

                    }

                }
            }
        }
    }
}
