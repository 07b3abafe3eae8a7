/*
 * Declares one method, receiveTick, through which an object is advanced by a tick.
 */
namespace TestGame01
{
    interface Timed
    {
        void receiveTick();
    }
}
