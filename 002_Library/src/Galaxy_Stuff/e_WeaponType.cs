using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
    public enum e_WeaponType
    {
        UNSET,
        LASERSMALL,
        LASERMEDIUM,
        LASERLARGE,
        PULSESMALL,
        PULSELARGE,
        MACHINEGUN,
        STORMCHAINGUN,
        HELLFIRECHAINGUN,
        ROCKET,
        BOBCATROCKETPOD,
        COUGARROCKETPOD,
        PUMAROCKETPOD,
        TESLAROCKETPOD,
        MISSILE,
        REAVERMISSILE,
        HADESMISSILE,
        THORMISSILE,
        RAILSMALL,
        RAILMEDIUM,
        RAILLARGE,
        ERROR,
        EMPTYSLOT,
        MAX_WEAPON_TYPES
    }
}
