/*
 * Declares the handlers an object implements to react to left and right clicks.
 */
using Microsoft.Xna.Framework.Input;

namespace TestGame01.io
{
    interface Clickable
    {
        void handleLeftClick();

        void handleRightClick();
    }
}
