/*
 * Names where a weapon sits; Left is zero, so UNSET is not the default.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_WeaponLocation
    {
        Left, 
        Right, 
        Turret,
        UNSET
    }
}
