/*
 * Holds the single player's game state and applies the shop economy rules; the state covers
 * credits, ship, ten-slot cargo hold, tutorial flags and an action log, all reached through the
 * static GET instance. Startup must run before Update or any shop method, because CargoHold and
 * MyShip are created only there. Each frame, Update drives tutorial hints, world wrapping, damage,
 * death and aiming, then passes stick input to MyShip. The buy and sell methods read the current
 * planet through g_WindowManager, using its CurrentPlanetData and the MarketIndex, UpgradeIndex or
 * ShipItemIndex set by the menus. They move credits and cargo mass together, report through
 * OpenErrorWindowInMenu and log to PlayerActions. UsedCargoSpace counts stock tonnes and weapon
 * and upgrade mass alike.
 */
using Project_Universe.Source;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.SpaceCraft;
using Project_Universe_XNA.UI;
using FarseerGames.FarseerPhysics.Collisions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Library.Sales;
using Library;
using Library.Ships;
using Library.Helper;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Source;
using Microsoft.Xna.Framework.Input;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Cameras;
using Library.SalesDataLibrary;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.GameManager;
using System.Collections.Generic;
using Project_Universe_XNA.Weapons;
using Microsoft.Xna.Framework.Graphics;
using System;
namespace Project_Universe_XNA.Players
{
    /// <summary>
    /// The private constructor and the static readonly instance make GET the only way to reach a
    /// Player. The constructor only clears the death flag; everything else waits for Startup.
    /// </summary>
    class Player
    {
        // ***** Variables ***** //
        public float TutLoadTimer;
        /// <summary>
        /// Each Tut flag records that one tutorial hint has been shown or one tutorial step is
        /// done. Update and the purchase methods test these flags, so each hint is cued only once.
        /// </summary>
        public bool TutLand;
        public bool TutWeapon;
        public bool TutUpgrade;
        public bool TutGoHarvest;
        public bool TutGoHarvestSell;
        public bool TutHowToMarketSell;
        public bool TutSellThis;
        public bool TutHowToMarketBuy;
        public bool TutShip;
        public bool TutStockBuy;
        public bool TutStockSell;
        public bool TutPirate;
        public bool TutLockOnShip;
        public bool TutFindPlanet;
        public bool TutLockOnPlanet;
        public bool TutTestGun;
        public bool TutFuel;
        public bool TutTradeShipWeapon;
        public bool TutDoStuff;
        public bool TutStats;
       

        /// <summary>
        /// Running totals kept for awards. SellStock adds the tonnes sold, and
        /// AddStockFromAsteroids adds the tonnes harvested.
        /// </summary>
        public Project_Universe.Source.str_PlayerAwardData AwardData;
        public e_QuickModState QuickModState;
        /// <summary>
        /// Set when the hull drops below zero in Update. While it is true, Update asks every frame
        /// for the servo menu and stops updating the ship.
        /// </summary>
        public  bool ISTHEPLAYERDEAD;
        /// <summary>
        /// Decays toward zero in Update during GAME state, by the frame's elapsed seconds. Startup
        /// adds 0.5 to it.
        /// </summary>
        public float PlanetLandingHeat;
        public string CurrentSystemName;
        public int CurrentSystemIndex;
        /// <summary>
        /// Whole-number credits. Every shop method adds to or subtracts from this field directly.
        /// </summary>
        public int Credits;
        public Ship MyShip;        
        public e_ShipFaction Alliance;
        /// <summary>
        /// Ten slots created in Startup. Each slot holds one stock type and its tonnage, and a slot
        /// whose StockType is NONE is free for the buy and harvest methods to claim.
        /// </summary>
        public str_CargoPile[] CargoHold; 
        public static Player GET { get { return instance; } }
        /// <summary>
        /// Seconds since a fitted gun was last cued. Update adds the frame time, and resets it to
        /// zero when the turret or right weapon is cued with a weapon in that location.
        /// </summary>
        float TimeSinceWeaponFireing;

        /// <summary>
        /// The single instance is built when the class is first used, so the Player constructor
        /// runs before Startup.
        /// </summary>
        private static readonly Player instance = new Player();
        
        /// <summary>
        /// Computes 100 - 100 / 2^n, where n is the number of high sensor boosts, and truncates it
        /// to an integer. n = 0 gives 0, n = 1 gives 50, n = 2 gives 75, and n = 3 gives 87 (87.5
        /// truncated).
        /// </summary>
        public float GetDistortionFromUpgrade()
        {
            return (int)(100 - 100 / System.Math.Pow(2, MyShip.UpgradeSensorBoostHigh));
        }
        public float Get_credits { get { return Credits; } }
        /// <summary>
        /// The plain difference between capacity and used space, not clamped at zero. Callers
        /// either test it for more than zero or compare it with an item's mass.
        /// </summary>
        public int Get_FreeSpace() { return MyShip.Data.CargoSpace - MyShip.Data.UsedCargoSpace; }
        /// <summary>
        /// Log of the player's actions with timestamps. Update drops the oldest entry whenever the
        /// list holds more than 25.
        /// </summary>
        public List<PlayerAction> PlayerActions = new List<PlayerAction>();

        private Vector3 position;
        private Vector3 forward;
        private Vector3 up;
        private Vector3 velocity;
        /// <summary>
        /// Set together with ISTHEPLAYERDEAD at the moment of death.
        /// </summary>
        private bool hasJustDied;
        public Vector3 Position { get { return position; } set { position = value; } }
        public Vector3 Forward { get { return forward; } set { forward = value; } }
        public Vector3 Up { get { return up; } set { up = value; } }
        public Vector3 Velocity { get { return velocity; } protected set { velocity = value; } }
        private TimeSpan timeDelay = TimeSpan.Zero;



        // ***** Constructors ***** //
        Player()
        {
            ISTHEPLAYERDEAD = false;
        }
        // ***** Methods ***** //
        public void Startup()
        {
            // -99 marks the tutorial timer as not yet started. Update replaces it with the clock
            // reading on its first pass while TutLand is false.
            TutLoadTimer = -99;
            // A new array of ten default slots. Kill is then called on each one before any buy,
            // harvest or sell touches them.
            this.CargoHold = new str_CargoPile[10];
            this.QuickModState = e_QuickModState.Nuetral;
            for (int i = 0; i < 10; i++)
            {
                this.CargoHold[i].Kill();
            }
            // Starting credits are 20000, and the amount is announced in the text feed.
            Credits = 20000;
            g_Textor.GET.AddAndMoveAllDown("Credits :" + Credits.ToString());
            Alliance = e_ShipFaction.UNSET;
            Position = new Vector3(0, 0, 0);
            // A new ship is placed at the origin with default ship data. MyShip has to exist
            // before Update, Get_FreeSpace or any shop method runs, since each of them uses it.
            MyShip = new Ship(Microsoft.Xna.Framework.Vector2.Zero, 0, default(str_ShipData), true);
          

            // Uses += rather than =, so this adds to whatever heat is already stored.
            PlanetLandingHeat += 0.5f;
            g_SaveState.GET.NewGame();
        }
        public void Update(GameTime in_GameTime)
        {
            // Keeps the log short by removing one oldest entry per frame while the count is above
            // 25. Entries added during a frame can push it briefly past that limit.
            if (PlayerActions.Count > 25)
            {
                PlayerActions.RemoveAt(0);
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.Space))
            {
                g_Textor.GET.CueTutorialText("Use the Left Bumper to Lock-on to ships", "Any missiles you fire will chase them!");
            }
            // Update Ship
            MyShip.Data.CurrentAccuracy = AccuracyMod(1);
            // Once credits exceed 30000, the shipyard hint is cued a single time.
            if (!TutShip)
            {
                if (Credits > 30000)
                {
                    g_Textor.GET.CueTutorialText("Buy a ship at the Shipyard on Terra", "This ship will be used for a discount.");
                    TutShip = true;
                }
            }
            // The first time the ship attacks, the hint about disabling ships and taking their
            // cash is shown.
            if (MyShip.AmIAttacking == true && TutPirate == false)
            {
                TutPirate = true;
                g_Textor.GET.CueTutorialText("Lower a ship's health to disable it.", "Fly over, press (A) to take it's cash");
            }
            // Running dry shows the refuelling hint once. The hint is cued when fuel is zero or
            // below.
            if (MyShip.Data.CurrentFuel <= 0 && TutFuel == false)
            {
                TutFuel = true;
               
                    g_Textor.GET.CueTutorialText("With no fuel your ship will move slowly.", "Go to a planet and refill at the servo.");
               
            }

