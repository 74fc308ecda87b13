/*
 * Names ship upgrade kinds, several in tiered variants such as low, medium and high.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_UpgradeType
    {
        UNSET,
        SENSORBOOSTLOW,
        SENSORBOOSTHIGH,
        COMPUTERUPGRADELOW,
        COMPUTERUPGRADEMED,
        COMPUTERUPGRADEHIGH,
        FUELSMALL,
        FUELLARGE,
        SHIELDBATTERY,
        SHIELDCHARGER,
        ARMORLOW,
        ARMORMED,
        ARMORHI,
        TUNEUP,
        AFTERBURNER,
        ACCELERATIONBOOST,
        TURNRATEBOOST,
        REACTOR,
        /// <summary>
        /// COUNT is 18, the number of members above it, UNSET included.
        /// </summary>
        COUNT
    }
}
