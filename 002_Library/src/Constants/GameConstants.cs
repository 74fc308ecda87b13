namespace Library.Constants
{
    using System;
    using Microsoft.Xna.Framework.Graphics;

    /// <remarks>
    /// Game Constants
    /// </remarks>
    public class GameConstants
    {
        private static readonly GameConstants instance = new GameConstants();
        public static GameConstants GET { get { return instance; } }

        public const float c_QuickModBoost = 1.6f;

        public const float c_QuickModBoostShields = 4.8f;

        public const float c_QuickModDrain = 0.7f;

        public const float c_RepairPerPoint = 20.0f;

        public const float c_FuelPerLitre = 5.0f;

        /// <summary>
        /// The horizontal width of the game
        /// </summary>
        public const int ScreenWidth = 1280;

        /// <summary>
        /// The vertical height of the game
        /// </summary>
        public const int ScreenHeight = 720;

        /// <summary>
        /// The maximum number of asteroids in a system
        /// </summary>
        public const int c_MaxAsteroids = 320;

        /// <summary>
        /// The number of frames in the asteroid animation
        /// </summary>
        public const int c_AsteroidFrameCount = 100;

        /// <summary>
        /// The minimum asteroid speed
        /// </summary>
        public const float c_AsteroidMinSpeed = 0.06f;

        /// <summary>
        /// the maximum asteroid speed
        /// </summary>
        public const float c_AsteroidMaxSpeed = 0.111f;

        /// <summary>
        /// The smallest asteroid size
        /// </summary>
        public const float c_AsteroidMinSize = 0.2f;

        public const float c_AsteroidSize = 1.2f;

        public const float c_AsteroidRotationSpeed = 1f;

        public const float c_AsteroidAnimationSpeed = 0.5f * 48;

        public const int c_MaxAsteroidBreaks = 4;

        public const int c_MinAsteroidBreaks = 2;

        public const int c_MaxSolarSystems = 64;

        public const int c_MaxPlanets = 16;

        public const int c_MaxConnectingSystems = 5;

        public const int c_MaxTradeItemsPerPlanet = 10;

        public const int c_MaxWeaponItemsPerPlanet = 23;

        public const int c_MaxShipItemsPerPlanet = 23;

        public const int c_MaxUpgradeItemsPerPlanet = 23;

        public const float c_RotationSpeedMod = 0.01f;

        public const float c_DistanceMod = 0.7f;



        /// <summary>
        /// The maximum projectiles the player can ever have out at any one time
        /// </summary>
        public const int MaxNumBullets = 150;

        /// <summary>
        /// The maximum number of particles the player can ever have on the screen at one time
        /// </summary>
        public const int MaxNumParticles = 1024;

        public const int MaxNumParticleEmitters = 48;

        /// <summary>
        /// The maximum number of explosions generally needed to have on screen at one time
        /// </summary>
        public const int MaxNumExplosions = 128;
        
        /// <summary>
        /// The maximum number of weapon slots on any ship
        /// </summary>
        public const int c_MaxWeaponSlots = 7;

        public const int c_MaxTurretSlots = 4;

        public const int c_MaxWeapons = 18;

        public const int c_MenuButtonOverheat = 20;

        public const int c_MenuPlanetOrbitMod = 10;

        public const int c_MenuPlanetLandHeat = 1;

        public const float c_ButtonHoldTime = 75.0f;

        public const float c_ButtonHoldJitter = 1.3f;

        /// <summary>
        /// The maximum number of enemies at any time
        /// </summary>
        public const int MaxEnemies = 32;

        public const float WARPSPEED = 1.9f;

        public bool colDebugModeOns = !true;

        public bool debugModeOn = !true;

        public bool primitiveOn = true;

        public const float c_UpgradeSellBackValue = 0.75f;

        public const float c_WeaponSellBackValue = 0.8f;

        public const float c_ShipSellBackValue = 0.9f;

        public const int c_CargoSellbackPerTonne = 100;

        public const int c_FuelPerJump = 30;

        public const float c_ComputerAccBoostOne = 0.9f;

        public const float c_ComputerAccBoostTwo = 0.75f;

        public const float c_ComputerAccBoostThree = 0.6f;

        public float cameraPositionZ = 22500f;

        public float cameraPositionX;

        public float cameraPositionY;

        public float EnemySphereScale = 0.95f;

        public float ShipSphereScale = 0.5f;

        public float BulletSpeedAdjustment = 1.1f;

        public float ParticleSpeedAdjustment = 1.0f;

        public bool FullScreen;

        public int BaseHudPositionX;

        public int BaseHudPositionY;

        public int scorePositionY = 300;

        public int scorePositionX = 50;

        public int DebugPositionX = 30;

        public int DebugPositionY = 30;

        public float VersionNumber = 1.2f;

        public string Version = "Version ";

        public string GameName = "Project Alpha";

        public string DebugFilePath = "../";

        public string DebugFileName = "DebugLog";

        public string DebugFileType = ".debug";

        public Texture2D TMassacreAchievment;

        public Texture2D TMasterOfTheGunAchievment;

        public Texture2D TShinyBaseIsShinyAchievment;

        public Texture2D TPerseverenceAchievment;

        public Texture2D TBabyLightMyFireAchievment;

        public Texture2D TRoundEmUpAchievment;

        public Texture2D TKnowThyEnemyAchievment;

        public Texture2D TSupremeDefenderAchievment;

        public Texture2D TMineYourStepAchievment;

        public Texture2D TWinningWithStyleAchievment;

        public bool HasgameBeenPlayedBefore;

        public int EffectVolumeInternal;

        public int MusicVolumeInternal;

        public GameConstants()
        {
            this.Version += this.VersionNumber.ToString();
        }
    }
}
