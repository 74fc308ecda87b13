/*
 * Saves and restores the player's game as an XML file on an XNA storage device, and sets up a
 * fresh game. str_PlayerSaveData is a flat snapshot. SavePlayerState copies credits, the ship
 * body, cargo, weapons, upgrade counts, tutorial flags and award data out of the Player singleton,
 * and LoadPlayerState writes them back. The g_SaveState singleton drives the process: Update waits
 * for a connected device and then calls LoadGame, SaveGame writes a new snapshot over the old
 * file, and NewGame resets the player to starting values. Both a successful load and a new game
 * clear enemies and bullets and then warp in one to five fresh enemies.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;
using Project_Universe.Source;
using Project_Universe.Source.Save_and_load_system;

namespace Project_Universe.Source
{
    public partial struct str_PlayerSaveData
    {
        #region Members
        /// <summary>
        /// XmlSerializer writes every public field as an element named after the field, so renaming
        /// a field makes older save files leave it at its default value on load.
        /// </summary>
        public int Credits;
        public float PlayerPositionX;
        public float PlayerPositionY;
        public float PlayerVelocityX;
        public float PlayerVelocityY;
        public float PlayerAngle;
        /// <summary>
        /// SavePlayerState always creates this with ten slots, and Array.CopyTo throws if the
        /// player's hold is longer. On load the hold must have room for every saved slot.
        /// </summary>
        public Project_Universe_XNA.Players.str_CargoPile[] PlayerCargoHold;
        /// <summary>
        /// Saved apart from PlayerShip and restored after it, so this separately stored count is
        /// the one the ship ends up with.
        /// </summary>
        public int usedCargoSpace;
        public Library.Weapon.str_WeaponGroupItem PlayerWeapons;

        /// <summary>
        /// The whole ship data is stored as it is. On load, its ShipFaction and ShipType are first
        /// used to rebuild the ship through ChangeMe.
        /// </summary>
        public Library.Ships.str_ShipData PlayerShip;


        //                                          Ship upgrades, if you add one
        //                                                  increment the next
        //                                                  number by 1, and
        //                                                  make sure you add
        //                                                  them all in
        //                                                      in the right
        //                                                          order below
        //==============================================================================
        public int UpgradeSensorBoostLow;
        /// <summary>
        /// Each upgrade count is read from Player.GetUpgradeQuantity on save but written to the
        /// MyShip property of the same name on load, and NewGame zeroes the same seventeen
        /// properties, so adding an upgrade means changing all three places.
        /// </summary>
        public int UpgradeSensorBoostHigh;
        public int UpgradeComputerUpgrades;
        public int UpgradeComputerUpgradeMed;
        public int UpgradeComputerUpgradeHigh;
        public int UpgradeFuelSmall;
        public int UpgradeFuelLarge;
        public int UpgradeSheildBattery;
        public int UpgradeSheildCharger;
        public int UpgradeArmourLow;
        public int UpgradeArmourMed;
        public int UpgradeArmourHi;
        public int UpgradeTuneUp;
        public int UpgradeAfterBurner;
        public int UpgradeAccelerationBoost;
        public int UpgradeTurnRateBoost;
        public int UpgradeReactor;

        //                                          Tutorials
        //==============================================================================
        public Boolean TutLand;
        /// <summary>
        /// Tutorial flags go straight to and from the Player properties of the same name, and
        /// NewGame does not reset them.
        /// </summary>
        public Boolean TutWeapon;
        public Boolean TutUpgrade;
        public Boolean TutGoHarvest;
        public Boolean TutGoHarvestSell;
        public Boolean TutHowToMarketSell;
        public Boolean TutSellThis;
        public Boolean TutHowToMarketBuy;
        public Boolean TutShip;
        public Boolean TutStockBuy;
        public Boolean TutStockSell;
        public Boolean TutPirate;
        public Boolean TutLockOnShip;
        public Boolean TutFindPlanet;
        public Boolean TutLockOnPlanet;
        public Boolean TutTestGun;
        public Boolean TutFuel;
        public Boolean TutTradeShipWeapon;
        public Boolean TutDoStuff;
        public Boolean TutStats;

        /// <summary>
        /// Stored with the player. LoadGame also calls g_Award.LoadAwards separately, before the
        /// file is opened.
        /// </summary>
        public str_PlayerAwardData AwardData;
        #endregion

        #region Methods
        /// <summary>
        /// Fills this struct from the live Player singleton and changes nothing on the player.
        /// Because the type is a struct, it has to be called on a variable, as SaveGame does with
        /// its local; otherwise the filled copy is lost.
        /// </summary>
        public void SavePlayerState()
        {
            Credits = Project_Universe_XNA.Players.Player.GET.Credits;
            PlayerPositionX = Project_Universe_XNA.Players.Player.GET.MyShip.Body.Position.X;
            PlayerPositionY = Project_Universe_XNA.Players.Player.GET.MyShip.Body.Position.Y;
            PlayerVelocityX = Project_Universe_XNA.Players.Player.GET.MyShip.Body.LinearVelocity.X;
            PlayerVelocityY = Project_Universe_XNA.Players.Player.GET.MyShip.Body.LinearVelocity.Y;
            PlayerAngle = Project_Universe_XNA.Players.Player.GET.MyShip.Body.Rotation;
            // A new ten-slot array on every call, filled from index 0 with the player's hold.
            PlayerCargoHold = new Project_Universe_XNA.Players.str_CargoPile[10];
            Project_Universe_XNA.Players.Player.GET.CargoHold.CopyTo(PlayerCargoHold, 0);
            usedCargoSpace = Project_Universe_XNA.Players.Player.GET.MyShip.Data.UsedCargoSpace;

            PlayerShip = Project_Universe_XNA.Players.Player.GET.MyShip.Data;
            // Weapons are saved through GetWeaponSettings and restored with SetWeaponGroup, which
            // also needs the ship faction.
            PlayerWeapons = Project_Universe_XNA.Players.Player.GET.MyShip.Weapons.GetWeaponSettings();

            UpgradeSensorBoostLow = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.SENSORBOOSTLOW);
            UpgradeSensorBoostHigh = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.SENSORBOOSTHIGH);
            UpgradeComputerUpgrades = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.COMPUTERUPGRADELOW);
            UpgradeComputerUpgradeMed = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.COMPUTERUPGRADEMED);
            UpgradeComputerUpgradeHigh = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.COMPUTERUPGRADEHIGH);
            UpgradeFuelSmall = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.FUELSMALL);
            UpgradeFuelLarge = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.FUELLARGE);
            UpgradeSheildBattery = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.SHIELDBATTERY);
            UpgradeSheildCharger = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.SHIELDCHARGER);
            UpgradeArmourLow = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.ARMORLOW);
            UpgradeArmourMed = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.ARMORMED);
            UpgradeArmourHi = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.ARMORHI);
            UpgradeTuneUp = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.TUNEUP);
            UpgradeAfterBurner = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.AFTERBURNER);
            UpgradeAccelerationBoost = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.ACCELERATIONBOOST);
            UpgradeTurnRateBoost = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.TURNRATEBOOST);
            UpgradeReactor = Project_Universe_XNA.Players.Player.GET.GetUpgradeQuantity(Library.Galaxy_Stuff.e_UpgradeType.REACTOR);

            TutLand = Project_Universe_XNA.Players.Player.GET.TutLand;
            TutWeapon = Project_Universe_XNA.Players.Player.GET.TutWeapon;
            TutUpgrade = Project_Universe_XNA.Players.Player.GET.TutUpgrade;
            TutGoHarvest = Project_Universe_XNA.Players.Player.GET.TutGoHarvest;
            TutGoHarvestSell = Project_Universe_XNA.Players.Player.GET.TutGoHarvestSell;
            TutHowToMarketSell = Project_Universe_XNA.Players.Player.GET.TutHowToMarketSell;
            TutSellThis = Project_Universe_XNA.Players.Player.GET.TutSellThis;
            TutHowToMarketBuy = Project_Universe_XNA.Players.Player.GET.TutHowToMarketBuy;
            TutShip = Project_Universe_XNA.Players.Player.GET.TutShip;
            TutStockBuy = Project_Universe_XNA.Players.Player.GET.TutStockBuy;
            TutStockSell = Project_Universe_XNA.Players.Player.GET.TutStockSell;
            TutPirate = Project_Universe_XNA.Players.Player.GET.TutPirate;
            TutLockOnShip = Project_Universe_XNA.Players.Player.GET.TutLockOnShip;
            TutFindPlanet = Project_Universe_XNA.Players.Player.GET.TutFindPlanet;
            TutLockOnPlanet = Project_Universe_XNA.Players.Player.GET.TutLockOnPlanet;
            TutTestGun = Project_Universe_XNA.Players.Player.GET.TutTestGun;
            TutFuel = Project_Universe_XNA.Players.Player.GET.TutFuel;
            TutTradeShipWeapon = Project_Universe_XNA.Players.Player.GET.TutTradeShipWeapon;
            TutDoStuff = Project_Universe_XNA.Players.Player.GET.TutDoStuff;
            TutStats = Project_Universe_XNA.Players.Player.GET.TutStats;

            AwardData = Project_Universe_XNA.Players.Player.GET.AwardData;

        }

        /// <summary>
        /// Pushes a deserialized snapshot back into the Player singleton and its ship. LoadGame
        /// calls it only outside trial mode.
        /// </summary>
        public void LoadPlayerState()
        {
            Project_Universe_XNA.Players.Player.GET.Credits = Credits;
            // ChangeMe runs first, so anything it resets is then replaced by the saved Data,
            // position, velocity, rotation and cargo that follow.
            Project_Universe_XNA.Players.Player.GET.MyShip.ChangeMe(PlayerShip.ShipFaction, PlayerShip.ShipType);
            Project_Universe_XNA.Players.Player.GET.MyShip.Data = PlayerShip;
            Project_Universe_XNA.Players.Player.GET.MyShip.Body.Position = new Vector2(PlayerPositionX, PlayerPositionY);
            Project_Universe_XNA.Players.Player.GET.MyShip.Body.LinearVelocity = new Vector2(PlayerVelocityX, PlayerVelocityY);
            Project_Universe_XNA.Players.Player.GET.MyShip.Body.Rotation = PlayerAngle;
            // Copies the saved slots into the existing hold from index 0. If the hold is too
            // short, Array.CopyTo throws, and LoadGame's catch turns that into an on-screen
            // message.
            PlayerCargoHold.CopyTo(Project_Universe_XNA.Players.Player.GET.CargoHold, 0);
            // Set after Data has been replaced, so this separately saved count is the one that
            // remains.
            Project_Universe_XNA.Players.Player.GET.MyShip.Data.UsedCargoSpace = usedCargoSpace;

            Project_Universe_XNA.Players.Player.GET.MyShip.Weapons.SetWeaponGroup(PlayerWeapons, PlayerShip.ShipFaction);

            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSensorBoostLow = UpgradeSensorBoostLow;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSensorBoostHigh = UpgradeSensorBoostHigh;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgrades = UpgradeComputerUpgrades;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgradeMed = UpgradeComputerUpgradeMed;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgradeHigh = UpgradeComputerUpgradeHigh;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeFuelSmall = UpgradeFuelSmall;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeFuelLarge = UpgradeFuelLarge;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSheildBattery = UpgradeSheildBattery;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSheildCharger = UpgradeSheildCharger;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourLow = UpgradeArmourLow;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourMed = UpgradeArmourMed;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourHi = UpgradeArmourHi;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeTuneUp = UpgradeTuneUp;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeAfterBurner = UpgradeAfterBurner;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeAccelerationBoost = UpgradeAccelerationBoost;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeTurnRateBoost = UpgradeTurnRateBoost;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeReactor = UpgradeReactor;

            Project_Universe_XNA.Players.Player.GET.TutLand = TutLand;
            Project_Universe_XNA.Players.Player.GET.TutWeapon = TutWeapon;
            Project_Universe_XNA.Players.Player.GET.TutUpgrade = TutUpgrade;
            Project_Universe_XNA.Players.Player.GET.TutGoHarvest = TutGoHarvest;
            Project_Universe_XNA.Players.Player.GET.TutGoHarvestSell = TutGoHarvestSell;
            Project_Universe_XNA.Players.Player.GET.TutHowToMarketSell = TutHowToMarketSell;
            Project_Universe_XNA.Players.Player.GET.TutSellThis = TutSellThis;
            Project_Universe_XNA.Players.Player.GET.TutHowToMarketBuy = TutHowToMarketBuy;
            Project_Universe_XNA.Players.Player.GET.TutShip = TutShip;
            Project_Universe_XNA.Players.Player.GET.TutStockBuy = TutStockBuy;
            Project_Universe_XNA.Players.Player.GET.TutStockSell = TutStockSell;
            Project_Universe_XNA.Players.Player.GET.TutPirate = TutPirate;
            Project_Universe_XNA.Players.Player.GET.TutLockOnShip = TutLockOnShip;
            Project_Universe_XNA.Players.Player.GET.TutFindPlanet = TutFindPlanet;
            Project_Universe_XNA.Players.Player.GET.TutLockOnPlanet = TutLockOnPlanet;
            Project_Universe_XNA.Players.Player.GET.TutTestGun = TutTestGun;
            Project_Universe_XNA.Players.Player.GET.TutFuel = TutFuel;
            Project_Universe_XNA.Players.Player.GET.TutTradeShipWeapon = TutTradeShipWeapon;
            Project_Universe_XNA.Players.Player.GET.TutDoStuff = TutDoStuff;
            Project_Universe_XNA.Players.Player.GET.TutStats = TutStats;

            Project_Universe_XNA.Players.Player.GET.AwardData = AwardData;
        }
        #endregion
    }

    /// <summary>
    /// Singleton that ties together device checks, the load at startup, saving and new games.
    /// Update and LoadGame share HasShownIntroMenu, hasLoaded and failedStorageDevice.
    /// </summary>
    class g_SaveState
    {
        #region Instance
        /// <summary>
        /// Created once when the type initializes; GET returns this same object on every call.
        /// </summary>
        private static readonly g_SaveState instance = new g_SaveState();

        public static g_SaveState GET
        {
            get
            {
                return instance;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Lets the missing-save-file path in LoadGame change windows only once; Startup clears it.
        /// </summary>
        bool HasShownIntroMenu;
        /// <summary>
        /// Set before each load attempt. LoadGame clears it only when the device is disconnected,
        /// which makes Update try again.
        /// </summary>
        public bool hasLoaded;
        #endregion

        /// <summary>
        /// Set by LoadGame when the device is disconnected. While it is true, Update prompts for a
        /// device on every call.
        /// </summary>
        public bool failedStorageDevice;

        #region Methods
        public void Startup()
        {
            HasShownIntroMenu = false;
        }

        /// <summary>
        /// Retries loading until an attempt gets through. Example: the device is unplugged at
        /// startup, so LoadGame sets failedStorageDevice and clears hasLoaded. Once GetDevice later
        /// reports a connection, the flag clears, the third check sees both flags false, and
        /// LoadGame runs again.
        /// </summary>
        public void Update()
        {
            // Only a device that is present and connected clears the failure flag. A missing or
            // disconnected one leaves the flag as it is.
            if (StorageDeviceManager.GetDevice != null)
            {
                if (StorageDeviceManager.GetDevice.IsConnected == true)
                {
                    failedStorageDevice = false;
                }
            }
            if (failedStorageDevice == true)
            {
                Project_Universe_XNA.Source.Main.ProjectUniverse.GetStorageManager.PromptForDevice();
            }
            if (failedStorageDevice == false && hasLoaded == false)
            {
                // Set before LoadGame so this block runs once. With no device at all, LoadGame
                // returns false without touching hasLoaded, so Update makes no further attempt in
                // that case.
                hasLoaded = true;
                LoadGame();
                // Award startup follows the load attempt whatever LoadGame returned.
                Zombies.Awards.g_Award.GET.Startup();
            }
        }

        /// <summary>
        /// Writes a fresh snapshot to ProjectDeltaSave.sav in the ProjectDelta container, replacing
        /// any earlier file. In trial mode it only shows a refusal message. With no device it
        /// clears enemies and bullets, shows no message and writes nothing.
        /// </summary>
        public void SaveGame()
        {
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == false)
            {
                // Enemies and bullets are cleared before the device check, so they are gone even
                // when nothing is saved afterwards.
                Project_Universe_XNA.Enemies.g_EnemyManager.GET.KillEnemys();
                Project_Universe_XNA.Weapons.g_BulletManager.GET.KillAllBullets();
                try
                {
                    if (StorageDeviceManager.GetDevice != null)
                    {
                        StorageDevice device = StorageDeviceManager.GetDevice;

                        str_PlayerSaveData data;
                        data = new str_PlayerSaveData();
                        // The snapshot is taken into a local struct, so SavePlayerState's field
                        // writes land on the value that is serialized.
                        data.SavePlayerState();

                        using StorageContainer container = device.OpenContainer("ProjectDelta");

                        string filename = Path.Combine(container.Path, "ProjectDeltaSave.sav");

                        // The old file is removed first. FileMode.Create on the next line would
                        // also truncate an existing file.
                        if (File.Exists(filename) == true)
                            File.Delete(filename);

                        using FileStream stream = File.Open(filename, FileMode.Create);
                        XmlSerializer serializer = new XmlSerializer(typeof(str_PlayerSaveData));
                        serializer.Serialize(stream, data);
                        stream.Close();
                        container.Dispose();

                        // The success message appears only once the TutLockOnShip flag is set.
                        if (Project_Universe_XNA.Players.Player.GET.TutLockOnShip == true)
                            Project_Universe_XNA.Source.Textors.g_Textor.GET.AddAndMoveAllDown("Saved Game");
                    }
                }
                catch (Exception)
                {
                    // Any exception from opening the container, deleting, creating or serializing
                    // ends up here.
                    Project_Universe_XNA.Source.Textors.g_Textor.GET.AddAndMoveAllDown("Error Saving file, Couldn't Find Device");
                }

            }
            else
            {
                Project_Universe_XNA.Source.Textors.g_Textor.GET.AddAndMoveAllDown("Cannot save game in Trial Mode");
            }
        }

        /// <summary>
        /// Returns false when there is no device, when the device is disconnected, or when an
        /// exception is thrown; returns true when no save file exists or after a file is read.
        /// Example: on a first run with a connected device and no file, awards load, the window
        /// changes once, and true comes back with no player state applied.
        /// </summary>
        public Boolean LoadGame()
        {
            if (StorageDeviceManager.GetDevice != null)
            {
                try
                {
                    StorageDevice device = StorageDeviceManager.GetDevice;

                    // A disconnected device sets the failure flag and clears hasLoaded, so Update
                    // keeps prompting and then retries.
                    if (device.IsConnected == false)
                    {
                        failedStorageDevice = true;
                        hasLoaded = false;
                        Project_Universe_XNA.Source.Main.ProjectUniverse.GetStorageManager.PromptForDevice();
                        return false;
                    }

                    // Awards load before the save file is checked, so they load even when no save
                    // exists.
                    Zombies.Awards.g_Award.GET.LoadAwards();

                    using StorageContainer container = device.OpenContainer("ProjectDelta");

                    string filename = Path.Combine(container.Path, "ProjectDeltaSave.sav");

                    if (File.Exists(filename) == false)
                    {
                        // Only the first missing-file load of a run calls ChangeWindow, with
                        // GAMELOOP and BARMENU.
                        if (HasShownIntroMenu == false)
                        {
                            Project_Universe_XNA.Menu.g_WindowManager.GET.ChangeWindow(Project_Universe_XNA.Menu.e_WindowType.GAMELOOP,
                                                                    Project_Universe_XNA.Menu.e_WindowType.BARMENU);
                            HasShownIntroMenu = true;
                        }
                    }

                    if (File.Exists(filename) == false)
                    {
                        return true;
                    }

                    // Set here as well, so a call that does not come from Update also marks the
                    // game as loaded.
                    hasLoaded = true;
                    using FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);
                    XmlSerializer serializer = new XmlSerializer(typeof(str_PlayerSaveData));
                    str_PlayerSaveData data = (str_PlayerSaveData)serializer.Deserialize(stream);
                    // In trial mode the file is still read but its values are never applied. The
                    // message appears only while HasGameJustStarted is true.
                    if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode == false)
                    {
                        data.LoadPlayerState();
                    }
                    else
                    {
                        if (Project_Universe_XNA.SolarSystems.g_GalaxyManager.GET.HasGameJustStarted == true)
                            Project_Universe_XNA.Source.Textors.g_Textor.GET.AddAndMoveAllDown("Cannot load game in Trial mode");
                    }

                    stream.Close();
                    container.Dispose();

                    // Runs after every successful read, trial mode included: it clears enemies and
                    // bullets, then warps in new ones.
                    Project_Universe_XNA.Enemies.g_EnemyManager.GET.KillEnemys(); Project_Universe_XNA.Weapons.g_BulletManager.GET.KillAllBullets();
                    Int32 enemiesToWarpIn;
                    // Random.Next excludes its upper bound, so the count is 1 to 5 and each
                    // faction value is 1 to 4. Example: a count of 3 gives three SpawnWarpInEnemy
                    // calls.
                    for (enemiesToWarpIn = Library.Helper.g_Math.GET.GameRandom.Next(1, 6); enemiesToWarpIn > 0; enemiesToWarpIn--)
                        Project_Universe_XNA.Enemies.g_EnemyManager.GET.SpawnWarpInEnemy((Library.Galaxy_Stuff.e_ShipFaction)Library.Helper.g_Math.GET.GameRandom.Next(1, 5));
                    Project_Universe_XNA.Players.Player.GET.PlayerActions.Add(new Project_Universe_XNA.Players.PlayerAction(DateTime.Now, "Loaded Game"));
                    return true;
                }
                catch (Exception)
                {

                    Project_Universe_XNA.Source.Textors.g_Textor.GET.AddAndMoveAllDown("Error Saving file, Couldn't Find Device");
                }

            }
            return false;
        }

        /// <summary>
        /// Resets the player to starting values: 20000 credits, alive, an emptied hold, a PLAYER
        /// Kestrel at the origin, every upgrade at zero, and a minimap scale derived from the
        /// ship's scale. Tutorial flags and award data are left as they are.
        /// </summary>
        public void NewGame()
        {
            Project_Universe_XNA.Enemies.g_EnemyManager.GET.KillEnemys();Project_Universe_XNA.Weapons.g_BulletManager.GET.KillAllBullets();
            Int32 enemiesToWarpIn;
            for (enemiesToWarpIn = Library.Helper.g_Math.GET.GameRandom.Next(1, 6); enemiesToWarpIn > 0; enemiesToWarpIn--)
                Project_Universe_XNA.Enemies.g_EnemyManager.GET.SpawnWarpInEnemy((Library.Galaxy_Stuff.e_ShipFaction)Library.Helper.g_Math.GET.GameRandom.Next(1, 5));
            Project_Universe_XNA.Players.Player.GET.Credits = 20000;
            Project_Universe_XNA.Players.Player.GET.ISTHEPLAYERDEAD = false;
            Int32 X;
            // Ten slots, the same count that SavePlayerState saves.
            for (X = 0; X < 10; X++)
                Project_Universe_XNA.Players.Player.GET.CargoHold[X].Kill();
            Project_Universe_XNA.Players.Player.GET.MyShip.ChangeMe(Library.Galaxy_Stuff.e_ShipFaction.PLAYER, Library.Galaxy_Stuff.e_ShipType.Kestrel);
            // Sets the position on Data, whereas LoadPlayerState sets it on Body.
            Project_Universe_XNA.Players.Player.GET.MyShip.Data.Position = Vector2.Zero;
            // This 10.0 is in place while ResetInterface runs and is replaced below.
            Project_Universe_XNA.Cameras.g_Camera.GET.MiniMapScale = 10.0f;

            if (Project_Universe_XNA.UI.g_Hud.GET != null)
                Project_Universe_XNA.UI.g_Hud.GET.ResetInterface();
            float miniMapScaleOffset = Project_Universe_XNA.Players.Player.GET.MyShip.Data.Scale;
            // The offset works out to 3 - 6 × scale, so MiniMapScale ends up as 10.5 - 6 × scale.
            // Example: scale 0.5 gives an offset of 0 and a result of 7.5, and scale 1.0 gives an
            // offset of -3 and a result of 4.5.
            miniMapScaleOffset -= miniMapScaleOffset * 2f; miniMapScaleOffset += 0.5f;
            miniMapScaleOffset *= 6.0f;
            Project_Universe_XNA.Cameras.g_Camera.GET.MiniMapScale = 7.5f + miniMapScaleOffset;
            Project_Universe_XNA.Players.Player.GET.MyShip.Data.IsPlayer = true; Project_Universe_XNA.Players.Player.GET.MyShip.PlayerOwned = true;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeAccelerationBoost = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeAfterBurner = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourHi = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourLow = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeArmourMed = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgradeHigh = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgradeMed = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeComputerUpgrades = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeFuelLarge = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeFuelSmall = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeReactor = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSensorBoostHigh = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSensorBoostLow = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSheildBattery = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeSheildCharger = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeTuneUp = 0;
            Project_Universe_XNA.Players.Player.GET.MyShip.UpgradeTurnRateBoost = 0;

            // Logged after the reset is complete; LoadGame logs its own entry.
            Project_Universe_XNA.Players.Player.GET.PlayerActions.Add(new Project_Universe_XNA.Players.PlayerAction(DateTime.Now, "Started a new game"));
        }
        #endregion
    }//    End class   <<--
}
