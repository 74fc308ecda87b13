using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
  public enum e_PlanetType
    {
        UNSET,
        SUN,
        PLANET,
        MOON,
        SPACESTATION,
        BLACKHOLE,
        OTHER,
        MAX_TYPES
    }
}
