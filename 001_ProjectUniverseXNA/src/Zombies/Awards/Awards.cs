/*
 * Tracks ten awards and saves them, with a few settings, to Save.dat. StartupPics must run first:
 * it creates the AwardsToGet array and sets the pictures, and Startup then fills in names,
 * descriptions and difficulty; calling StartupPics later wipes that text. Each Update checks the
 * player's counters and ship and calls ActivateAward. ActivateAward unlocks an award once, either
 * in a separate trial-mode array or in AwardsToGet, with a text cue and a save. LoadAwards and
 * SaveAwards share one line-per-value file layout that DecryptFile parses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Project_Universe;
using Project_Universe.Source.Save_and_load_system;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.UI;
using System.IO;
using System;
using Library.Constants;
using Library.Galaxy_Stuff;
using System.Diagnostics;

namespace Zombies.Awards
{

    /// <summary>
    /// One award's display data and whether the player has it. Being a struct, it must be edited
    /// through its array slot and not through a copy.
    /// </summary>
    struct Award
    {
        public String Name;
        public string[] DiscriptionParts;
        public String Discription;
        public int Difficultly;

        public bool HasGot;
        public Texture2D MyPic;

        public void Setup(String name, string discription, int difficultly)
        {
            Name = name;
            Discription = discription;
            Difficultly = difficultly;
            HasGot = false;
            // One slot for every 20 characters of description, rounded up; a 45-character
            // description gives 45 / 20 + 1 = 3 slots.
            DiscriptionParts = new string[discription.Length / 20 + 1];
            for (int i = 0; i < discription.Length; i++)
            {
                
            }
        }

        /// <summary>
        /// Stores both parts and also their concatenation in Discription.
        /// </summary>
        public void Setup(String name, string discriptionPart1, string discriptionPart2, int difficultly)
        {
            Name = name;
            Discription = discriptionPart1 + discriptionPart2;
            Difficultly = difficultly;
            HasGot = false;
            DiscriptionParts = new string[2];
            DiscriptionParts[0] = discriptionPart1;
            DiscriptionParts[1] = discriptionPart2;
        }
    }

    class g_Award
    {
        /// <summary>
        /// The constructor sets this, so the most recently built g_Award is the one the rest of the
        /// game reaches.
        /// </summary>
        public static g_Award GET;      

        #region Variables

        public Award[] AwardsToGet;

        /// <summary>
        /// Unlock flags used only in trial mode; they are never saved.
        /// </summary>
        public bool[] TrialAwardsUnlocked;

        /// <summary>
        /// Set only by trial-mode unlocks, so it can be shown as the latest award.
        /// </summary>
        public AwardName MostRecentAward;
        public bool ViewRecentAcheivment;

        public bool HasStartedUp = false;
        /// <summary>
        /// Both the save loop and the array sizes use this value; it must stay 10 to match the
        /// fixed indices in Startup and DecryptFile.
        /// </summary>
        public int AwardCount = 10;
        #endregion

        #region Constructor

        public g_Award()
        {
            GET = this;
        }

        #endregion

        #region Startup

        public void Startup()
        {
            HasStartedUp = true;
            AwardCount = 10;
            TrialAwardsUnlocked = new bool[AwardCount];
            // Calling Setup through the array element changes the stored struct in place.
            AwardsToGet[0].Setup("Space Cash", "Harvest 999 tons of asteroid", "", 6);            
            AwardsToGet[1].Setup("The Transporter", "Sell 999 tons of cargo", "", 7);       
            AwardsToGet[2].Setup("Gunslinger", "Equip a ship with 4 weapons", "", 7);           
            AwardsToGet[3].Setup("Do a Barrel Roll", "Buy a new ship", "", 10);             
            AwardsToGet[4].Setup("Pimp my Ride", "Put 4 upgrades on a ship", "", 5);              
            AwardsToGet[5].Setup("King of the Seas", "Buy the Boat", "", 8);          
            AwardsToGet[6].Setup("Multi-Pass", "Travel to 10 planets", "", 6);          
            AwardsToGet[7].Setup("Yippee ki-ay", "Kill an enemy ship", "", 7);           
            AwardsToGet[8].Setup("Yaargh!", "Board/Pirate 10  enemy ships", "", 6);          
            AwardsToGet[9].Setup("Get us the Turbo", "Get 3 afterburners on a ship", "", 8);           
        }

        public void StartupPics()
        {



            AwardsToGet = new Award[AwardCount];
            AwardsToGet[0].MyPic = GameConstants.GET.TMassacreAchievment;
            AwardsToGet[1].MyPic = GameConstants.GET.TMasterOfTheGunAchievment;
            AwardsToGet[2].MyPic = GameConstants.GET.TShinyBaseIsShinyAchievment;
            AwardsToGet[3].MyPic = GameConstants.GET.TPerseverenceAchievment;
            AwardsToGet[4].MyPic = GameConstants.GET.TBabyLightMyFireAchievment;
            AwardsToGet[5].MyPic = GameConstants.GET.TRoundEmUpAchievment;
            AwardsToGet[6].MyPic = GameConstants.GET.TKnowThyEnemyAchievment;
            AwardsToGet[7].MyPic = GameConstants.GET.TSupremeDefenderAchievment;
            AwardsToGet[8].MyPic = GameConstants.GET.TMineYourStepAchievment;
            AwardsToGet[9].MyPic = GameConstants.GET.TWinningWithStyleAchievment;
        }

        #endregion

        #region Logic

        /// <summary>
        /// In trial mode an award is marked only in TrialAwardsUnlocked and recorded as the most
        /// recent one, with no cue and no save. Otherwise it sets HasGot, cues the award text and
        /// saves. The flag check means an award that Update meets every frame fires only once.
        /// </summary>
        public void ActivateAward(AwardName AwardToUnlock)
        {
            if(Guide.IsTrialMode)
            {
                if(!TrialAwardsUnlocked[(int)AwardToUnlock])
                {
                    TrialAwardsUnlocked[(int) AwardToUnlock] = true;
                    ViewRecentAcheivment = true;
                    MostRecentAward = AwardToUnlock;
                }
            }
            else
            {
                if (!AwardsToGet[(int)AwardToUnlock].HasGot)
                {
                    AwardsToGet[(int)AwardToUnlock].HasGot = true;
                    g_Textor.GET.CueAwardText(AwardsToGet[(int) AwardToUnlock].Name + " Award Unlocked", AwardsToGet[(int)AwardToUnlock].MyPic);
                    g_Award.GET.SaveAwards();
                }
            }
            
        }

        public void LoadAwards()
        {
            try
            {
                // Holds up to 18 lines. Slots that are not read stay null, and Convert.ToInt32
                // turns null into 0.
                String[] DataRetrived = new String[18];
                int Index = 0;

                String containerName = "ProjectDelta";

                GamePadState controller = GamePad.GetState(PlayerIndex.One);

                using (StorageContainer container = StorageDeviceManager.GetDevice.OpenContainer(containerName))
                {
                    // Add the filename to the path.
                    string filename = Path.Combine(container.Path, "Save.dat");

                    // Make sure the file exists.
                    if (File.Exists(filename))
                    {
                        using (StreamReader sr = new StreamReader(filename))
                        {
                            while (!sr.EndOfStream)
                            {
                                string line = sr.ReadLine();

                                // The blank line that SaveAwards writes last ends the read.
                                if (line == "")
                                    break;

                                DataRetrived[Index] = line;
                                Index++;
                            }
                        }
                    }
                }

                // A missing or empty file leaves the current flags and settings as they are.
                if(Index > 0)
                    DecryptFile(DataRetrived);
                Trace.WriteLine("Loaded Correctly");
            }
            catch (Exception e)
            {
                // Any failure, including a malformed number or more than 18 lines, is only traced,
                // so the game continues with whatever values it already held.
                Trace.WriteLine("Cannot Load Random Error");
            }
        }

        public void DecryptFile(String[] DataRetrived)
        {
            int[] Data = new int[DataRetrived.Length];

            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = Convert.ToInt32(DataRetrived[i], 10);
            }

            for (int i = 0; i < 10; i++)
            {
                // Only "1" counts as earned; any other number clears the award.
                if (Data[i] == 1)
                {
                    AwardsToGet[i].HasGot = true;
                }
                else
                {
                    AwardsToGet[i].HasGot = false;
                }
            }

            GameConstants.GET.HasgameBeenPlayedBefore = Data[10] == 1;
            GameConstants.GET.EffectVolumeInternal = Data[11];
            GameConstants.GET.MusicVolumeInternal = Data[12];
            g_Hud.GET.HudOffset.X = Data[13];
            g_Hud.GET.HudOffset.Y = Data[14];
        }

        /// <summary>
        /// Writes 16 lines in the layout DecryptFile expects: the ten award flags, the
        /// played-before flag, both volumes, the HUD offset X and Y truncated to int, then a blank
        /// line.
        /// </summary>
        public void SaveAwards()
        {
            try
            {
                //0                        Awards
                // 1
                // 2
                // 3
                // 4
                // 5
                // 6
                // 7
                // 8
                // 9
                // 10                       HasPlayedBefore

                String containerName = "ProjectDelta";
                GamePadState controller = GamePad.GetState(PlayerIndex.One);

                using (StorageContainer container = StorageDeviceManager.GetDevice.OpenContainer(containerName))
                {
                    // Add the filename to the path.
                    string filename = Path.Combine(container.Path, "Save.dat");


                    // The file is rewritten from scratch on each save.
                    using (StreamWriter sw = new StreamWriter(filename))
                    {
                        for (int i = 0; i < AwardCount; i++)
                        {
                            sw.WriteLine(AwardsToGet[i].HasGot == true ? "1" : "0");
                        }
                        sw.WriteLine(GameConstants.GET.HasgameBeenPlayedBefore == true ? "1" : "0");
                        sw.WriteLine(GameConstants.GET.EffectVolumeInternal);
                        sw.WriteLine(GameConstants.GET.MusicVolumeInternal);
                        sw.WriteLine((int)g_Hud.GET.HudOffset.X);
                        sw.WriteLine((int)g_Hud.GET.HudOffset.Y);
                        // This blank line is what makes LoadAwards stop reading.
                        sw.WriteLine();
                    }
                }
                Trace.WriteLine("Saved Correctly");
                
            }
            catch (Exception e)
            {
                Trace.WriteLine("Cannot Save Random Error");
            }
        }

        #endregion

        #region Update
        /// <summary>
        /// Called each frame. Every check tests a current threshold and calls ActivateAward, which
        /// ignores awards already earned, so the conditions can stay true frame after frame.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            #region Achievments

            #region YAARGH 10 Ships Boarded


            if(Player.GET.AwardData.ShipsBoarded >= 10)
            {
                ActivateAward(AwardName.Yaargh);
            }
            #endregion

            #region The Transporter 999 tons of cargo has been sold

            if (Player.GET.AwardData.TonnesOfCargoSold >= 999)
            {
                ActivateAward(AwardName.TheTransporter);
            }
            #endregion

            #region Space Cash 999 tons of rock has been harvested

            if (Player.GET.AwardData.TonnesOfRoids >= 999)
            {
                ActivateAward(AwardName.SpaceCash);
            }
            #endregion

            #region Multi-Pass 10 Planets visited

            if (Player.GET.AwardData.Planets >= 10)
            {
                ActivateAward(AwardName.MultiPass);
            }
            #endregion

            #region Gunslinger 4 guns slots

            // Counts used gun slots on the left and right mounts together; two on each side reach
            // 4.
            if (Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Left) + Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Right) >= 4)
            {
                ActivateAward(AwardName.Gunslinger);
            }
            #endregion

            #region Do a barrel role not the starter ship

            // True only when the ship type is not Kestrel and the faction is not PLAYER.
            if (Player.GET.MyShip.Data.ShipType != e_ShipType.Kestrel && Player.GET.MyShip.Data.ShipFaction != e_ShipFaction.PLAYER)
            {
                ActivateAward(AwardName.DoaBarrelRoll);
            }

            #endregion

            #region Pimp my ride 4 upgrades on a ship

            // Adds up every upgrade counter, so any mix reaching 4 counts; two afterburners plus
            // two reactors give 4.
            if (Player.GET.MyShip.UpgradeAccelerationBoost + Player.GET.MyShip.UpgradeAfterBurner + Player.GET.MyShip.UpgradeArmourHi
                + Player.GET.MyShip.UpgradeArmourLow + Player.GET.MyShip.UpgradeArmourMed
                + Player.GET.MyShip.UpgradeComputerUpgradeHigh + Player.GET.MyShip.UpgradeComputerUpgradeMed
                + Player.GET.MyShip.UpgradeComputerUpgrades + Player.GET.MyShip.UpgradeFuelLarge + Player.GET.MyShip.UpgradeFuelSmall
                + Player.GET.MyShip.UpgradeReactor + Player.GET.MyShip.UpgradeSensorBoostHigh + Player.GET.MyShip.UpgradeSensorBoostLow
                + Player.GET.MyShip.UpgradeSheildBattery + Player.GET.MyShip.UpgradeSheildCharger + Player.GET.MyShip.UpgradeTuneUp
                + Player.GET.MyShip.UpgradeTurnRateBoost >= 4)
            {
                ActivateAward(AwardName.PimpmyRide);
            }
            #endregion

            #region King of the Seas

            if (Player.GET.MyShip.Data.ShipType == e_ShipType.CRUISER && Player.GET.MyShip.Data.ShipFaction == e_ShipFaction.PIRATE)
            {
                ActivateAward(AwardName.KingoftheSeas);
            }
            #endregion

            #region Turbo

            // Afterburners also count towards Pimp my Ride, so three of them together with one
            // other upgrade unlock both awards.
            if (Player.GET.MyShip.UpgradeAfterBurner >= 3)
            {
                ActivateAward(AwardName.GetustheTurbo);
            }
            #endregion

            #endregion
        }
        #endregion
    
        #region Render
        public void Render(GameTime gameTime)
        {
        }
        #endregion

    }
}
