/*
 * Names kinds of body in a system; UNSET is zero and MAX_TYPES, 8, counts the rest.
 */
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
        Asteroids,
        MAX_TYPES
    }
}
