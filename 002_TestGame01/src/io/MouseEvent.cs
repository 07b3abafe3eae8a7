/*
 * Holds the data for one mouse press: whether it has been released, how many frames the button was
 * down, and the mouse states at the start and at the latest update. The class only stores values
 * that its callers set.
 */
using System;
using Microsoft.Xna.Framework.Input;

namespace TestGame01.io
{
    class MouseEvent
    {
        private Boolean released;
        private int downFrames;
        private MouseState firstState;
        private MouseState lastState;

        public bool Released
        {
            get { return released; }
            set { this.released = value; }
        }

        public int DownFrames
        {
            get { return downFrames; }
            set { downFrames = value; }
        }

        public MouseState FirstState
        {
            get { return firstState; }
            set { firstState = value; }
        }

        public MouseState LastState
        {
            get { return lastState; }
            set { lastState = value; }
        }
    }
}
