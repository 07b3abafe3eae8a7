/*
 * Lets an animation fetch a stage's frazzle lists; either list may be null.
 */
using System.Collections.Generic;
using TestGame01.io;
using TestGame01.objects;

namespace TestGame01.fridgegame
{
    interface FrazzleContainer
    {
        List<Frazzle> Frazzles();
        List<ThreadedFrazzle> ThreadedFrazzles();
    }
}
