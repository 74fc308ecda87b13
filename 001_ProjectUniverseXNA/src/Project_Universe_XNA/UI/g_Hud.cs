/*
 * Drives the in-game heads-up display. Each Update reads the gamepad shoulder and B buttons to
 * cycle through planets and live enemies sorted by distance to the player ship, refreshes the
 * shield, hull and fuel bars, and slides the enemy, planet and player panes in or out by stepping
 * pixel offsets. Render and its helpers then draw those panes, the pointer arrow toward the
 * target, the mini map and the detail box, using the offsets and fade alpha that Update computed.
 * The sorted lists, the cursor indices and InterfaceState are shared by both phases, and two
 * properties turn a cursor into a slot in the enemy or planet array. Update and Render read the
 * lists and textures that Startup creates, and ResetInterface, called by both the constructor and
 * Startup, rebuilds the bars from the player's ship and the galaxy stats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Library.Constants;
using Library.Helper;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Main;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Menu;
using KiloWatt.Runtime.Support;
using Project_Universe_XNA.Source.RadialMenu;
using Project_Universe_XNA.Interface;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.UI
{
    /// <summary>
    /// The static GET field is a slot for a shared instance; nothing in this class assigns it.
    /// </summary>
    public class g_Hud
    {
        #region Variables

        /// <summary>
        /// Seconds that FadeHudTimer is set back to on a new shoulder press. Fading starts below
        /// 20/6 ≈ 3.33 s, so a press keeps the HUD fully opaque for about 6.67 s.
        /// </summary>
        public const float FadeHudTime = 10f;
        /// <summary>
        /// Pixels added to or taken from a pane offset on each Update call. Offsets are only
        /// checked before a step, so they overshoot: going from 0 toward -400, 21 steps reach -399
        /// and a 22nd lands on -418.
        /// </summary>
        private const float MoveSpeed = 19f;      
        /// <summary>
        /// DrawDetails multiplies this by 4, so the mini map box eases by 20 per call.
        /// </summary>
        public static float MenuSlideSpeed = 5f;
        /// <summary>
        /// How far a pane slides off screen; panes sit at offset 0 when shown and at ±400 when
        /// hidden. RenderEnemiesPane and RenderPlanetsPane also use it, scaled by the camera's
        /// inverse scale, for the arrow's fade range.
        /// </summary>
        private const float DistanceToMove = 400f;
        public static g_Hud GET;

        /// <summary>
        /// Target positions for a shown element. DrawDetails overwrites PositionOnMiniMap on every
        /// call with PlayerStatsOffset + HudOffset, so that target follows the player pane.
        /// </summary>
        public Vector2 PositionOnWeaponMenus;
        public Vector2 PositionOnMiniMap;
        public Vector2 PositionOnDetails;
        public Vector2 PositionOnStats;

        /// <summary>
        /// Current positions. Startup sets them to the Off positions, and only PositionMiniMap is
        /// moved in this class, by the tween in DrawDetails.
        /// </summary>
        public Vector2 PositionWeaponMenus;
        public Vector2 PositionMiniMap;
        public Vector2 PositionDetails;
        public Vector2 PositionStats;

        /// <summary>
        /// Positions for a hidden element: the details panel at -428 lies left of the screen and
        /// the stats panel at 1142 + 566 = 1708 lies to the right, while the weapon menus use the
        /// same spot on and off.
        /// </summary>
        public Vector2 PositionOffWeaponMenus;
        public Vector2 PositionOffMiniMap;
        public Vector2 PositionOffDetails;
        public Vector2 PositionOffStats;

        /// <summary>
        /// Slide offsets for each pane. The enemy and planet panes slide left to -400, and the
        /// player stats pane slides right to +400.
        /// </summary>
        public Vector2 EnemyDataOffset = Vector2.Zero;
        public Vector2 PlanetDataOffset = Vector2.Zero;
        public Vector2 PlayerStatsOffset = Vector2.Zero;
        public Vector2 QuickModOffset = Vector2.Zero;
        /// <summary>
        /// Applied with its X negated for the left-hand panes, added as-is for the player bars and
        /// mini map frame, and with Y negated for the quick-mod toggle.
        /// </summary>
        public Vector2 HudOffset = Vector2.Zero;

        /// <summary>
        /// Render sets this every frame from the game state unless the tweak menu window is open,
        /// and the next Update reads it to slide the player pane.
        /// </summary>
        public bool IsPlayerDataActive = true;
        public bool IsQuickModActive = true;

        /// <summary>
        /// Captured once when the HUD is built; used for the name, version and text positions of
        /// the debug overlays.
        /// </summary>
        private GameConstants MainConstants = GameConstants.GET;

        private g_QuickModToggle QuickMod;

        /// <summary>
        /// Selects which left pane slides in and whether the distance arrow and lock-on border are
        /// drawn: TARGETATTACK for an enemy, TARGETPLANET for a planet, EMPTYSPACE for neither.
        /// </summary>
        public e_InterfaceState InterfaceState;
        /// <summary>
        /// Set by a new right-shoulder press. While it is true, each Update forces TARGETPLANET
        /// unless the state is EMPTYSPACE. A new left-shoulder press clears it, and the planet
        /// block clears both flags only when hasChanged2 is true.
        /// </summary>
        public bool haschanged;
        public bool hasChanged2;

        /// <summary>
        /// Only its alpha is changed during a fade, so the RGB stays white and sprites drawn with
        /// it keep their own colours.
        /// </summary>
        public Color FadeColor = Color.White;

        /// <summary>
        /// Alpha multiplier for HUD text and bars, kept between 0.2 and 1.
        /// </summary>
        public float FadeHud = 1f;
        /// <summary>
        /// Counts down in seconds while in GAME. Starting at 20 gives about 16.67 s of full opacity
        /// before the first fade, and DeselectEnemys sets it to 20/6 so fading starts at once.
        /// </summary>
        public float FadeHudTimer = 20f;

        // Extra Data.
        public float EnemyDataPosition;
        public float EnemyDataPositionSet;

        /// <summary>
        /// Bars for the targeted enemy. ResetInterface creates them with a max and value of 999.
        /// Picking an enemy rebuilds them with that ship's maximums, and Update then feeds them the
        /// rounded current values each frame.
        /// </summary>
        public DataBar EnemyShields;
        public DataBar EnemyArmor;

        public float PlanetDataPosition;
        public float PlanetDataPositionSet;

        public float PlayerDataPosition; // Player default position is 1050 ( right main data )
        public float PlayerDataPositionSet;

        // Planet starting data.
        private string PlanetName, PlanetPath;
        /// <summary>
        /// Update copies the targeted planet's stats into these fields each frame, and
        /// RenderPlanetsPane reads them to choose the sprite key and the name.
        /// </summary>
        private e_PlanetType PlanetType;
        private string PlanetFaction;

        // Player extra data.
        private DataBar PlayerShields;
        /// <summary>
        /// Built in ResetInterface from the player ship's maximums and current values, then updated
        /// each frame with rounded values.
        /// </summary>
        private DataBar PlayerArmor;
        private DataBar PlayerFuel;

        // Smart index method.
        public int CurrentTargetedShip
        {
            // Turns the cursor into a slot in the enemy array. An out-of-range cursor falls back
            // to entry 0, the closest ship: with 3 sorted ships and a cursor of 5, it returns the
            // slot stored in entry 0. An empty list yields slot 0, so callers still index enemy
            // slot 0.
            get
            {
                if (CurrentEnemyIndex < 0 || CurrentEnemyIndex >= ClosestShipIndicies.Count)
                {
                    return (ClosestShipIndicies != null) ? ((ClosestShipIndicies.Count > 0) ? ClosestShipIndicies[0].Index : 0) : 0;
                }
                else
                {
                    return ClosestShipIndicies[CurrentEnemyIndex].Index;
                }
            }
        }

        public int CurrentTargetedPlanet
        {
            // Same fallback as CurrentTargetedShip, but over the planet list. The slots returned
            // skip the sun, because GetOrderedPlanets leaves it out.
            get
            {
                if (CurrentPlanetIndex < 0 || CurrentPlanetIndex >= ClosestPlanetIndices.Count)
                {
                    return (ClosestPlanetIndices != null) ? ((ClosestPlanetIndices.Count > 0) ? ClosestPlanetIndices[0].Index : 0) : 0;
                }
                else
                {
                    return ClosestPlanetIndices[CurrentPlanetIndex].Index;
                }
            }
        }

        /// <summary>
        /// Cursors into the sorted lists, not array slots. 0 means the closest target.
        /// </summary>
        public int CurrentEnemyIndex, CurrentPlanetIndex;

        // Sprites.
        #region Loading Sprites

        public Texture2D HudBoxTexture, HudBoxTexture2;
        /// <summary>
        /// Screen pixel positions. LeftNamePos is 90 below the picture, at (240, 278), and distance
        /// text goes 25 lower. The enemy and planet bars share x 245 and the y values 350 and 400.
        /// </summary>
        public Vector2 LeftPicPos, LeftNamePos, EnemyShieldBarPos, EnemyHullBarPos, PlanetShipsBarPos, PlanetWeaponsBarPos, PlanetEconomyBarPos, PlayerShieldsBarPos, PlayerHullBarPos, PlayerFuelBarPos;

        /// <summary>
        /// Ring8 marks enemies and also serves as the mini map frame, Ring16 marks planets and
        /// Ring32 marks the player.
        /// </summary>
        public Texture2D Ring8, Ring16, Ring32, Ring64;
        #endregion

        // Other.
        public struct CompareDistance
        {
            /// <summary>
            /// Index is the slot in the source array rather than the position in the sorted list.
            /// Distance is used only for ordering.
            /// </summary>
            public int Index;
            public float Distance;

            public CompareDistance(int IND, float Dist)
            {
                Index = IND;
                Distance = Dist;
            }
        }

        public List<CompareDistance> ClosestPlanetIndices;
        public List<CompareDistance> ClosestShipIndicies;

        /// <summary>
        /// Sorts in ascending order of distance, so entry 0 is the closest. List.Sort is not
        /// stable, so targets at equal distances may come out in either order.
        /// </summary>
        internal class CompareDistanceComparer : IComparer<g_Hud.CompareDistance>
        {
            public int Compare(g_Hud.CompareDistance x, g_Hud.CompareDistance y)
            {
                return x.Distance.CompareTo(y.Distance);
            }
        }

        // Stuff.
        public Texture2D LockOnSprite, DistanceArrow;
        /// <summary>
        /// Arrow hues. The arrow's alpha is replaced per frame by a distance-based value.
        /// </summary>
        public Color EnemyArrowColor, PlanetArrowColor;

        // Timers.
        public Profile UpdateTimer, RenderTimer, PhysicsUpdateTimer, SolarSystemUpdateTimer, EnemyUpdateTimer, ParticleUpdateTimer, MenuUpdateTimer, AsteroidUpdateTimer, BulletRenderTimer, SolarSystemRenderTimer,
        EnemyRenderTimer, ParticleRenderTimer, StarRenderTimer, BloomTimer, HudTimer, DebugTimer;
        /// <summary>
        /// Each buffer is fed the time of the profile with the matching name in RenderTimings.
        /// PhysicsUpdateTimer and BulletUpdateCount both refer to "Bullet Update".
        /// </summary>
        public BufferFloat UpdateCount, RenderCount, BulletUpdateCount, SolarSystemUpdateCount, EnemyUpdateCount, ParticleUpdateCount, MenuUpdateCount, AsteroidUpdateCount, BulletRenderCount,
        SolarSystemRenderCount, EnemyRenderCount, ParticleRenderCount, StarRenderCount, BloomCount, HudCount, DebugCount;

        /// <summary>
        /// Timer counts consecutive Update calls with a shoulder button held since the previous
        /// frame.
        /// </summary>
        private int Timer, Timer2;
        /// <summary>
        /// Top-left of the mini map frame before the player pane and HUD offsets are added.
        /// </summary>
        private Vector2 mapPos = new Vector2(1045, 190);
        #endregion

        #region Initalize

        /// <summary>
        /// Bar positions are still zero here, so the bars built by ResetInterface at this point get
        /// (0,0) until Startup runs ResetInterface again. ResetInterface also reads
        /// Player.GET.MyShip and galaxy stats, so both must be available when the HUD is
        /// constructed.
        /// </summary>
        public g_Hud()
        {
            haschanged = false;
            ResetInterface();
        }

        /// <summary>
        /// Creates the target lists, loads textures, fixes the layout, then rebuilds the interface
        /// so the bars pick up the real positions.
        /// </summary>
        public void Startup()
        {
            ClosestPlanetIndices = new List<CompareDistance>();
            ClosestShipIndicies = new List<CompareDistance>();

            LockOnSprite = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "Border", "HUD");
            DistanceArrow = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "Arrow", "Hud");

            EnemyArrowColor = Color.Red;
            PlanetArrowColor = Color.Green;

            // These names are the keys that RenderTimings passes to Profile.GetTime; renaming one
            // requires renaming the other.
            UpdateTimer = Profile.Get("Update");
            RenderTimer = Profile.Get("Render");
            PhysicsUpdateTimer = Profile.Get("Bullet Update");
            SolarSystemUpdateTimer = Profile.Get("Solar System Update");
            EnemyUpdateTimer = Profile.Get("Enemy Update");
            ParticleUpdateTimer = Profile.Get("Particle Update");
            MenuUpdateTimer = Profile.Get("Menu Update");
            AsteroidUpdateTimer = Profile.Get("Asteroid Update");
            BulletRenderTimer = Profile.Get("Bullet Render");
            SolarSystemRenderTimer = Profile.Get("Solar System Render");
            EnemyRenderTimer = Profile.Get("Enemy Render");
            ParticleRenderTimer = Profile.Get("Particle Render");
            StarRenderTimer = Profile.Get("Star Render");
            BloomTimer = Profile.Get("Bloom Render");
            HudTimer = Profile.Get("Hud Timer");
            DebugTimer = Profile.Get("Debug Timer");

            PositionOnWeaponMenus = new Vector2(640, 600);
            PositionOnMiniMap = new Vector2(0, 0);
            PositionOnDetails = new Vector2(138, 360);
            PositionOnStats = new Vector2(1142, 360);

            PositionOffWeaponMenus = new Vector2(640, 600);
            PositionOffMiniMap = new Vector2(1400 - 1100, 0);
            PositionOffDetails = new Vector2(-428, 360);
            PositionOffStats = new Vector2(1142 + 566, 360);

            // Every element starts at its hidden position.
            PositionWeaponMenus = PositionOffWeaponMenus;
            PositionMiniMap = PositionOffMiniMap;
            PositionDetails = PositionOffDetails;
            PositionStats = PositionOffStats;

            QuickMod = new g_QuickModToggle();

            HudBoxTexture = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "HudBox", null);
            HudBoxTexture2 = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "HudBox2", null);

            LeftPicPos = new Vector2(240, 188);
            LeftNamePos = LeftPicPos + new Vector2(0, 90);
            EnemyShieldBarPos = new Vector2(245, 350);
            EnemyHullBarPos = new Vector2(245, 400);
            PlanetWeaponsBarPos = new Vector2(245, 350);
            PlanetShipsBarPos = new Vector2(245, 400);
            PlanetEconomyBarPos = new Vector2(245, 450);
            PlayerShieldsBarPos = new Vector2(1045, 350);
            PlayerHullBarPos = new Vector2(1045, 400);
            PlayerFuelBarPos = new Vector2(1045, 450);

            // Loaded straight from the sprite content manager by asset path rather than through
            // GetASprite.
            Ring8 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\HUD\Ring8");
            Ring16 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\HUD\Ring16");
            Ring32 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\HUD\Ring32");
            Ring64 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\HUD\Ring64");
            // Second reset: the bar positions set above now exist, so the data bars are recreated
            // in their proper places.
            ResetInterface();
        }

        #endregion

        //returns a list of planets ordered by the closest distance to the player.
        public List<CompareDistance> GetOrderedPlanets()
        {
            // Keeps each non-null planet that isn't a SUN together with its array slot, then sorts
            // by distance to the player ship. Example: slot 0 is the sun, and slots 1 and 2 are
            // 500 and 200 away, giving [(2, 200), (1, 500)]. The sun's slot is just missing; the
            // slots are not renumbered.
            List<CompareDistance> planetDistances = new List<CompareDistance>(g_GalaxyManager.GET.SolarSystem.MyPlanets.Length);

            for (int i = 0; i < g_GalaxyManager.GET.SolarSystem.MyPlanets.Length; i++)
            {
                if (g_GalaxyManager.GET.SolarSystem.MyPlanets[i] != null && g_GalaxyManager.GET.SolarSystem.MyPlanets[i].GetPlanetInfo.MyType != e_PlanetType.SUN)
                {
                    planetDistances.Add(new CompareDistance(i, g_Math.GET.GetComparitiveDistance(g_GalaxyManager.GET.SolarSystem.MyPlanets[i].Position, Player.GET.MyShip.Body.position)));
                }
            }

            CompareDistanceComparer comparer = new CompareDistanceComparer();
            planetDistances.Sort(comparer);

            return planetDistances;
        }

        public List<CompareDistance> GetOrderedEnemys()
        {
            // Like GetOrderedPlanets, but it keeps only non-null enemies whose IsAlive is true, so
            // destroyed ships drop out of the cycle on the next re-sort.
            List<CompareDistance> enemyDistances = new List<CompareDistance>(g_EnemyManager.GET.EnemiesArray.Length);

            for (int i = 0; i < g_EnemyManager.GET.EnemiesArray.Length; i++)
            {
                if (g_EnemyManager.GET.EnemiesArray[i] != null && g_EnemyManager.GET.EnemiesArray[i].IsAlive == true)
                {
                    enemyDistances.Add(new CompareDistance(i, g_Math.GET.GetComparitiveDistance(g_EnemyManager.GET.EnemiesArray[i].Ship.Body.position, Player.GET.MyShip.Body.position)));
                }
            }

            CompareDistanceComparer comparer = new CompareDistanceComparer();
            enemyDistances.Sort(comparer);

            return enemyDistances;
        }

        #region Update

        /// <summary>
        /// Does nothing outside the GAME and MENU states. Targeting input is read only in GAME, and
        /// the bar refresh and pane slides run in both states.
        /// </summary>
        public void Update(GameTime in_GameTime)
        {
            #region Quick Mods

            // Quick mods!
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
            {
                QuickMod.Update(in_GameTime);
            }

            #endregion

            // Fade HUD Elements After no change.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME && FadeHudTimer > 0)
            {
                // Once the timer reaches 0 this block stops running, so FadeHud and FadeColor keep
                // their last values until a press resets the timer.
                FadeHudTimer -= in_GameTime.ElapsedGameTime.Milliseconds / 1000f;

                // Fading starts in the last 20/6 ≈ 3.33 s of the timer; before that the HUD is
                // forced to full opacity.
                if (FadeHudTimer < 20f / 6f)
                {
                    // FadeHud comes from PercentMultiplierCapped on the remaining time against
                    // 20/6, and is floored at 0.2 so the HUD never disappears completely.
                    FadeHud = g_Math.GET.PercentMultiplierCapped(20f / 6f, FadeHudTimer);

                    if (FadeHud < 0.2f)
                        FadeHud = 0.2f;

                    // Alpha byte from the multiplier: at the 0.2 floor it is (byte)(0.2 × 255) =
                    // 51.
                    FadeColor.A = (byte)(FadeHud * 255);
                }
                else
                {
                    FadeHud = 1;
                    FadeColor = Color.White;
                }
            }

            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
            {
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
                {
                    // Opening a menu drops any target every frame, so the targeted panes slide out
                    // while the menu is up.
                    InterfaceState = e_InterfaceState.EMPTYSPACE;
                }
                else
                {// Targeting.
                    e_PlanetStats TargetStats = new e_PlanetStats();

                    // Target Planets.
                    if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed && g_Controller.Get.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                    {
                        // Runs once per press, because it needs the button released on the
                        // previous frame. It restarts the fade, re-sorts the planets by the
                        // current distances and marks the planet selection as changed.
                        FadeHudTimer = g_Hud.FadeHudTime;
                        ClosestPlanetIndices = GetOrderedPlanets();
                        haschanged = true;

                        // The first press enters planet mode at the current cursor, and further
                        // presses step to the next farther planet. With 3 planets and the cursor
                        // at 2, a press makes it 3, and the check below wraps it to 0.
                        if (InterfaceState == e_InterfaceState.TARGETPLANET)
                        {
                            CurrentPlanetIndex++;
                        }
                        else
                        {
                            InterfaceState = e_InterfaceState.TARGETPLANET;
                        }

                        // If we are at the end, wrap around and go to the front.
                        if (CurrentPlanetIndex >= ClosestPlanetIndices.Count)
                        {
                            CurrentPlanetIndex = 0;
                        }
                    }

                    // Makes it so that players don't have to tap it to target a new planet.
                    if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed && g_Controller.Get.previousGamePadState.Buttons.RightShoulder == ButtonState.Pressed
                        || g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed && g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        // Counts frames on which either shoulder was already held on the previous
                        // frame; letting go, or a fresh press, sets it back to 0.
                        Timer++;
                    }
                    else
                    {
                        Timer = 0;
                    }

                    // After 21 consecutive held frames (Timer > 20), both lists are re-sorted,
                    // both cursors return to the closest target and the enemy bars are rebuilt for
                    // it. Timer then restarts, so holding a shoulder repeats this every 21 frames.
                    if (Timer > 20)
                    {
                        Timer = 0;
                        ClosestPlanetIndices = GetOrderedPlanets();
                        ClosestShipIndicies = GetOrderedEnemys();
                        CurrentPlanetIndex = 0;
                        CurrentEnemyIndex = 0;

                        EnemyShields = new DataBar(EnemyShieldBarPos, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShieldMax, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Shields, "Shields");
                        EnemyArmor = new DataBar(EnemyHullBarPos, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.HullMax, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Hull, "Hull");
                    }

                    // Resets all good chooses.
                    if (g_Controller.Get.currentGamePadState.Buttons.B == ButtonState.Pressed && g_Controller.Get.previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        // A new B press re-sorts both lists and then clears the target through
                        // DeselectEnemys, which also starts the HUD fading.
                        ClosestPlanetIndices = GetOrderedPlanets();
                        ClosestShipIndicies = GetOrderedEnemys();
                        DeselectEnemys();
                    }

                    if (haschanged)
                    {
                        // This block runs before the left-shoulder block in the same frame, so an
                        // enemy press can still switch the state to TARGETATTACK afterward.
                        if (InterfaceState != e_InterfaceState.EMPTYSPACE && hasChanged2 == false)
                        {
                            InterfaceState = e_InterfaceState.TARGETPLANET;
                        }

                        if (hasChanged2)
                        {
                            hasChanged2 = false;
                            haschanged = false;
                        }

                        bool hasFoundEmpt = false;

                        // Compares the selected planet's array slot with the number of sorted
                        // planets plus one, and sends the cursor back to the closest planet when
                        // the slot is at or past that value.
                        if (CurrentTargetedPlanet >= ClosestPlanetIndices.Count + 1)
                        {
                            CurrentPlanetIndex = 0;
                        }

                        if (CurrentTargetedPlanet == GameConstants.c_MaxPlanets)
                        {
                            hasFoundEmpt = false;
                        }

                        if (hasFoundEmpt == false)
                        {
                            for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                            {
                                // A stats entry whose Faction is the text "Theres been an error"
                                // is treated as no usable planet; any other entry is copied into
                                // TargetStats.
                                if (g_GalaxyManager.GET.GetStats(CurrentTargetedPlanet).Faction != "Theres been an error")
                                {
                                    TargetStats = g_GalaxyManager.GET.GetStats(CurrentTargetedPlanet);
                                    hasFoundEmpt = true;
                                    break;
                                }
                            }
                        }

                        if (CurrentTargetedPlanet == GameConstants.c_MaxPlanets)
                        {
                            hasFoundEmpt = false;
                        }
                    }

                    // Target Ships.
                    if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        if (g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                        {
                            // A new left-shoulder press restarts the fade and re-sorts the
                            // enemies. The first press enters attack mode, later presses step to
                            // the next farther ship, and the cursor wraps to 0 past the end.
                            FadeHudTimer = g_Hud.FadeHudTime;
                            ClosestShipIndicies = GetOrderedEnemys();
                            bool hasFoundEnt = false;

                            if (InterfaceState == e_InterfaceState.TARGETATTACK)
                            {
                                CurrentEnemyIndex++;
                            }
                            else
                            {
                                InterfaceState = e_InterfaceState.TARGETATTACK;
                            }

                            // If we are at the end, wrap around and go to the front.
                            if (CurrentEnemyIndex >= ClosestShipIndicies.Count)
                            {
                                CurrentEnemyIndex = 0;
                            }

                            if (CurrentTargetedShip == GameConstants.MaxEnemies)
                            {
                                hasFoundEnt = false;
                            }

                            if (hasFoundEnt == false)
                            {
                                // Scans the enemy array for any non-null slot; the bars below are
                                // rebuilt only when one exists.
                                for (int i = 0; i < GameConstants.MaxEnemies; i++)
                                {
                                    if (g_EnemyManager.GET.EnemiesArray[i] != null)
                                    {
                                        hasFoundEnt = true;
                                        break;
                                    }
                                }
                            }

                            if (CurrentTargetedShip == GameConstants.MaxEnemies)
                            {
                                hasFoundEnt = false;
                            }

                            // Rebuilds both enemy bars from the chosen ship so their maximums
                            // match that ship. Update feeds the current values from then on.
                            if (hasFoundEnt)
                            {
                                EnemyShields = new DataBar(EnemyShieldBarPos, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShieldMax, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Shields, "Shields");
                                EnemyArmor = new DataBar(EnemyHullBarPos, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.HullMax, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Hull, "Hull");
                            }
                            // Clearing this stops the planet block from forcing TARGETPLANET on
                            // the next frame, which would otherwise undo the switch to
                            // TARGETATTACK.
                            haschanged = false;
                        }
                    }
                    

                }

                #region Update Satellites

                if (CurrentTargetedShip != -1)
                {
                    // Rounds the values before passing them to the bars, so they show whole
                    // numbers. This runs in MENU too, with the enemy slot that CurrentTargetedShip
                    // returns.
                    EnemyShields.Update((float)Math.Round(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Shields));
                    EnemyArmor.Update((float)Math.Round(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.Hull));
                }

                if (CurrentTargetedPlanet != -1)
                {
                    // Re-reads the stats every frame so the planet pane follows the current
                    // target; RenderPlanetsPane draws only while PlanetName is not null.
                    e_PlanetStats Stats = g_GalaxyManager.GET.GetStats(CurrentTargetedPlanet);
                    PlanetName = Stats.PlanetName;
                    PlanetPath = Stats.SubDirectory;
                    PlanetType = Stats.MyType;
                    PlanetFaction = Stats.Faction;
                }

                // The player bars are refreshed in both GAME and MENU, even while the player pane
                // is sliding away.
                PlayerShields.Update((float)Math.Round(Player.GET.MyShip.Data.Shields));
                PlayerArmor.Update((float)Math.Round(Player.GET.MyShip.Data.Hull));
                PlayerFuel.Update((float)Math.Round(Player.GET.MyShip.Data.CurrentFuel));

                #endregion

                // Animations for all.
                if (IsPlayerDataActive)
                {
                    // The player pane slides toward 0 while active and toward +400 while inactive,
                    // in 19-pixel steps. Coming in from 400, 21 steps leave it at 1 and a 22nd
                    // stops it at -18.
                    if (PlayerStatsOffset.X > 0)
                    {
                        PlayerStatsOffset.X -= MoveSpeed;
                    }
                }
                else
                {
                    if (PlayerStatsOffset.X < DistanceToMove)
                    {
                        PlayerStatsOffset.X += MoveSpeed;
                    }
                }

                // Attack mode slides the enemy pane in and the planet pane out. Every other state
                // sends the enemy pane left.
                if (InterfaceState == e_InterfaceState.TARGETATTACK)
                {
                    if (EnemyDataOffset.X < 0)
                    {
                        EnemyDataOffset.X += MoveSpeed;
                    }

                    if (PlanetDataOffset.X > -DistanceToMove)
                    {
                        PlanetDataOffset.X -= MoveSpeed;
                    }
                }
                else
                {
                    if (EnemyDataOffset.X > -DistanceToMove)
                    {
                        EnemyDataOffset.X -= MoveSpeed;
                    }
                }

                // In EMPTYSPACE the enemy pane also gets the step in the else branch above, so it
                // leaves at 38 px per frame. The planet pane, when the tweak menu is closed,
                // likewise gets a second step below, so it also leaves at 38 px per frame.
                if (InterfaceState == e_InterfaceState.EMPTYSPACE)
                {
                    if (g_WindowManager.GET.GetWindow(e_WindowType.TWEAKMENU).IsActive == false)
                    {
                        if (PlanetDataOffset.X > -DistanceToMove)
                        {
                            PlanetDataOffset.X -= MoveSpeed;
                        }
                    }

                    if (EnemyDataOffset.X > -DistanceToMove)
                    {
                        EnemyDataOffset.X -= MoveSpeed;
                    }
                }

                // Animations for the tweak manager (Settings).
                if (g_WindowManager.GET.GetWindow(e_WindowType.TWEAKMENU).IsActive == true)
                {
                    // While the tweak menu window is active, the planet pane slides in whatever
                    // InterfaceState is.
                    if (PlanetDataOffset.X < 0)
                    {
                        PlanetDataOffset.X += MoveSpeed;
                    }
                }
                else
                {
                    // In planet mode the planet pane slides in and the enemy pane out. That enemy
                    // step adds to the one in the non-attack branch above, for 38 px per frame.
                    if (InterfaceState == e_InterfaceState.TARGETPLANET)
                    {
                        if (PlanetDataOffset.X < 0)
                        {
                            PlanetDataOffset.X += MoveSpeed;
                        }
                        if (EnemyDataOffset.X > -DistanceToMove)
                        {
                            EnemyDataOffset.X -= MoveSpeed;
                        }
                    }
                    else
                    {
                        if (PlanetDataOffset.X > -DistanceToMove)
                        {
                            PlanetDataOffset.X -= MoveSpeed;
                        }
                    }
                }
            }
        }

        public void DeselectEnemys()
        {
            // ResetInterface already zeroes both cursors, sets EMPTYSPACE and recreates every bar,
            // including enemy bars at 999 and player bars from the ship's current data.
            ResetInterface();
            InterfaceState = e_InterfaceState.EMPTYSPACE;
            CurrentPlanetIndex = 0;
            CurrentEnemyIndex = 0;
            IsQuickModActive = false;
            // Drops the timer straight into the fade window, so the HUD dims after a deselect
            // instead of staying at full opacity.
            FadeHudTimer = 20f / 6f;
        }

        public void RenderForced()
        {
            // Draws the planet pane, mini map, detail box and quick-mod toggle at full opacity,
            // whatever the game state. It leaves InterfaceState at TARGETPLANET and
            // IsPlayerDataActive at true for the next Update to act on. Neither the enemy pane nor
            // the player bars are drawn here.
            FadeColor = Color.White;
            FadeHud = 1f;
            InterfaceState = e_InterfaceState.TARGETPLANET;
            IsPlayerDataActive = true;
            RenderPlanetsPane();
            DrawMiniMap();
            DrawDetails();
            QuickMod.Render(QuickModOffset + new Vector2(0, -HudOffset.Y));
        }

        #endregion

        #region Render

        public void Render(GameTime in_GameTime)
        {
            // The enemy pane is drawn before the planet pane. The player pane's active flag is set
            // here, but only while the tweak menu is closed, so the next Update slides that pane
            // accordingly.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
            {
                RenderEnemiesPane();
                RenderPlanetsPane();

                if (g_WindowManager.GET.GetWindow(e_WindowType.TWEAKMENU).IsActive == false)
                {
                    if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
                    {
                        IsPlayerDataActive = true;
                    }
                    else
                    {
                        IsPlayerDataActive = false;
                    }
                }

                DrawMiniMap();
                DrawDetails();

                #region Others

                // The quick-mod toggle appears only in GAME, while the player bars are drawn in
                // MENU as well, where they slide out because IsPlayerDataActive is false.
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
                    QuickMod.Render(QuickModOffset + new Vector2(0, -HudOffset.Y)); 

                PlayerShields.Render(PlayerStatsOffset + HudOffset, FadeHud);
                PlayerArmor.Render(PlayerStatsOffset + HudOffset, FadeHud);
                PlayerFuel.Render(PlayerStatsOffset + HudOffset, FadeHud);

                #endregion
            }
        }

        public void ResetInterface()
        {
            // Zeroes the cursors and clears the target. It needs the player ship and planet stats
            // slot 0 to exist, since both are read here.
            CurrentEnemyIndex = 0;
            CurrentPlanetIndex = 0;
            InterfaceState = e_InterfaceState.EMPTYSPACE;

            PlayerDataPosition = 1050f;
            PlayerDataPositionSet = PlayerDataPosition;

            EnemyDataPosition = -150f;
            EnemyDataPositionSet = EnemyDataPosition;

            PlanetDataPosition = -150f;
            PlanetDataPositionSet = PlanetDataPosition;

            // The enemy bars get a max and value of 999 until a real enemy is chosen.
            EnemyShields = new DataBar(EnemyShieldBarPos, 999, 999, "Shields");
            EnemyArmor = new DataBar(EnemyHullBarPos, 999, 999, "Hull");

            PlayerShields = new DataBar(PlayerShieldsBarPos, Player.GET.MyShip.Data.ShieldMax, Player.GET.MyShip.Data.Shields, "Shields");
            PlayerArmor = new DataBar(PlayerHullBarPos, Player.GET.MyShip.Data.HullMax, Player.GET.MyShip.Data.Hull, "Hull");
            PlayerFuel = new DataBar(PlayerFuelBarPos, Player.GET.MyShip.Data.FuelMax, Player.GET.MyShip.Data.CurrentFuel, "Fuel");

            e_PlanetStats FirstPlanetStats = new e_PlanetStats();
            FirstPlanetStats = g_GalaxyManager.GET.GetStats(0);

            // PlanetName is set to an empty string rather than null, so RenderPlanetsPane still
            // runs its text path. With PlanetType UNSET, no planet sprite is drawn.
            PlanetName = string.Empty;
            PlanetPath = string.Empty;
            PlanetFaction = FirstPlanetStats.Faction;
            PlanetType = e_PlanetType.UNSET;
        }

        public void RenderEnemiesPane()
        {
            // Pulls a stale cursor back to the closest ship when the list has shrunk since the
            // last press.
            if (CurrentEnemyIndex >= ClosestShipIndicies.Count)
            {
                CurrentEnemyIndex = 0;
            }

            // Asteroids never get a pane. A target with hull at 1 or below switches the HUD to
            // EMPTYSPACE, so its pane slides out on the following Updates.
            if (CurrentTargetedShip != -1 && g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShipType != e_ShipType.ASTEROID)
            {
                if (g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Data.Hull > 1)
                { 
                    float myLength;
                    if (InterfaceState == e_InterfaceState.TARGETATTACK && g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
                    {
                        // The arrow's alpha comes from PercentMultiplierCapped over a range of
                        // 1200 scaled units, fed the distance minus 400 scaled units. The arrow
                        // therefore reacts to how far the target is beyond that inner radius.
                        myLength = g_Math.GET.PercentMultiplierCapped(DistanceToMove * 3 * g_Camera.GET.ScaleInverse, g_Math.GET.GetActualDistance(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Body.Position, Player.GET.MyShip.Body.Position) - DistanceToMove * g_Camera.GET.ScaleInverse);
                        // The arrow sits at the screen centre, is turned by the angle between the
                        // enemy and the player, and is scaled by the player ship's scale plus the
                        // camera scale.
                        g_Camera.GET.HudRenderSpriteScaledRotatedColored(DistanceArrow, g_Camera.GET.ScreenSizeDiv2, new Color(EnemyArrowColor, myLength), g_Math.GET.AngleRadianReleventTo(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Body.Position, Player.GET.MyShip.Body.Position), Player.GET.MyShip.Data.Scale + g_Camera.GET.scale);
                    }

                    // The distance is truncated to an int for display, and the text sits 25 px
                    // below the name.
                    g_Camera.GET.HudRenderWindowTextCentered("Distance:   " + (int)g_Math.GET.GetActualDistance(Player.GET.MyShip.Body.Position, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Body.Position), Vector2.Zero, Vector2.One, LeftNamePos + new Vector2(-HudOffset.X, HudOffset.Y + 25) + EnemyDataOffset, new Color(EnemyArrowColor, FadeHud), 8);
                    EnemyShields.Render(EnemyDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), FadeHud);
                    EnemyArmor.Render(EnemyDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), FadeHud);

                    if (g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.IsShipDisabled)
                    {
                        // A disabled ship gets a suffix on its name in the same red text, at the
                        // same spot.
                        g_Camera.GET.HudRenderWindowTextCentered(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.GetRealName() + "is Disabled", Vector2.Zero, Vector2.Zero, LeftNamePos + new Vector2(-HudOffset.X, HudOffset.Y) + EnemyDataOffset, new Color(Color.Red, FadeHud), 8);
                    }
                    else
                    {
                        g_Camera.GET.HudRenderWindowTextCentered(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.GetRealName(), Vector2.Zero, Vector2.Zero, LeftNamePos + new Vector2(-HudOffset.X, HudOffset.Y) + EnemyDataOffset, new Color(Color.Red, FadeHud), 8);
                    }

                    // The sprite key is the ship type and faction joined by "_". The sprite is
                    // centred on its source rectangle, drawn at 0.3 scale and turned with the
                    // ship, then the box frame is drawn on top.
                    Rectangle sourceRectangle = g_ContentLoader.GET.ShipSprites.SourceRectangle(g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShipType + "_" + g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShipFaction);
                    Vector2 origin = new Vector2(sourceRectangle.Width / 2, sourceRectangle.Height / 2);
                    g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ShipSprites.Texture, LeftPicPos + EnemyDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), sourceRectangle, FadeColor, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.AngleRadians, origin, .3f, SpriteEffects.None, 0.5f);
                    g_Camera.GET.HudRenderSprite(HudBoxTexture2, LeftPicPos + EnemyDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), FadeColor);
                }
                else
                    InterfaceState = e_InterfaceState.EMPTYSPACE;
            }
        }

        public void RenderEnemiesAndPlanetWarpPane(float strength)
        {
            if (CurrentTargetedShip != -1 && g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShipType != e_ShipType.ASTEROID)
            {
                // The distance is truncated to an int before dividing, so an enemy 2500 units away
                // scales strength by 0.5. The ship branch takes precedence; the planet branch runs
                // only when the targeted ship is an asteroid.
                strength *= (int)g_Math.GET.GetActualDistance(Player.GET.MyShip.Body.Position, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Body.Position) / 5000f;

                if (g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Data.Hull > 1)
                {
                    g_Camera.GET.SpriteBatch.Draw(GameMain.GET.SmallWarp1, LeftPicPos + EnemyDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), null, new Color(Color.White, strength), 0, new Vector2(GameMain.GET.SmallWarp1.Width / 2f, GameMain.GET.SmallWarp1.Height / 2f), 1, SpriteEffects.None, 0.5f);
                }
            }
            else if (CurrentTargetedPlanet != -1)
            {
                // Planets use a divisor of 10000, so a planet 10000 units away leaves strength
                // unchanged.
                strength *= (int)g_Math.GET.GetActualDistance(Player.GET.MyShip.Body.Position, g_GalaxyManager.GET.GetPlanetPos(CurrentTargetedPlanet)) / 10000f;

                if (PlanetName != null)
                {
                    g_Camera.GET.SpriteBatch.Draw(GameMain.GET.SmallWarp1, LeftPicPos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), null, new Color(Color.White, strength), 0, new Vector2(GameMain.GET.SmallWarp1.Width / 2f, GameMain.GET.SmallWarp1.Height / 2f), 1, SpriteEffects.None, 0.5f);
                }
            }
        }

        public string GetPlanetName(int PlanetNumber)
        {
            return g_GalaxyManager.GET.GetPlanetName(PlanetNumber);
        }

        public void RenderPlanetsPane()
        {
            // PlanetType picks the sprite key prefix and scale: planets use "Pla_" at 0.6 and
            // moons "Moo_" at 0.5. Any other type draws only the name and distance.
            if (CurrentTargetedPlanet != -1)
            {
                if (PlanetName != null)
                {
                    string prefix = null;

                    if (PlanetType == e_PlanetType.PLANET)
                    {
                        prefix = "Pla_";
                        Rectangle sourceRectangle = g_ContentLoader.GET.PlanetSprites.SourceRectangle(prefix + PlanetName);

                        Vector2 origin = new Vector2(sourceRectangle.Width / 2, sourceRectangle.Height / 2);
                        g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.PlanetSprites.Texture, LeftPicPos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), (sourceRectangle), FadeColor, 0, origin, 0.6f, SpriteEffects.None, 0.5f);
                    }
                    else if (PlanetType == e_PlanetType.MOON)
                    {
                        prefix = "Moo_";
                        Rectangle sourceRectangle = g_ContentLoader.GET.PlanetSprites.SourceRectangle(prefix + PlanetName);

                        Vector2 origin = new Vector2(sourceRectangle.Width / 2, sourceRectangle.Height / 2);
                        g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.PlanetSprites.Texture, LeftPicPos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), (sourceRectangle), FadeColor, 0, origin, 0.5f, SpriteEffects.None, 0.5f);
                    }

                    g_Camera.GET.HudRenderWindowTextCentered(PlanetName, Vector2.Zero, Vector2.Zero, LeftNamePos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), new Color(Color.Green, FadeHud), 8);

                    // The arrow and distance text appear only in GAME while in planet mode; the
                    // picture and name also show in MENU.
                    if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME && InterfaceState == e_InterfaceState.TARGETPLANET)
                    {
                        float myLength = g_Math.GET.PercentMultiplierCapped(DistanceToMove * 3 * g_Camera.GET.ScaleInverse,
                        g_Math.GET.GetActualDistance(g_GalaxyManager.GET.GetPlanetPos(CurrentTargetedPlanet), Player.GET.MyShip.Body.Position)
                        - DistanceToMove * g_Camera.GET.ScaleInverse);

                        // The vector from the player to the planet gives the angle, and adding π
                        // turns it half a turn before the arrow is drawn.
                        g_Camera.GET.HudRenderSpriteScaledRotatedColored(DistanceArrow, g_Camera.GET.ScreenSizeDiv2, new Color(PlanetArrowColor, myLength),
                        g_Math.GET.AngleFromVectorRadians(g_GalaxyManager.GET.GetPlanetPos(CurrentTargetedPlanet) - Player.GET.MyShip.Body.Position) + (float)(Math.PI), Player.GET.MyShip.Data.Scale + g_Camera.GET.scale);

                        g_Camera.GET.HudRenderWindowTextCentered("Distance: " + (int)g_Math.GET.GetActualDistance(g_GalaxyManager.GET.GetPlanetPos(CurrentTargetedPlanet), Player.GET.MyShip.Body.Position), Vector2.Zero, Vector2.One, LeftNamePos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y + 25), new Color(Color.Green, FadeHud), 8);
                    }
                }
            }

            // The box frame is drawn even when no planet data is shown, so the empty frame still
            // slides with the planet pane.
            g_Camera.GET.HudRenderSprite(HudBoxTexture2, LeftPicPos + PlanetDataOffset + new Vector2(-HudOffset.X, HudOffset.Y), FadeColor);
        }

        public void RenderSelection()
        {
            // Draws the lock-on border in world space over the target. It follows the ship's
            // rotation and scale, or the planet's scale with no rotation.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                #region Enemies
                if (InterfaceState == e_InterfaceState.TARGETATTACK)
                {
                    if (CurrentTargetedShip != -1 && g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].GetShipData.ShipType != e_ShipType.ASTEROID)
                    {
                        g_Camera.GET.CamRenderSpriteScaledRotated(LockOnSprite, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Data.Position, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Data.AngleRadians, g_EnemyManager.GET.EnemiesArray[CurrentTargetedShip].Ship.Data.Scale);
                    }
                }
                #endregion

                #region Planets
                if (InterfaceState == e_InterfaceState.TARGETPLANET)
                {
                    if (CurrentTargetedPlanet != -1)
                    {
                        g_Camera.GET.CamRenderSpriteScaledRotated(LockOnSprite, g_GalaxyManager.GET.GetPlanetPos(CurrentTargetedPlanet), 0, g_GalaxyManager.GET.GetPlanetScale(CurrentTargetedPlanet));
                    }
                }
                #endregion
            }
        }

        public void RenderDebugText()
        {
            // If the debug mode is switched off then don't even bother.
            if (GameConstants.GET.debugModeOn)
            {
                // The black copy is drawn 2 px left and 3 px down from the white one, giving a
                // drop shadow.
                string Text = MainConstants.GameName + "\n" + MainConstants.VersionNumber;
                g_Camera.GET.HudRenderText(Text, new Vector2(MainConstants.DebugPositionX + 250, MainConstants.DebugPositionY + 3), Color.Black, 1f);
                g_Camera.GET.HudRenderText(Text, new Vector2(MainConstants.DebugPositionX + 252, MainConstants.DebugPositionY), Color.White, 1f);
            }
        }

        public void DrawMiniMap()
        {
            // Every alive enemy gets a red Ring8 at its scale, and every non-null planet, the sun
            // included, gets a green Ring16 sized by PlanetSize.
            for (int i = 0; i < g_EnemyManager.GET.EnemiesArray.Length; i++)
            {
                if (g_EnemyManager.GET.EnemiesArray[i].IsAlive)
                {
                    g_Camera.GET.MiniMapDrawElement(g_EnemyManager.GET.EnemiesArray[i].GetShipPosition(), Color.Red, Ring8, g_EnemyManager.GET.EnemiesArray[i].Ship.Data.Scale);
                }
            }

            for (int i = 0; i < g_GalaxyManager.GET.SolarSystem.MyPlanets.Length; i++)
            {
                if (g_GalaxyManager.GET.SolarSystem.MyPlanets[i] != null)
                {
                    g_Camera.GET.MiniMapDrawElement(g_GalaxyManager.GET.SolarSystem.MyPlanets[i].GetPosition, Color.Green, Ring16, g_GalaxyManager.GET.SolarSystem.MyPlanets[i].PlanetInfo.PlanetSize);
                }
            }

            //Player:
            g_Camera.GET.MiniMapDrawElement(Vector2.Zero, Color.Yellow, Ring32, 1f);

            //Mini map frame
            g_Camera.GET.HudRenderSprite(Ring8, mapPos + PlayerStatsOffset + HudOffset);
        }

        public void DrawDetails()
        {
            // The tween target follows the player pane. It starts from PositionOffMiniMap (300,
            // 0), so the box first appears at (1346, 188) and eases toward (1046, 188) when the
            // offsets are 0.
            PositionOnMiniMap = PlayerStatsOffset + HudOffset;

            Vector2 Detailpos = PositionDetails + new Vector2(0, -g_Camera.GET.ScreenHeight);

            // Each axis is tweened separately, with a step of MenuSlideSpeed × 4 = 20 per call.
            g_Math.GET.TweenTowards(ref PositionMiniMap.X, PositionOnMiniMap.X, MenuSlideSpeed * 4);
            g_Math.GET.TweenTowards(ref PositionMiniMap.Y, PositionOnMiniMap.Y, MenuSlideSpeed * 4);

            Vector2 PositionEnd = PositionMiniMap + new Vector2(1046, 188);

            g_Camera.GET.HudRenderSprite(HudBoxTexture, PositionEnd);
        }

        public void RenderTimings(float iFPS)
        {
            // These global flags are cleared on every call, and RenderDebugText checks
            // debugModeOn.
            GameConstants.GET.debugModeOn = false;
            GameConstants.GET.primitiveOn = false;
            GameConstants.GET.colDebugModeOns = false;

            if (GameConstants.GET.debugModeOn)
            {
                string Description = string.Empty;
                string TimerDescription = string.Empty;
                string Earth = string.Empty;
                string StringedPercentageList = string.Empty;
                string CalPercentStringList = string.Empty;

                float totalUpdate = 0f;

                // The work of collecting and formatting these figures is itself measured by
                // DebugTimer, which appears as the "Debug Render" row.
                using (DebugTimer.Measure())
                {
                    UpdateCount.Update(Profile.GetTime("Update"));
                    RenderCount.Update(Profile.GetTime("Render"));
                    BulletUpdateCount.Update(Profile.GetTime("Bullet Update"));
                    SolarSystemUpdateCount.Update(Profile.GetTime("Solar System Update"));
                    EnemyUpdateCount.Update(Profile.GetTime("Enemy Update"));
                    ParticleUpdateCount.Update(Profile.GetTime("Particle Update"));
                    MenuUpdateCount.Update(Profile.GetTime("Menu Update"));
                    AsteroidUpdateCount.Update(Profile.GetTime("Asteroid Update"));
                    BulletRenderCount.Update(Profile.GetTime("Bullet Render"));
                    SolarSystemRenderCount.Update(Profile.GetTime("Solar System Render"));
                    EnemyRenderCount.Update(Profile.GetTime("Enemy Render"));
                    ParticleRenderCount.Update(Profile.GetTime("Particle Render"));
                    StarRenderCount.Update(Profile.GetTime("Star Render"));
                    BloomCount.Update(Profile.GetTime("Bloom Render"));
                    HudCount.Update(Profile.GetTime("Hud Timer"));
                    DebugCount.Update(Profile.GetTime("Debug Timer"));

                    // The total adds every sub-timer, update and render alike, but leaves out the
                    // overall Update and Render timers. Each percentage below is measured against
                    // this sum.
                    totalUpdate = BulletUpdateCount.GetValueFloat() + SolarSystemUpdateCount.GetValueFloat() + EnemyUpdateCount.GetValueFloat()
                   + ParticleUpdateCount.GetValueFloat() + MenuUpdateCount.GetValueFloat() + AsteroidUpdateCount.GetValueFloat() + BulletRenderCount.GetValueFloat() + SolarSystemRenderCount.GetValueFloat()
                   + EnemyRenderCount.GetValueFloat() + ParticleRenderCount.GetValueFloat() + StarRenderCount.GetValueFloat() + BloomCount.GetValueFloat() + HudCount.GetValueFloat() + DebugCount.GetValueFloat();

                    // Four columns are lined up row by row through matching "\n" counts: names at
                    // +0, values at +200, "ms or" at +240, percentages at +294 and "%" at +338.
                    // Any added row needs a line in each string.
                    Description = "Physics Update" + "\n" + "Solar System Update" + "\n" + "Enemy Update" + "\n" + "Particle Update" + "\n" + "Menu Update" + "\n" + "Asteroids Update" + "\n\n" +
                   "Total Update" + "\n\n\n" + "Bullet Render" + "\n" + "Solar System Render" + "\n" + "Enemy Render" + "\n" + "Particle Render" + "\n" + "Star Render" + "\n" + "Bloom Render" +
                   "\n" + "Hud Timer" + "\n" + "Debug Render" + "\n\n" + "Total Render";

                    TimerDescription = "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "\n" + "ms or " + "\n" + "\n" + "\n" +
                   "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" + "ms or " + "\n" +
                   "\n" + "ms or ";

                    Earth = BulletUpdateCount.GetValue() + "\n" + SolarSystemUpdateCount.GetValue() + "\n" + EnemyUpdateCount.GetValue() + "\n" + ParticleUpdateCount.GetValue() + "\n" + MenuUpdateCount.GetValue() + "\n" + AsteroidUpdateCount.GetValue()  +"\n\n" + UpdateCount.GetValue()
                   + "\n\n\n" + BulletRenderCount.GetValue() + "\n" + SolarSystemRenderCount.GetValue() + "\n" + EnemyRenderCount.GetValue() + "\n" + ParticleRenderCount.GetValue() + "\n" + StarRenderCount.GetValue() + "\n" + BloomCount.GetValue() + "\n" + HudCount.GetValue() + "\n" + DebugCount.GetValue() + "\n\n" + RenderCount.GetValue();

                    // Every row uses PercentMultiplierCapped against totalUpdate except the last,
                    // which uses PercentMultiplier and then subtracts 8.
                    StringedPercentageList = (g_Math.GET.PercentMultiplierCapped(totalUpdate, BulletUpdateCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, SolarSystemUpdateCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, EnemyUpdateCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, ParticleUpdateCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, MenuUpdateCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, AsteroidUpdateCount.GetValueFloat()) * 100f).ToString("N2") + "\n\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, UpdateCount.GetValueFloat()) * 100f).ToString("N2") + "\n\n\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, BulletRenderCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, SolarSystemRenderCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, EnemyRenderCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, ParticleRenderCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, StarRenderCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, BloomCount.GetValueFloat()) * 100f).ToString("N2") + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, HudCount.GetValueFloat()) * 100f).ToString("N2")
                   + "\n" + (g_Math.GET.PercentMultiplierCapped(totalUpdate, DebugCount.GetValueFloat()) * 100f).ToString("N2") + "\n\n" + ((g_Math.GET.PercentMultiplier(totalUpdate, RenderCount.GetValueFloat()) * 100f) - 8f).ToString("N2");

                    CalPercentStringList = "%" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n" + "\n" + "%" + "\n" + "\n" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n"
                   + "%" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n" + "%" + "\n" + "\n" + "%";
                }

                // Each column is drawn twice, black 2 px right and 2 px down under the white text,
                // as a shadow.
                g_Camera.GET.HudRenderText(Description, new Vector2(MainConstants.scorePositionX + 2, MainConstants.scorePositionY - 18), Color.Black, 0.9f);
                g_Camera.GET.HudRenderText(Description, new Vector2(MainConstants.scorePositionX, MainConstants.scorePositionY - 20), Color.White, 0.9f);

                g_Camera.GET.HudRenderText(TimerDescription, new Vector2(MainConstants.scorePositionX + 242, MainConstants.scorePositionY - 18), Color.Black, 0.9f);
                g_Camera.GET.HudRenderText(TimerDescription, new Vector2(MainConstants.scorePositionX + 240, MainConstants.scorePositionY - 20), Color.White, 0.9f);

                g_Camera.GET.HudRenderText(Earth, new Vector2(MainConstants.scorePositionX + 202, MainConstants.scorePositionY - 18), Color.Black, 0.9f);
                g_Camera.GET.HudRenderText(Earth, new Vector2(MainConstants.scorePositionX + 200, MainConstants.scorePositionY - 20), Color.White, 0.9f);

                g_Camera.GET.HudRenderText(StringedPercentageList, new Vector2(MainConstants.scorePositionX + 296, MainConstants.scorePositionY - 18), Color.Black, 0.9f);
                g_Camera.GET.HudRenderText(StringedPercentageList, new Vector2(MainConstants.scorePositionX + 294, MainConstants.scorePositionY - 20), Color.White, 0.9f);

                g_Camera.GET.HudRenderText(CalPercentStringList, new Vector2(MainConstants.scorePositionX + 340, MainConstants.scorePositionY - 18), Color.Black, 0.9f);
                g_Camera.GET.HudRenderText(CalPercentStringList, new Vector2(MainConstants.scorePositionX + 338, MainConstants.scorePositionY - 20), Color.White, 0.9f); 
            }
        }
        #endregion
    }
}
