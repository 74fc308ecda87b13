using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_UpgradeType
    {
        UNSET,
        SENSORBOOSTLOW,
        SENSORBOOSTHIGH,
        COMPUTERUPGRADES,
        COMPUTERUPGRADEMED,
        COMPUTERUPGRADEHIGH,
        FUELSMALL,
        FUELLARGE,
        SHIELDBATTERY,
        SHIELDRECHARGER,
        ARMORLOW,
        ARMORMED,
        ARMORHIGH,
        TUNEUP,
        AFTERBURNER,
        ACCELERATIONBOOST,
        TURNRATEBOOST,
        UPGRADEREACTOR,
        MAX_WEAPON_TYPES
    }
}
