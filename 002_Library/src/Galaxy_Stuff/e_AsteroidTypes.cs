/*
 * Names asteroid kinds as serializable integer constants.
 */
using System;

namespace Library.Galaxy_Stuff
{
   [System.Serializable]
    public enum e_AsteroidTypes
    {
        /// <summary>
        /// UNSET, as 0, is the default of a field of this type.
        /// </summary>
        UNSET,
        CRYSTAL,
        TRINIUM,
        ADAMANTUM,
        ORE,
        ARALDYTE,
        URANIUM,
        FUEL_TANK,
        SMALL,
        MEDIUM,
        LARGE,
        MEGA_ORE,
        SEMI_METAL,
        DIAMOND,
        BROWN,
        /// <summary>
        /// MAX_TYPES is 15, the count of members above it.
        /// </summary>
        MAX_TYPES
    }
}
