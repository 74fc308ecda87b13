/*
 * Copies of the Library enums (002_Library/src/Galaxy_Stuff/e_*.cs) that the game data names, so the
 * XML can hold member names and the extension need not reference Library.dll. Keep them equal to
 * the Library declarations: the values written are these members' numbers.
 */
namespace Library.Galaxy_Stuff
{
    /// <summary>
    /// Members are numbered from zero in declaration order, so UNSET is 0, Asteroids is 7 and
    /// MAX_TYPES is 8. Inserting or reordering a member shifts every later number that gets
    /// written.
    /// </summary>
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

    /// <summary>
    /// NONE is 0, the type that a padded market slot carries. WATER is 12 and MAX is 13.
    /// </summary>
    public enum e_MarketItemType
    {
        NONE,
        CRYSTAL,
        TRINIUM,
        ADAMANTUM,
        ORE,
        ARALDYTE_ORE,
        MEDICAL_SUPPLIES,
        COMPUTER_SUPPLIES,
        ENGINEERING_SUPPLIES,
        UNPROCESSED_FUEL,
        SCRAP_METAL,
        URANIUM,
        WATER,
        MAX
    }

    /// <summary>
    /// Counting from UNSET at 0, Railgun3 is 20, ERROR is 21 and EMPTYSLOT is 22, the number
    /// written for an unfilled weapon-set slot. A member added anywhere above EMPTYSLOT moves it
    /// and every member after it.
    /// </summary>
    public enum e_WeaponType
    {
        UNSET,
        Blaster1,
        Blaster2,
        Blaster3,
        Blaster4,
        Blaster5,
        MachineGun1,
        MachineGun2,
        MachineGun3,
        RavenMissle1,
        Mine1,
        RavenMissle2,
        RavenMissle3,
        RavenMissle4,
        Missle1,
        Missle2,
        Missle3,
        Missle4,
        Railgun1,
        Railgun2,
        Railgun3,
        ERROR,
        EMPTYSLOT,
        // Named by the translator and the AI only
        CROW_ROCKET_NO_LAUNCHER,
        DumbFire1,
        DumbFire2,
        Tarpedo1,
        Tarpedo2,
        // Enemy weapons (the hit sounds in Ship)
        EnemyLaserRed,
        EnemyLaserBlue,
        EnemyLaserYellow,
        EnemyLaserGreen,
        EnemyLaserReallyBlue,
        EnemyRailBlue,
        EnemyRailRed,
        EnemyRailYellow,
        EnemyMachineRed,
        EnemyMachineBlue,
        EnemyMachineGreen,
        EnemyPCTorpedoBlue,
        EnemyPCTorpedoRed,
        EnemyPCTorpedoGreen,
        EnemyGravGen,
        EnemyKineticGrenadeLauncher,
        EnemyRocketBlue,
        EnemyRocketGreen,
        EnemyRocketRed,
        EnemyRocketYellow,
        // Bullet sprites LoadingMain loads by name
        BlackHole,
        Blizzard,
        Bullets,
        Crushed,
        Earthquake,
        Flamethrower,
        Freeze,
        Gas,
        Hologram,
        Ice,
        Inferno,
        Lightning,
        LightningBolt,
        Particle,
        Planet,
        PlanetDebris,
        ProccessingW,
        Quantum,
        Radiation,
        Railgun,
        /// <summary>
        /// The enemy weapons run from 28 to 47 and the bullet sprites from BlackHole at 48 to
        /// Railgun at 67, so MAX_WEAPON_TYPES is 68.
        /// </summary>
        MAX_WEAPON_TYPES
    }

    /// <summary>
    /// SHUTTLE, not UNSET, is 0 here, so a field of this type left at its default holds SHUTTLE.
    /// UNSET is 7.
    /// </summary>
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
        /// <summary>
        /// This MAX_WEAPON_TYPES is 11, the count of ship types declared before it.
        /// </summary>
        MAX_WEAPON_TYPES
    }

    /// <summary>
    /// UNSET is 0, PLAYER is 7 and BASE is 11, so MaxShipNames is 12.
    /// </summary>
    public enum e_ShipFaction
    {
        UNSET,
        FEDERATION,
        PIRATE,
        TRADE,
        EMPIRE,
        ROBOTS,
        GEA,
        PLAYER,
        PLAYERESCORTS,
        ALIEN,
        REBELS,
        BASE,
        MaxShipNames
    }

    /// <summary>
    /// UNSET is 0 and REACTOR is 17, so COUNT is 18.
    /// </summary>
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
        COUNT
    }

    /// <summary>
    /// ALL_LEGAL is 0 and ALL_ILLEGAL is 6, so MAX_ILLEGAL_RATINGS is 7.
    /// </summary>
    public enum e_IllegalRatings
    {
        ALL_LEGAL,
        FEDERATION_ILLEGAL,
        Empire_ILLEGAL,
        PIRATE_ILLEGAL,
        GEA_ILLEGAL,
        MACHINES_ILLEGAL,
        ALL_ILLEGAL,
        MAX_ILLEGAL_RATINGS
    }
}
