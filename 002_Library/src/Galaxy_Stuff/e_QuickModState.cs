/*
 * Names three system states and a neutral one; Weapon is the zero default.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_QuickModState
    {
        Weapon,
        Shield,
        Engine,
        Nuetral
    }
}