            // TotalGameTime.Seconds is the seconds component, 0 to 59, not the total elapsed
            // seconds. At 2 minutes 5 seconds of game time the timer becomes 5.
            if (TutLand == false)
            {
                if (TutLoadTimer == -99)
                {
                    TutLoadTimer = in_GameTime.TotalGameTime.Seconds;
                }
            }
            // Crossing plus or minus 32000 on an axis negates that coordinate, so the ship
            // reappears at the opposite edge: X 32001 becomes -32001. X and Y are checked
            // separately, and both can flip in the same frame.
            if (MyShip.Body.position.X > 32000)
            {
                MyShip.Body.position.X *= -1;
            }
            else if (MyShip.Body.position.X < -32000)
            {
                MyShip.Body.position.X *= -1;
            }
            if (MyShip.Body.position.Y > 32000)
            {
                MyShip.Body.position.Y *= -1;
            }
            else if (MyShip.Body.position.Y < -32000)
            {
                MyShip.Body.position.Y *= -1;
            }
            // The closing hint fires only when all eight earlier tutorial flags are set and
            // TutDoStuff is still false. It is cued once g_Math's comparative distance from the
            // origin to the ship exceeds 1.0e7.
            if (TutWeapon == true)
            {
                if (TutUpgrade == true)
                {
                    if (TutFindPlanet == true)
                    {
                        if (TutGoHarvest == true)
                        {
                            if (TutPirate == true)
                            {
                                if (TutShip == true)
                                {
                                    if (TutStockBuy == true)
                                    {
                                        if (TutTestGun == true)
                                        {
                                            if (TutDoStuff == false)
                                            {
                                                float dist = g_Math.GET.GetComparitiveDistance(Vector2.Zero, MyShip.Body.Position);
                                                if (dist > 1.0e7)
                                                {
                                                    TutDoStuff = true;
                                                    g_Textor.GET.CueTutorialText("Pillage ships, trade goods, upgrade", " your ship and explore the Terran system!");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // While the player is dead, the window manager is asked every frame to change from the
            // game loop to the servo menu. The lock-on hint below is then skipped.
            if (Player.GET.ISTHEPLAYERDEAD)
            {

                g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.SERVOMENU);
            }
            else if (TutLockOnShip == false)
            {
                // The lock-on hint appears during play, after the stock-selling tutorial is done,
                // and only once.
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
                {
                    if (TutStockSell == true)
                    {
                        g_Textor.GET.CueTutorialText("Use the Left Bumper to Lock-on to ships.", "Missiles you fire will chase them!");
                        TutLockOnShip = true;
                    }
                }
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.W))
            {
                ValueWeapons(true);
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.U))
            {
                ValueUpgrades(true);
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.V))
            {
                ValueShip(true);
            }
            // Holding B and P together adds 100000 credits on every frame both keys are down.
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.B))
            {
                if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.P))
                {
                    Credits += 100000;
                }
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.D1))
            {
                g_Textor.GET.AddAndMoveAllDown("Lead Programmer: Sam Rivers");
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.D2))
            {
                g_Textor.GET.AddAndMoveAllDown("Lead Programmer: Kim Lowe");
            }
            if (g_Controller.Get.currentKeyboardState.IsKeyDown(Keys.D3))
            {
                g_Textor.GET.AddAndMoveAllDown("Beta Testing: Pat Fields");
            }
            // The D-pad zoom works only with at least one low sensor boost fitted, and moves the
            // scale by 0.1 per frame held. The bound is tested before each step, so the scale can
            // end slightly past 13 or slightly below 7. The GAME state check below then raises
            // anything under 7 back to 7.
            if (MyShip.UpgradeSensorBoostLow > 0)
            {
                if (ButtonState.Pressed == g_Controller.Get.currentGamePadState.DPad.Up)
                {
                    if (g_Camera.GET.MiniMapScale < 13)
                    {
                        g_Camera.GET.MiniMapScale += 0.1f;
                    }
                }
                if (g_Controller.Get.currentGamePadState.DPad.Down == ButtonState.Pressed)
                {
                    if (g_Camera.GET.MiniMapScale > 7)
                    {
                        g_Camera.GET.MiniMapScale -= 0.1f;
                    }
                }
            }
            // Everything from here on runs only while the game is in GAME state, and not in menus.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                if (g_Camera.GET.MiniMapScale < 7)
                {
                    g_Camera.GET.MiniMapScale = 7;
                }
                // Pending shield damage is applied at 1.8 times its value. Hull is harmed only
                // when the shields end below zero. Example: shields 10, pending shield damage 10
                // and hull damage 5 leave shields at -8. Hull then loses 10 / 2 + 5 × 1.2 = 11.
                MyShip.Data.Shields -= MyShip.ShieldDamageToBeApplyed * 1.8f;
                if (MyShip.Data.Shields < 0)
                {
                    MyShip.Data.Hull -= MyShip.ShieldDamageToBeApplyed / 2;
                    MyShip.Data.Hull -= MyShip.HullDamageToBeApplyed * 1.2f;

                }
                // Pending damage is zeroed after it is applied, so each hit counts once.
                MyShip.ShieldDamageToBeApplyed = 0;
                MyShip.HullDamageToBeApplyed = 0;
                // A hull below zero kills the ship. With either flag still false, Kill runs, both
                // death flags are set, and the death is logged.
                if (MyShip.Data.Hull < 0)
                {
                    if (ISTHEPLAYERDEAD == false || hasJustDied == false)
                    {
                        MyShip.Kill(true);
                        ISTHEPLAYERDEAD = true;

                        hasJustDied = true;
                        PlayerActions.Add(new PlayerAction(DateTime.Now, "You died"));
                    }
                }
                // Heat drops by the frame's milliseconds divided by 1000, roughly its elapsed
                // seconds. A value that overshoots below zero is reset to 0 on the next frame:
                // 0.01 minus a 16 ms frame gives -0.006, which then becomes 0.
                if (PlanetLandingHeat > 0)
                {
                    PlanetLandingHeat -= in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
                else if (PlanetLandingHeat < 0)
                {
                    PlanetLandingHeat = 0;
                }
                Vector2 leftStick = g_Controller.Get.LeftStick;
                Vector2 rightStick = g_Controller.Get.RightStick;
                // A dead player cannot aim. The left stick reaches the ship only through
                // MyShip.Update, which is skipped while dead.
                if (ISTHEPLAYERDEAD == true)
                {
                    rightStick = Vector2.Zero;
                }
                if (!ISTHEPLAYERDEAD)
                {
                    MyShip.Update(in_GameTime, leftStick, QuickModState);
                }
                TimeSinceWeaponFireing += (float)in_GameTime.ElapsedGameTime.TotalSeconds;
                // This Aim the ship relative to the screen.
                if (rightStick != Vector2.Zero)
                {
                    rightStick *= -1f;
                    rightStick.Normalize();
                    float desiredAngle = (float)System.Math.Atan2(rightStick.X, rightStick.Y);
                    MyShip.Weapons.CueTurret(desiredAngle);
                    if (MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Turret) > 0)
                    {
                        TimeSinceWeaponFireing = 0;
                    }
                }
                // The right trigger cues the right-hand weapon while alive. The firing timer
                // resets whenever right-hand slots are in use, including while dead.
                if (g_Controller.Get.RightTigger > 0)
                {
                    if (!ISTHEPLAYERDEAD)
                    {
                        MyShip.Weapons.CueRightWeapon();
                    }
                    if (MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Right) > 0)
                    {
                        TimeSinceWeaponFireing = 0;
                    }
                }                
                // The ship's current linear velocity is copied into its data every frame.
                MyShip.Data.CurrentOffset = MyShip.Body.LinearVelocity;


            }                       
        }        
        public void PlaySound(GameTime in_GameTime, AudioManager in_AudioManager)
        {

        }
        /// <summary>
        /// The ship is drawn only in GAME state, and so are its shields below.
        /// </summary>
        public void Render()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                MyShip.Render();
            }

        }
        public void RenderShields()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                MyShip.RenderShields();
            }
        }
        private bool OnCollision(Geom geom1, Geom geom2, ContactList contactList)
        {
             return true;
        }

        // Game Logic.
       
        public float AccuracyMod(float in_Accuracy)
        {
            for (int i = 0; i < GetUpgradeQuantity(e_UpgradeType.COMPUTERUPGRADELOW); i++)
            {
                in_Accuracy *= 0.9f;
            }
            for (int i = 0; i < GetUpgradeQuantity(e_UpgradeType.COMPUTERUPGRADEMED); i++)
            {
                in_Accuracy *= 0.75f;
            }
            for (int i = 0; i < GetUpgradeQuantity(e_UpgradeType.COMPUTERUPGRADEHIGH); i++)
            {
                in_Accuracy *= 0.6f;
            }
            return in_Accuracy;
        }
        /// <summary>
        /// Fuel costs 30 credits per unit of missing fuel, truncated to an integer. With FuelMax
        /// 100 and 40 in the tank, the cost is 60 × 30 = 1800. With 2000 credits the tank fills and
        /// 200 remain. With 900 credits, 900 / 30 = 30 units are bought, fuel reaches 70 and
        /// credits drop to 0.
        /// </summary>
        public bool ReFuel()
        {
            float fuelToGive = MyShip.Data.FuelMax - MyShip.Data.CurrentFuel;
            int costToRefuel = (int)(fuelToGive * 30);
            // The test is strictly greater than, so credits exactly equal to the cost go to the
            // partial branch, which spends all of them.
            if (Credits > costToRefuel)
            {
                Credits -= costToRefuel;
                MyShip.Data.CurrentFuel = MyShip.Data.FuelMax;
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "Fully re-fueled for: $" + costToRefuel, "Servo");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Refueled your ship for $" + costToRefuel));
                return true;
            }
            // Zero or negative credits buy nothing; the servo message is shown and the method
            // returns false.
            if (Credits <= 0)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "This juice ain't free mate.", "Servo");
                return false;
            }
            else
            {

                // The partial top-up converts every remaining credit at 30 per unit of fuel.
                float fuelForCast = Credits / 30f;
                MyShip.Data.CurrentFuel += fuelForCast;
                costToRefuel = Credits;
                Credits = 0;
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "Topped up the tanks for: $" + costToRefuel, "Servo");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Topped up your ships fuel for $" + costToRefuel));
                return true;
            }
        }
        /// <summary>
        /// Hull repairs cost 20 credits per missing point. With HullMax 200 and Hull 150 the cost
        /// is 1000. With 1500 credits the hull is fully repaired and 500 remain. With 600 credits,
        /// 30 points are restored, so the hull reaches 180 and credits drop to 0.
        /// </summary>
        public bool Repair()
        {
            float hullToRepair = MyShip.Data.HullMax - MyShip.Data.Hull;
            int costToRepair = (int)(hullToRepair * 20);
            // Shields are refilled to maximum before credits are checked, so this happens even
            // when the repair is refused.
            MyShip.Data.Shields = MyShip.Data.ShieldMax;
            if (Credits > costToRepair)
            {
                Credits -= costToRepair;
                MyShip.Data.Hull = MyShip.Data.HullMax;
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "Fully repaired for: $" + costToRepair, "RepairShop");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Repaired your ship for $" + costToRepair));
                return true;
            }
            if (Credits <= 0)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "We will not repair for free.", "RepairShop");
                return false;
            }
            else
            {

                float HullForCast = Credits / 20f;
                MyShip.Data.Hull += HullForCast;
                costToRepair = Credits;
                Credits = 0;
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLANETLAND, "Partially repaired for: $" + costToRepair, "RepairShop");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Partially repaired your ship for $" + costToRepair));
                return true;
            }
        }
        /// <summary>
        /// Sells from the first cargo slot of the given type. The price per tonne comes from the
        /// planet's market item at g_WindowManager.MarketIndex, not from in_SellType, so the menu
        /// must have that index on the item being sold. GetMarketItem returns a pointer, which is
        /// why the method is unsafe.
        /// </summary>
        public unsafe bool SellStock(e_MarketItemType in_SellType, int in_Ammount)
        {

            for (int i = 0; i < CargoHold.Length; i++)
            {
                if (CargoHold[i].StockType == in_SellType)
                {
                    // The slot must hold at least the requested tonnes. Otherwise nothing changes
                    // and the method returns false.
                    if (CargoHold[i].Ammount >= in_Ammount)
                    {

                        CargoHold[i].Ammount -= in_Ammount;
                        MyShip.Data.UsedCargoSpace -= in_Ammount;
                        Player.GET.AwardData.TonnesOfCargoSold += in_Ammount;
                        GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Sold " + in_Ammount + " " + g_EnumTranslator.GetMarketItemName(in_SellType)));

                        // Income is price per tonne times tonnes sold, so 10 tonnes at 40 earn
                        // 400. Cargo space and the award total shrink or grow by the same tonnage.
                        int value = g_WindowManager.GET.CurrentPlanetData.MarketItems
                            .GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_PricePerTonne();
                        value *= in_Ammount;
                        Credits += value;
                        // A zero-tonne sale still returns true, but goes back from the sales
                        // window to the market without a message.
                        if (in_Ammount > 0)
                        {
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Sold " + g_EnumTranslator.GetMarketItemName(in_SellType), "Cheers!");
                        }
                        else
                        {
                            g_WindowManager.GET.ChangeWindow(e_WindowType.MARKETSALES, e_WindowType.MARKET);
                        }
                        return true;
                    }
                    else
                    {
                        g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Insufficiant stock for sale");
                        return false;
                    }
                }
            }
            // No slot holds this type. A positive amount gets an error; a zero amount just returns
            // to the market.
            if (in_Ammount > 0)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Stock TYPE not in cargo hold");
            }
            else
            {
                g_WindowManager.GET.ChangeWindow(e_WindowType.MARKETSALES, e_WindowType.MARKET);
            }
            return false;
        }
        /// <summary>
        /// Checks run in this order: an amount of at least 1, affordability at the price of the
        /// planet item at in_StockIndex, then free space. Buying 10 tonnes at 40 per tonne needs
        /// more than 399 credits and at least 10 tonnes free.
        /// </summary>
        public unsafe bool BuyStockLimited(e_MarketItemType in_Addtype, int in_Ammount, int in_StockIndex)
        {
            int left = 0;
            if (in_Ammount < 1)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Must buy more than " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype));
                return false;
            }
            if (in_Ammount * g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(in_StockIndex)->Get_PricePerTonne() > Credits)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Cannot afford " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype));
                return false;
            }
            else
            {
                // Space is tested twice: the hold must have some room, and the room left after the
                // purchase must not be negative.
                if (Get_FreeSpace() > 0)
                {
                    left = Get_FreeSpace() - in_Ammount;
                    if (left < 0)
                    {
                        g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Cannot fit " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype));
                        return false;
                    }
                    // Stock merges into an existing slot of the same type before a new slot is
                    // claimed, so each type occupies at most one slot filled this way.
                    for (int i = 0; i < CargoHold.Length; i++)
                    {
                        if (CargoHold[i].StockType == in_Addtype)
                        {
                            CargoHold[i].Ammount += in_Ammount;
                            MyShip.Data.UsedCargoSpace += in_Ammount;
                            Credits -= in_Ammount * g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(in_StockIndex)->Get_PricePerTonne();
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Purchased " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype), "Thankyou!");
                            GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Purchased " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype)));
                            return true;
                        }
                    }
                    // With no matching slot, the first slot whose type is NONE is claimed for the
                    // new stock.
                    for (int i = 0; i < CargoHold.Length; i++)
                    {
                        if (CargoHold[i].StockType == e_MarketItemType.NONE)
                        {
                            CargoHold[i].StockType = in_Addtype;
                            CargoHold[i].Ammount += in_Ammount;
                            MyShip.Data.UsedCargoSpace += in_Ammount;
                            Credits -= in_Ammount * g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(in_StockIndex)->Get_PricePerTonne();
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Purchased " + in_Ammount + " of " + g_EnumTranslator.GetMarketItemName(in_Addtype), "Thankyou!");
                            GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Purchased " + in_Ammount + " tonnes of " + g_EnumTranslator.GetMarketItemName(in_Addtype)));
                            return true;
                        }
                    }
                    // All ten slots hold other types, so the purchase is refused with nothing
                    // charged.
                    g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "Too many stock types aboard!");
                    return false;
                }
                else
                {
                    g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.MARKET, "No free space");
                    return false;
                }
            }
        }
        /// <summary>
        /// Empties the first slot of the given type and returns a message for the caller to show.
        /// No credits are paid, and the dumped tonnes are released from UsedCargoSpace.
        /// </summary>
        public string DumpStock(e_MarketItemType in_TypeToDump)
        {
            for (int i = 0; i < CargoHold.Length; i++)
            {
                if (CargoHold[i].StockType == in_TypeToDump)
                {
                    // A matching slot with zero tonnes is left as it is, with only a message
                    // returned.
                    if (CargoHold[i].Ammount == 0)
                    {
                        return "Nothing to dump but some floor sweepings.";
                    }
                    string ret = "Dumped " + CargoHold[i].Ammount + "tonnes of " + g_EnumTranslator.GetMarketItemName(in_TypeToDump);
                    MyShip.Data.UsedCargoSpace -= CargoHold[i].Ammount;
                    CargoHold[i].Kill();
                    return ret;
                }
            }
            return "There is nothing to dump";
        }
        /// <summary>
        /// Adds harvested stock clipped to the free space. With 5 tonnes free, a request for 8 adds
        /// 5. It returns false, with nothing changed, when the hold is full or no slot can take the
        /// type. No message or log entry is produced.
        /// </summary>
        public bool AddStockFromAsteroids(e_MarketItemType in_Addtype, int in_Ammount)
        {
            int left = 0;
            if (Get_FreeSpace() > 0)
            {
                left = Get_FreeSpace() - in_Ammount;
                if (left < 0)
                {
                    in_Ammount = Get_FreeSpace();
                }
                for (int i = 0; i < CargoHold.Length; i++)
                {
                    if (CargoHold[i].StockType == in_Addtype)
                    {
                        CargoHold[i].Ammount += in_Ammount;
                        MyShip.Data.UsedCargoSpace += in_Ammount;
                        Player.GET.AwardData.TonnesOfRoids += in_Ammount;
                        return true;
                    }
                }
                for (int i = 0; i < CargoHold.Length; i++)
                {
                    if (CargoHold[i].StockType == e_MarketItemType.NONE)
                    {
                        CargoHold[i].StockType = in_Addtype;
                        CargoHold[i].Ammount += in_Ammount;
                        MyShip.Data.UsedCargoSpace += in_Ammount;
                        Player.GET.AwardData.TonnesOfRoids += in_Ammount;
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Returns the tonnes in the first slot of the type, or 0 when no slot has it.
        /// </summary>
        public int CheckStock(e_MarketItemType in_TypeWanted)
        {
            for (int i = 0; i < CargoHold.Length; i++)
            {
                if (CargoHold[i].StockType == in_TypeWanted)
                {
                    return CargoHold[i].Ammount;
                }
            }
            return 0;
        }
        /// <summary>
        /// The sum of stock tonnes over all slots. Unlike UsedCargoSpace, it does not include
        /// weapon or upgrade mass.
        /// </summary>
        public int StockSpace()
        {
            int StockCount = 0;
            for (int i = 0; i < CargoHold.Length; i++)
            {
                StockCount += CargoHold[i].Ammount;
            }
            return StockCount;
        }
        /// <summary>
        /// Sells one installed upgrade at 60% of its base value, so a 1000 base pays 600. The
        /// upgrade is returned to the current planet's upgrade list, and its mass is freed.
        /// </summary>
        public unsafe bool SellUpgrade(e_UpgradeType in_TypeToSell)
        {
            bool truth = false;
            for (int i = 1; i < (int)e_UpgradeType.COUNT; i++)
            {
                // The player must hold at least one upgrade of this type. Otherwise the method
                // falls through to the "Cannot sell" message and returns false.
                if (GET.GetUpgradeQuantity(in_TypeToSell) > 0)
                {

                    // Scans the planet's 23 upgrade entries. If one already lists this type, its
                    // stock for sale goes up by one.
                    for (int j = 0; j < 23; j++)
                    {
                        if (g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(j)->Get_Type() ==
                            in_TypeToSell)
                        {
                            g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(j)->AmountToSell++;
                            Credits += (int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * 0.6f);
                            MyShip.Data.UsedCargoSpace -=
                                g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].Mass;
                            RemoveUpgrade(in_TypeToSell);
                            truth = true;
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESALES,
                                "Sold " + g_EnumTranslator.GetUpgradeName(in_TypeToSell) + "!",
                                "Thankyou!");
                            GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Sold " +
                                g_EnumTranslator.GetUpgradeName(in_TypeToSell) + " for $" + ((int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * 0.6f)).ToString()));
                            return true;
                        }
                    }


                    // Otherwise the method looks for an UNSET entry to write a new listing priced
                    // at base value, with one item for sale.
                    for (int j = 0; j < 23; j++)
                    {
                        if (g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(j)->Get_Type() ==
                            e_UpgradeType.UNSET)
                        {
                            str_UpgradeItem newData = new str_UpgradeItem();
                            newData.AmountGainedPerDay = 0;
                            newData.AmountToSell = 1;
                            newData.AveStock = 0;
                            newData.MyType = in_TypeToSell;
                            newData.PricePerTonne = g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue;
                            newData.PricePerTonneNorm = g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue;
                            *g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(j) = newData;
                            Credits += (int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * 0.6f);
                            MyShip.Data.UsedCargoSpace -=
                                g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].Mass;
                            RemoveUpgrade(in_TypeToSell);
                            truth = true;
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESALES, "Sold!",
                                "Thankyou!");
                            return true;
                        }
                        // While truth is still false, the sale completes without changing the
                        // planet's list: 60% of base value is paid, the mass is freed, and the
                        // upgrade is removed.
                        if (truth == false)
                        {
                            GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Sold " +
                                g_EnumTranslator.GetUpgradeName(in_TypeToSell) + " for $" + ((int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * 0.6f)).ToString()));
                            Credits += (int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * 0.6f);
                            MyShip.Data.UsedCargoSpace -=
                                g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].Mass;
                            RemoveUpgrade(in_TypeToSell);
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESALES, "Sold for $" +
                                ((int)(g_SalesDataLibrary.GET.UpgradesData[in_TypeToSell].BaseValue * .60f)).ToString(),
                                "Thanks!");
                            return true;
                        }
                    }
                }
            }
            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESALES, "Cannot sell what you dont have");
            return false;
        }
        /// <summary>
        /// The checked purchase. It refuses in trial mode for the listed upgrade types, then tests
        /// funds and free space. Only after that does it charge, reserve the mass, take one from
        /// the planet's stock at UpgradeIndex, and raise the ship's counter for the type.
        /// </summary>
        public unsafe bool PurchaseUpgrade(e_UpgradeType in_WantedType, int in_Cost)
        {
            if (Guide.IsTrialMode)
            {
                switch (in_WantedType)
                {
                    case e_UpgradeType.SENSORBOOSTLOW:
                    case e_UpgradeType.COMPUTERUPGRADELOW:
                    case e_UpgradeType.COMPUTERUPGRADEMED:
                    case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    case e_UpgradeType.FUELLARGE:
                    case e_UpgradeType.SHIELDBATTERY:
                    case e_UpgradeType.ARMORLOW:
                    case e_UpgradeType.ACCELERATIONBOOST:
                    case e_UpgradeType.TURNRATEBOOST:
                    case e_UpgradeType.REACTOR:
                        // Display buy option
                        if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                        {

                            // Signed in to Live with purchase rights opens the marketplace and the
                            // trial message. Signed in without these shows nothing, but the
                            // purchase is still refused.
                            if (Gamer.SignedInGamers[PlayerIndex.One].IsSignedInToLive &&
               Gamer.SignedInGamers[PlayerIndex.One].Privileges.AllowPurchaseContent)
                            {
                                // Display the regular Marketplace blade.
                                Guide.ShowMarketplace(PlayerIndex.One);
                                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Cannot buy this       in trial mode", "Trial Mode");
                            }
                        }
                        else
                        {
                            // With no one signed in, a sign-in prompt is shown, and the purchase
                            // is refused.
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Please sign in.", "Please Sign In");
                            Guide.ShowSignIn(1, false);
                        }


                        return false;
                }
            }

            // Buying an upgrade after the upgrade tutorial cues the weapon hint once.
            if (TutUpgrade == true && TutWeapon == false)
            {
                TutWeapon = true;
                g_Textor.GET.CueTutorialText("Buy a new weapon soon", "Terra has a good range of weapons.");
            }
            // The error messages name the planet item at UpgradeIndex, so the menu must have that
            // index on the upgrade being bought.
            if (Credits < in_Cost)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Insufficiant funds for " + g_EnumTranslator.GetUpgradeName(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->MyType));
                return false;
            }
            else if (Get_FreeSpace() < g_SalesDataLibrary.GET.UpgradesData[in_WantedType].Mass)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Insufficiant Space for " + g_EnumTranslator.GetUpgradeName(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->MyType));
                return false;
            }
            else
            {
                Credits -= in_Cost;
                MyShip.Data.UsedCargoSpace += g_SalesDataLibrary.GET.UpgradesData[in_WantedType].Mass;
                g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->AmountToSell--;
                // Each case calls the ship's matching Buy method, then increments the counter that
                // GetUpgradeQuantity and RemoveUpgrade read.
                switch (in_WantedType)
                {
                    case e_UpgradeType.COMPUTERUPGRADELOW:
                        MyShip.UpgradeComputerUpgradesBuy();
                        MyShip.UpgradeComputerUpgrades++;
                        break;
                    case e_UpgradeType.COMPUTERUPGRADEMED:
                        MyShip.UpgradeComputerUpgradeMedBuy();
                        MyShip.UpgradeComputerUpgradeMed++;
                        break;
                    case e_UpgradeType.COMPUTERUPGRADEHIGH:
                        MyShip.UpgradeComputerUpgradeHighBuy();
                        MyShip.UpgradeComputerUpgradeHigh++;
                        break;
                    case e_UpgradeType.FUELSMALL:
                        MyShip.UpgradeFuelSmallBuy();
                        MyShip.UpgradeFuelSmall++;
                        break;
                    case e_UpgradeType.FUELLARGE:
                        MyShip.UpgradeFuelLargeBuy();
                        MyShip.UpgradeFuelLarge++;
                        break;
                    case e_UpgradeType.SHIELDBATTERY:
                        MyShip.UpgradeSheildBatteryBuy();
                        MyShip.UpgradeSheildBattery++;
                        break;
                    case e_UpgradeType.SHIELDCHARGER:
                        MyShip.UpgradeSheildChargerBuy();
                        MyShip.UpgradeSheildCharger++;
                        break;
                    case e_UpgradeType.ARMORLOW:
                        MyShip.UpgradeArmourLowBuy();
                        MyShip.UpgradeArmourLow++;
                        break;
                    case e_UpgradeType.ARMORMED:
                        MyShip.UpgradeArmourMedBuy();
                        MyShip.UpgradeArmourMed++;
                        break;
                    case e_UpgradeType.ARMORHI:
                        MyShip.UpgradeArmourHiBuy();
                        MyShip.UpgradeArmourHi++;
                        break;
                    case e_UpgradeType.TUNEUP:
                        MyShip.UpgradeTuneUpBuy();
                        MyShip.UpgradeTuneUp++;
                        break;
                    case e_UpgradeType.AFTERBURNER:
                        MyShip.UpgradeAfterBurnerBuy();
                        MyShip.UpgradeAfterBurner++;
                        break;
                    case e_UpgradeType.ACCELERATIONBOOST:
                        MyShip.UpgradeAccelerationBoostBuy();
                        MyShip.UpgradeAccelerationBoost++;
                        break;
                    case e_UpgradeType.TURNRATEBOOST:
                        MyShip.UpgradeTurnRateBoostBuy();
                        MyShip.UpgradeTurnRateBoost++;
                        break;
                    case e_UpgradeType.REACTOR:
                        MyShip.UpgradeReactorBuy();
                        MyShip.UpgradeReactor++;
                        break;
                    case e_UpgradeType.SENSORBOOSTLOW:
                        MyShip.UpgradeSensorBoostLowBuy();
                        MyShip.UpgradeSensorBoostLow++;
                        break;
                    case e_UpgradeType.SENSORBOOSTHIGH:
                        MyShip.UpgradeSensorBoostHighBuy();
                        MyShip.UpgradeSensorBoostHigh++;
                        break;
                    // An unlisted type gives back the credits and the mass taken above, and the
                    // purchase fails.
                    default:
                        Credits += in_Cost;
                        MyShip.Data.UsedCargoSpace -= g_SalesDataLibrary.GET.UpgradesData[in_WantedType].Mass;
                        g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Cannot purchase This!");
                        return false;
                }
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Purchased " +
                    g_EnumTranslator.GetUpgradeName(in_WantedType), "Thankyou!");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Purchased " + g_EnumTranslator.GetUpgradeName(in_WantedType).ToString()));
                return true;
            }
        }
        /// <summary>
        /// Applies one purchase with only the trial-mode gate. There is no funds or space check and
        /// no message, so any limits must be tested by the caller. It still takes one from the
        /// planet's stock at UpgradeIndex and logs the purchase.
        /// </summary>
        public unsafe bool PurchaseUpgrade2(e_UpgradeType in_WantedType, int in_Cost)
        {
            if (Guide.IsTrialMode)
            {
                switch (in_WantedType)
                {
                    case e_UpgradeType.SENSORBOOSTLOW:
                    case e_UpgradeType.COMPUTERUPGRADELOW:
                    case e_UpgradeType.COMPUTERUPGRADEMED:
                    case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    case e_UpgradeType.FUELLARGE:
                    case e_UpgradeType.SHIELDBATTERY:
                    case e_UpgradeType.ARMORLOW:
                    case e_UpgradeType.ACCELERATIONBOOST:
                    case e_UpgradeType.TURNRATEBOOST:
                    case e_UpgradeType.REACTOR:
                        // Display buy option
                        if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                        {

                            if (Gamer.SignedInGamers[PlayerIndex.One].IsSignedInToLive &&
               Gamer.SignedInGamers[PlayerIndex.One].Privileges.AllowPurchaseContent)
                            {
                                // Display the regular Marketplace blade.
                                Guide.ShowMarketplace(PlayerIndex.One);
                                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.UPGRADESHOP, "Cannot buy this       in trial mode", "Trial Mode");
                            }
                        }
                        else
                        {
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Please sign in.", "Please Sign In");
                            Guide.ShowSignIn(1, false);
                        }


                        return false;
                }
            }
            Credits -= in_Cost;
            MyShip.Data.UsedCargoSpace += g_SalesDataLibrary.GET.UpgradesData[in_WantedType].Mass;
            g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->AmountToSell--;
            switch (in_WantedType)
            {
                case e_UpgradeType.COMPUTERUPGRADELOW:
                    MyShip.UpgradeComputerUpgradesBuy();
                    MyShip.UpgradeComputerUpgrades++;
                    break;
                case e_UpgradeType.COMPUTERUPGRADEMED:
                    MyShip.UpgradeComputerUpgradeMedBuy();
                    MyShip.UpgradeComputerUpgradeMed++;
                    break;
                case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    MyShip.UpgradeComputerUpgradeHighBuy();
                    MyShip.UpgradeComputerUpgradeHigh++;
                    break;
                case e_UpgradeType.FUELSMALL:
                    MyShip.UpgradeFuelSmallBuy();
                    MyShip.UpgradeFuelSmall++;
                    break;
                case e_UpgradeType.FUELLARGE:
                    MyShip.UpgradeFuelLargeBuy();
                    MyShip.UpgradeFuelLarge++;
                    break;
                case e_UpgradeType.SHIELDBATTERY:
                    MyShip.UpgradeSheildBatteryBuy();
                    MyShip.UpgradeSheildBattery++;
                    break;
                case e_UpgradeType.SHIELDCHARGER:
                    MyShip.UpgradeSheildChargerBuy();
                    MyShip.UpgradeSheildCharger++;
                    break;
                case e_UpgradeType.ARMORLOW:
                    MyShip.UpgradeArmourLowBuy();
                    MyShip.UpgradeArmourLow++;
                    break;
                case e_UpgradeType.ARMORMED:
                    MyShip.UpgradeArmourMedBuy();
                    MyShip.UpgradeArmourMed++;
                    break;
                case e_UpgradeType.ARMORHI:
                    MyShip.UpgradeArmourHiBuy();
                    MyShip.UpgradeArmourHi++;
                    break;
                case e_UpgradeType.TUNEUP:
                    MyShip.UpgradeTuneUpBuy();
                    MyShip.UpgradeTuneUp++;
                    break;
                case e_UpgradeType.AFTERBURNER:
                    MyShip.UpgradeAfterBurnerBuy();
                    MyShip.UpgradeAfterBurner++;
                    break;
                case e_UpgradeType.ACCELERATIONBOOST:
                    MyShip.UpgradeAccelerationBoostBuy();
                    MyShip.UpgradeAccelerationBoost++;
                    break;
                case e_UpgradeType.TURNRATEBOOST:
                    MyShip.UpgradeTurnRateBoostBuy();
                    MyShip.UpgradeTurnRateBoost++;
                    break;
                case e_UpgradeType.REACTOR:
                    MyShip.UpgradeReactorBuy();
                    MyShip.UpgradeReactor++;
                    break;
                case e_UpgradeType.SENSORBOOSTLOW:
                    MyShip.UpgradeSensorBoostLowBuy();
                    MyShip.UpgradeSensorBoostLow++;
                    break;
                case e_UpgradeType.SENSORBOOSTHIGH:
                    MyShip.UpgradeSensorBoostHighBuy();
                    MyShip.UpgradeSensorBoostHigh++;
                    break;
                default:
                    return false;
            }
             GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Purchased " + g_EnumTranslator.GetUpgradeName(in_WantedType).ToString()));
            return true;


        }
        /// <summary>
        /// Repeats PurchaseUpgrade2 in_I times at in_Cost each and ignores the results. A count of
        /// zero or less does nothing.
        /// </summary>
        public void PurchaseUpgrade(e_UpgradeType in_WantedType, int in_Cost, int in_I)
        {
            for (int i = 0; i < in_I; i++)
            {
                PurchaseUpgrade2(in_WantedType, in_Cost);
            }
        }
        /// <summary>
        /// Checks run in this order: funds, space for the weapon's mass, then a free slot.
        /// AddWeapon is part of the last check and mounts the weapon when it succeeds, so charging
        /// and mass are applied only after that.
        /// </summary>
        public bool PurchaseGun(e_WeaponType in_WantedType, int in_Cost, e_WeaponLocation in_Location)
        {
            if (Credits < in_Cost)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Insufficiant funds for " + g_EnumTranslator.GetWeaponName(in_WantedType));
                return false;
            }
            else if (Get_FreeSpace() < g_SalesDataLibrary.GET.WeaponsData[in_WantedType].Mass)
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Insufficiant Space for " + g_EnumTranslator.GetWeaponName(in_WantedType));
                return false;
            }
            else if (!MyShip.Weapons.AddWeapon(in_WantedType, true, in_Location))
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "No free slot for " + g_EnumTranslator.GetWeaponName(in_WantedType));
                return false;
            }
            else
            {
                Credits -= in_Cost;
                MyShip.Data.UsedCargoSpace += g_SalesDataLibrary.GET.WeaponsData[in_WantedType].Mass;
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Purchased " + g_EnumTranslator.GetWeaponName(in_WantedType), "Thankyou!");
                GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Purchased " + g_EnumTranslator.GetWeaponName(in_WantedType)));
                return true;
            }
        }
        /// <summary>
        /// Sells the weapon at mount in_Index for 60% of its base value, frees its mass and clears
        /// the mount. The index must be valid for MountedWeapons.
        /// </summary>
        public bool SellWeapon(int in_Index)
        {
            // The type is read before the empty test, so the lookup happens even on an empty
            // mount.
            e_WeaponType typeToSell = MyShip.Weapons.MountedWeapons[in_Index].GetWeaponType();
            if (MyShip.Weapons.MountedWeapons[in_Index].IsEmpty())
            {
                g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSALESSHOP, "Cannot sell what you dont have");
                return false;
            }
            int value = (int)(g_SalesDataLibrary.GET.WeaponsData[typeToSell].BaseValue * 0.6f);
            Credits += value;
            MyShip.Data.UsedCargoSpace -= g_SalesDataLibrary.GET.WeaponsData[typeToSell].Mass;
            MyShip.Weapons.MountedWeapons[in_Index].RemoveWeapon();
            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSALESSHOP, "Sold " + g_EnumTranslator.GetWeaponName(typeToSell) + " for $" + value, "Thankyou!");
            GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Sold " + g_EnumTranslator.GetWeaponName(typeToSell) + " for $" + value));
            return true;
        }
        /// <summary>
        /// Returns true for every upgrade type it handles, even when the count is already zero; the
        /// counter is then left alone. Any other type returns false.
        /// </summary>
        public bool RemoveUpgrade(e_UpgradeType in_UpgradeType)
        {
            switch (in_UpgradeType)
            {
                case e_UpgradeType.SENSORBOOSTLOW:
                    if (MyShip.UpgradeSensorBoostLow > 0)
                    {
                        MyShip.UpgradeSensorBoostLowSell();
                        MyShip.UpgradeSensorBoostLow -= 1;
                    }
                    return true;
                case e_UpgradeType.SENSORBOOSTHIGH:
                    if (MyShip.UpgradeSensorBoostHigh > 0)
                    {
                        MyShip.UpgradeSensorBoostHighSell();
                        MyShip.UpgradeSensorBoostHigh -= 1;
                    }

                    return true;
                case e_UpgradeType.COMPUTERUPGRADELOW:
                    if (MyShip.UpgradeComputerUpgrades > 0)
                    {
                        MyShip.UpgradeComputerUpgradesSell();
                        MyShip.UpgradeComputerUpgrades -= 1;
                    }

                    return true;
                case e_UpgradeType.COMPUTERUPGRADEMED:
                    if (MyShip.UpgradeComputerUpgradeMed > 0)
                    {
                        MyShip.UpgradeComputerUpgradeMedSell();
                        MyShip.UpgradeComputerUpgradeMed -= 1;
                    }

                    return true;
                case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    if (MyShip.UpgradeComputerUpgradeHigh > 0)
                    {
                        MyShip.UpgradeComputerUpgradeHighSell();
                        MyShip.UpgradeComputerUpgradeHigh -= 1;
                    }

                    return true;
                case e_UpgradeType.FUELSMALL:
                    if (MyShip.UpgradeFuelSmall > 0)
                    {
                        MyShip.UpgradeFuelSmallSell();
                        MyShip.UpgradeFuelSmall -= 1;
                    }

                    return true;
                case e_UpgradeType.FUELLARGE:
                    if (MyShip.UpgradeFuelLarge > 0)
                    {
                        MyShip.UpgradeFuelLargeSell();
                        MyShip.UpgradeFuelLarge -= 1;
                    }

                    return true;
                case e_UpgradeType.SHIELDBATTERY:
                    if (MyShip.UpgradeSheildBattery > 0)
                    {
                        MyShip.UpgradeSheildBatterySell();
                        MyShip.UpgradeSheildBattery -= 1;
                    }

                    return true;
                case e_UpgradeType.SHIELDCHARGER:
                    if (MyShip.UpgradeSheildCharger > 0)
                    {
                        MyShip.UpgradeSheildChargerSell();
                        MyShip.UpgradeSheildCharger -= 1;
                    }

                    return true;
                case e_UpgradeType.ARMORLOW:
                    if (MyShip.UpgradeArmourLow > 0)
                    {
                        MyShip.UpgradeArmourLowSell();
                        MyShip.UpgradeArmourLow -= 1;
                    }

                    return true;
                case e_UpgradeType.ARMORMED:
                    if (MyShip.UpgradeArmourMed > 0)
                    {
                        MyShip.UpgradeArmourMedSell();
                        MyShip.UpgradeArmourMed -= 1;
                    }

                    return true;
                case e_UpgradeType.ARMORHI:
                    if (MyShip.UpgradeArmourHi > 0)
                    {
                        MyShip.UpgradeArmourHiSell();
                        MyShip.UpgradeArmourHi -= 1;
                    }

                    return true;
                case e_UpgradeType.TUNEUP:
                    if (MyShip.UpgradeTuneUp > 0)
                    {
                        MyShip.UpgradeTuneUpSell();
                        MyShip.UpgradeTuneUp -= 1;
                    }

                    return true;
                case e_UpgradeType.AFTERBURNER:
                    if (MyShip.UpgradeAfterBurner > 0)
                    {
                        MyShip.UpgradeAfterBurnerSell();
                        MyShip.UpgradeAfterBurner -= 1;
                    }

                    return true;
                case e_UpgradeType.ACCELERATIONBOOST:
                    if (MyShip.UpgradeAccelerationBoost > 0)
                    {
                        MyShip.UpgradeAccelerationBoostSell();
                        MyShip.UpgradeAccelerationBoost -= 1;
                    }

                    return true;
                case e_UpgradeType.TURNRATEBOOST:
                    if (MyShip.UpgradeTurnRateBoost > 0)
                    {
                        MyShip.UpgradeTurnRateBoostSell();
                        MyShip.UpgradeTurnRateBoost -= 1;
                    }

                    return true;
                case e_UpgradeType.REACTOR:
                    if (MyShip.UpgradeReactor > 0)
                    {
                        MyShip.UpgradeReactorSell();
                        MyShip.UpgradeReactor -= 1;
                    }

                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Maps each upgrade type to the ship's counter for it. Unlisted values such as UNSET give
        /// 0.
        /// </summary>
        public int GetUpgradeQuantity(e_UpgradeType in_UpgradeType)
        {
            switch (in_UpgradeType)
            {
                case e_UpgradeType.SENSORBOOSTLOW:
                    return MyShip.UpgradeSensorBoostLow;
                case e_UpgradeType.SENSORBOOSTHIGH:
                    return MyShip.UpgradeSensorBoostHigh;
                case e_UpgradeType.COMPUTERUPGRADELOW:
                    return MyShip.UpgradeComputerUpgrades;

                case e_UpgradeType.COMPUTERUPGRADEMED:
                    return MyShip.UpgradeComputerUpgradeMed;

                case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    return MyShip.UpgradeComputerUpgradeHigh;

                case e_UpgradeType.FUELSMALL:
                    return MyShip.UpgradeFuelSmall;

                case e_UpgradeType.FUELLARGE:
                    return MyShip.UpgradeFuelLarge;

                case e_UpgradeType.SHIELDBATTERY:
                    return MyShip.UpgradeSheildBattery;

                case e_UpgradeType.SHIELDCHARGER:
                    return MyShip.UpgradeSheildCharger;

                case e_UpgradeType.ARMORLOW:
                    return MyShip.UpgradeArmourLow;

                case e_UpgradeType.ARMORMED:
                    return MyShip.UpgradeArmourMed;

                case e_UpgradeType.ARMORHI:
                    return MyShip.UpgradeArmourHi;

                case e_UpgradeType.TUNEUP:
                    return MyShip.UpgradeTuneUp;

                case e_UpgradeType.AFTERBURNER:
                    return MyShip.UpgradeAfterBurner;

                case e_UpgradeType.ACCELERATIONBOOST:
                    return MyShip.UpgradeAccelerationBoost;

                case e_UpgradeType.TURNRATEBOOST:
                    return MyShip.UpgradeTurnRateBoost;

                case e_UpgradeType.REACTOR:
                    return MyShip.UpgradeReactor;

                default:
                    return 0;
            }
        }
        /// <summary>
        /// Trades the current ship for the one at ShipItemIndex. The player's credits plus the
        /// trade value of the current ship must cover the target's base value. Cargo is cashed at
        /// 50 per tonne. Weapons and upgrades are cleared, and one free turret blaster is fitted.
        /// </summary>
        public unsafe bool TradeShip()
        {
            if (Guide.IsTrialMode)
            {

                // In trial mode, only ships whose long name contains SHUTTLE, or equals one of the
                // three names listed here, can be traded for.
                string warna = g_WindowManager.GET.ShipItemIndex->GetLongName();
                if (!warna.Contains("SHUTTLE") && warna != "FEDERATIONFIGHTER" && warna != "EMPIREFIGHTER" && warna != "FEDERATIONGUNSHIP")
                {
                    if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                    {

                        if (Gamer.SignedInGamers[PlayerIndex.One].IsSignedInToLive &&
           Gamer.SignedInGamers[PlayerIndex.One].Privileges.AllowPurchaseContent)
                        {
                            // Display the regular Marketplace blade.
                            Guide.ShowMarketplace(PlayerIndex.One);
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.SHIPMENU, "Cannot buy this       in trial mode", "Trial Mode");
                        }
                    }
                    else
                    {
                        g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.WEAPONSHOP, "Please sign in.", "Please Sign In");
                        Guide.ShowSignIn(1, false);
                    }
                    return false;
                }
            }
            // Buying power is credits plus ValueShip, which counts 60% of hull, weapons and
            // upgrades.
            int ValueOffs = Credits + ValueShip(false);
            if (g_SalesDataLibrary.GET.ShipsData.ContainsKey(g_WindowManager.GET.ShipItemIndex->GetLongName()) == true)
            {
                if (ValueOffs >= g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex->GetLongName()].BaseValue)
                {
                    // Cargo is cashed at a flat 50 per tonne, whatever the goods, and the hold is
                    // then replaced by ten fresh slots.
                    int cargoCash = (int)(((StockSpace() * 50)));
                    Credits += cargoCash;
                    CargoHold = new str_CargoPile[10];

                    // ValueShip runs before ChangeMe, so it prices the old ship and its fittings.
                    Credits += ValueShip(false);
                    // Position and velocity are saved around ChangeMe and restored afterwards, so
                    // the ship keeps its place and motion while its type changes.
                    Microsoft.Xna.Framework.Vector2 position = MyShip.Body.Position;
                    Microsoft.Xna.Framework.Vector2 velocity = MyShip.Body.LinearVelocity;
                    MyShip.ChangeMe(g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction, g_WindowManager.GET.ShipItemIndex->MyType);

                    MyShip.Body.Position = position;
                    MyShip.Body.LinearVelocity = velocity;
                    // Cargo use, mounted weapons and every upgrade counter are cleared, since the
                    // trade-in paid for them.
                    MyShip.Data.UsedCargoSpace = 0;
                    MyShip.Weapons.KillEnitireGroup();
                    MyShip.UpgradeAccelerationBoost = 0;
                    MyShip.UpgradeAfterBurner = 0;
                    MyShip.UpgradeArmourHi = 0;
                    MyShip.UpgradeArmourLow = 0;
                    MyShip.UpgradeArmourMed = 0;
                    MyShip.UpgradeComputerUpgradeHigh = 0;
                    MyShip.UpgradeComputerUpgradeMed = 0;
                    MyShip.UpgradeComputerUpgrades = 0;
                    MyShip.UpgradeFuelLarge = 0;
                    MyShip.UpgradeFuelSmall = 0;
                    MyShip.UpgradeReactor = 0;
                    MyShip.UpgradeSensorBoostHigh = 0;
                    MyShip.UpgradeSensorBoostLow = 0;
                    MyShip.UpgradeSheildBattery = 0;
                    MyShip.UpgradeSheildCharger = 0;
                    MyShip.UpgradeTuneUp = 0;
                    MyShip.UpgradeTurnRateBoost = 0;
                    // Example: 5000 credits, old ship worth 12000, target priced 15000. Since
                    // 17000 is at least 15000, the trade goes ahead and 2000 credits remain, plus
                    // any cargo cash.
                    Credits -= g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex->GetLongName()].BaseValue;
                    g_Hud.GET.ResetInterface();
                    // The minimap scale becomes 7.5 + 6 × (0.5 - Scale), which is 10.5 - 6 ×
                    // Scale. Scale 0.5 gives 7.5 and Scale 0.25 gives 9. Update raises anything
                    // below 7 back to 7 during play.
                    float opple = MyShip.Data.Scale;
                    opple -= opple * 2;
                    opple += 0.5f;
                    opple *= 6;
                    g_Camera.GET.MiniMapScale = 7.5f + opple;
                    g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.SHIPMENU, "Traded in for a " + g_EnumTranslator.GetShipName(g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction, g_WindowManager.GET.ShipItemIndex->MyData.ShipType) +
                                                                                     " and you have $" + Credits + " left.", "Ship Purchased!");
                    // The complimentary Blaster1 takes up its normal mass in cargo space.
                    MyShip.Data.UsedCargoSpace += g_SalesDataLibrary.GET.WeaponsData[e_WeaponType.Blaster1].Mass;
                    MyShip.Weapons.AddWeapon(e_WeaponType.Blaster1, true, e_WeaponLocation.Turret);
                    if (TutTradeShipWeapon == false)
                    {
                        TutTradeShipWeapon = true;
                        g_Textor.GET.CueTutorialText("New ships have only one weapon.", "A complimentary small laser.");
                    }
                    GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Traded in for a " + g_EnumTranslator.GetShipName(g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction, g_WindowManager.GET.ShipItemIndex->MyData.ShipType)));
                    return true;
                }
                else
                {

                    // The shortfall is the absolute value of credits + trade value - price: 5000 +
                    // 8000 - 15000 gives 2000.
                    int missingCash = System.Math.Abs(Credits + ValueShip(false) - g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex->GetLongName()].BaseValue);
                    g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.SHIPMENU, "Cannot afford a " + g_EnumTranslator.GetShipName(g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction, g_WindowManager.GET.ShipItemIndex->MyData.ShipType) + ", you need $" + missingCash);
                    return false;
                }
            }
            // A target missing from the ships table cannot be traded for.
            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.SHIPMENU, "Error trading for " + g_EnumTranslator.GetShipName(g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction, g_WindowManager.GET.ShipItemIndex->MyData.ShipType));
            return false;
        }
        /// <summary>
        /// Adds the base value of the weapon type on each of the 18 mounts, then pays 60% of the
        /// total, truncated.
        /// </summary>
        public int ValueWeapons(bool in_ShowTextor)
        {
            int cash = 0;
            for (int i = 0; i < 18; i++)
            {
                cash += g_SalesDataLibrary.GET.WeaponsData[MyShip.Weapons.MountedWeapons[i].GetWeaponType()].BaseValue;
            }
            cash = (int)(cash * 0.6f);
            return cash;
        }
        /// <summary>
        /// Adds quantity × base value for every upgrade type from 1 up to COUNT - 1, then takes
        /// 60%. Two upgrades at 500 give 1000 × 0.6 = 600.
        /// </summary>
        public int ValueUpgrades(bool in_ShowTextor)
        {
            int cash = 0;
            for (int i = 1; i < (int)e_UpgradeType.COUNT; i++)
            {
                int quantity = GetUpgradeQuantity((e_UpgradeType)i);
                cash += quantity * g_SalesDataLibrary.GET.UpgradesData[(e_UpgradeType)i].BaseValue;
            }
            cash = (int)(cash * 0.6f);
            return cash;
        }
        /// <summary>
        /// Upgrades plus weapons plus 60% of the hull's base value. A ship name not found in the
        /// ships table counts as 1337 instead.
        /// </summary>
        public int ValueShip(bool in_ShowTextor)
        {
            int cash = 0;
            cash += ValueUpgrades(false);
            cash += ValueWeapons(false);
            if (g_SalesDataLibrary.GET.ShipsData.ContainsKey(MyShip.Data.GetLongName()))
            {
                cash += (int)(g_SalesDataLibrary.GET.ShipsData[MyShip.Data.GetLongName()].BaseValue * 0.6f);
            }
            else
            {
                cash += 1337;
            }

            return cash;
        }
    }
}
