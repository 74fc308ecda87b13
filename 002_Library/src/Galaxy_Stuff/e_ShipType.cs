/*
 * Names ship kinds; unlike most enums here, UNSET is 7, so the zero default is SHUTTLE.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_ShipType
    {
        SHUTTLE,
        FIGHTER,
        GUNSHIP,
        FRIGATE,
        DESTROYER,
        CRUISER,
        DREADNAUGHT,
        UNSET,
        Kestrel,
        ASTEROID,
        OFFLINE,
        MAX_WEAPON_TYPES
    }
}
