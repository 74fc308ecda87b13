using System;

namespace Library.Galaxy_Stuff
{
   [System.Serializable]
    public enum e_AsteroidTypes
    {
        UNSET,
        Crystal,
        TRINIUM,
        ADAMANTUM,
        ORE,
        ARALDYTEORE,
        URANIUM,
        RAWFUEL,
        SMALL,
        MEDIUM,
        LARGE,
        MAX_TYPES
    }
}
