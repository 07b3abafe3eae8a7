/*
 * A screen's container. It holds the objects, texts and animations to show, an optional background
 * tile and pause flags, and on each tick it forwards the tick to every animation in list order.
 * Subclasses can override receiveTick and skipTutorial, which does nothing here.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using TestGame01.animations;
namespace TestGame01.objects
{
    class Stage : Timed
    {
        private bool gamePaused = false;
        private bool togglePause = false;
        protected List<Object2D> _drawable2Ds = new List<Object2D>();
        protected List<Text2D> _texts2D = new List<Text2D>();
        protected List<Animation2D> _animations = new List<Animation2D>();
        protected Game1 _parentGame;
        protected Texture2D _backgroundTile;

        /// <summary>
        /// Without a parent, ParentGame stays null.
        /// </summary>
        public Stage() { }
        public Stage(Game1 parent)
        {
            this._parentGame = parent;
        }
        public Game1 ParentGame
        {
            get { return this._parentGame; }
        }
        internal Texture2D BackgroundTile
        {
            get { return _backgroundTile; }
            set { _backgroundTile = value; }
        }

        /// <summary>
        /// Exposes the live lists, so callers add and remove entries directly.
        /// </summary>
        internal List<Object2D> Drawable2Ds
        {
            get { return _drawable2Ds; }
            set { _drawable2Ds = value; }
        }

        internal List<Text2D> Texts2D
        {
            get { return _texts2D; }
            set { _texts2D = value; }
        }
        internal List<Animation2D> Animations
        {
            get { return _animations; }
            set { _animations = value; }
        }


        /// <summary>
        /// Paused and TogglePause are plain flags; nothing in this class reads them.
        /// </summary>
        public bool Paused
        {
            get { return gamePaused; }
            set { gamePaused = value; }
        }

        public bool TogglePause
        {
            get { return togglePause; }
            set { togglePause = value; }
        }

        public virtual void receiveTick()
        {
            // The list setter accepts null, so a stage whose Animations is set to null ticks
            // nothing.
            if (Animations != null)
            {
                foreach (Timed a in Animations)
                {
                    a.receiveTick();
                }
            }
        }
        public virtual void skipTutorial()
        {

        }

    }
}
