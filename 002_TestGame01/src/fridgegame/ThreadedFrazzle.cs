/*
 * Ties a frazzle's scrap and ingredient to a thread sprite. While the thread's move animation is
 * active, each updateThread call pins the scrap under the thread and lets the frazzle update. It
 * then stretches and tilts the thread so it reaches the point half the ingredient's height above
 * the ingredient's position. The thread, frazzle and move animation are set from outside through
 * the properties before use.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TestGame01.animations;
using TestGame01.objects;
using TestGame01.io;
using System.Timers;
namespace TestGame01.fridgegame
{
    class ThreadedFrazzle
    {
        Object2D _thread = null;
        Frazzle _frazzle = null;
        AggregatedAnimation2D _threadMove = null;

        internal Object2D Thread
        {
            get { return _thread; }
            set { _thread = value; }
        }
        internal Frazzle Frazzle
        {
            get { return _frazzle; }
            set { _frazzle = value; }
        }
        internal AggregatedAnimation2D ThreadMove
        {
            get { return _threadMove; }
            set { _threadMove = value; }
        }

        public void updateThread()
        {
            if ((_threadMove != null) && (_threadMove.Active == true)) {
            // The scrap snaps back under the thread unless the player is dragging the ingredient
            // or the scrap itself.
            if ((MouseHandler.instance().leftDragInProgress() == false) || (MouseHandler.instance().TargetObject != _frazzle.IngrObj && MouseHandler.instance().TargetObject != _frazzle.Scrap)) {
                    _frazzle.Scrap.PosX = _thread.PosX;
                    _frazzle.Scrap.PosY = (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) - 150;
                }
                _frazzle.updateFrazzle();
                // Distance from the point (thread X, half screen height - 300) to the ingredient's
                // upper point; a 30 px horizontal gap and a 40 px vertical gap give 50.
                float length = (float)Math.Sqrt(((_frazzle.IngrObj.PosX - _thread.PosX) * (_frazzle.IngrObj.PosX - _thread.PosX)) + ((_frazzle.IngrObj.PosY - _frazzle.IngrObj.Height / 2.0f - (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 300) * (_frazzle.IngrObj.PosY - _frazzle.IngrObj.Height / 2.0f - (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height / 2) + 300)));
                // A source rectangle 1 pixel wide and as tall as that distance draws the thread at
                // the computed length.
                _thread.SourceRectangle = new Rectangle(0, 0, 1, (int)length);
                // The tilt is the negated arctangent of the horizontal gap over the vertical gap,
                // measured from the thread's own PosY to the ingredient's upper point.
                _thread.Angle = -(float)Math.Atan((_frazzle.IngrObj.PosX - _thread.PosX) / (_frazzle.IngrObj.PosY - _frazzle.IngrObj.Height / 2.0f - _thread.PosY));
                // Tiny depth steps keep the order thread, scrap, ingredient in front of each
                // other.
                _frazzle.Scrap.LayerDepth = _thread.LayerDepth + .000001f;
                _frazzle.IngrObj.LayerDepth = _frazzle.Scrap.LayerDepth + .000001f;
            }
        }

        #region Constructors and Destructors
        public ThreadedFrazzle()
        {
        }
        #endregion Constructors and Destructors
    }
}
