/*
 * Drives the in-game HUD. On each frame, Update reads controller input to cycle the targeted
 * planet (16 slots) and enemy ship (32 slots), refreshes the player, enemy and planet data bars
 * from the live game objects, and moves the enemy and planet panes one step toward or away from
 * their resting offsets through a small changing-state machine. Render, called after Update, draws
 * the player pane, the target panes and the direction arrows in screen space. RenderSelection
 * draws world-space borders around the current targets. Targets use -1 for none. The pane offsets
 * are shared between Update, the Move methods and the Render methods, which draw bars and labels
 * at those offsets. RenderEnemiesPane can itself switch the state to slide the enemy pane away
 * once its target's hull is 1 or below.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.ModernWarefareData;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.Menu;
using Library.Helper;
using Library.Galaxy_Stuff;
using Library.Materials_Data;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Interface
{
    class g_InterfaceMenu
    {
        /// <summary>
        /// The instance is created when the class is first used, so the constructor's reads of
        /// Player.GetInstance.m_MyShip need the player's ship to exist before anything touches
        /// GetInstance.
        /// </summary>
        private readonly static g_InterfaceMenu m_Instance = new g_InterfaceMenu();

        public static g_InterfaceMenu GetInstance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// These are visibility toggles for the target side (left: the enemy and planet panes) and
        /// the player side (right). The bumpers flip them in Update and Render checks them.
        /// Choosing a new target with the D-pad forces m_ShowLeft back on.
        /// </summary>
        public bool m_ShowLeft = true;
        public bool m_ShowRight = true;

        #region StateStuff

        /// <summary>
        /// MoveSpeed is the slide step per Update call, and DistanceToMove is how far a pane
        /// travels from rest when shown. Because the slide snaps once it is inside 20 units, a 400
        /// slide takes 21 calls: 19*20=380 leaves a gap of exactly 20, which is not under 20, so
        /// one more step reaches 399 and snaps.
        /// </summary>
        private const float MoveSpeed = 19f;
        private const float DistanceToMove = 400f;

        /// <summary>
        /// This records which pane is settled on screen. It is set only when a slide completes, and
        /// the Render methods read it to decide what to draw.
        /// </summary>
        private e_InterfaceState m_InterfaceState;
        /// <summary>
        /// This holds the slide in progress. NOTCHANGING makes Update return right after refreshing
        /// the bars.
        /// </summary>
        public e_InterfaceChanging m_InterfaceChangingState;
        /// <summary>
        /// The D-pad sets this when it moves the planet selection, so the planet search runs in the
        /// same Update; it is cleared after either search.
        /// </summary>
        public bool haschanged;

        /// <summary>
        /// These are the enemy pane's current offset and its resting value. MoveEnemyTo drives the
        /// offset to rest + DistanceToMove, and MoveEnemyAway drives it back to rest.
        /// </summary>
        public float EnemyDataPosition;
        public float EnemyDataPositionSet;
        public DataBar EnemyShields;
        public DataBar EnemyArmor;

        /// <summary>
        /// These are the planet pane's current and resting offsets, driven by MovePlanetTo and
        /// MovePlanetAway just like the enemy pair.
        /// </summary>
        public float PlanetDataPosition;
        public float PlanetDataPositionSet;
        protected string PlanetName;
        protected string PlanetPath;
        protected e_PlanetType PlanetType;
        protected string PlanetFaction;

        /// <summary>
        /// The player pane offset is never moved in this class, so it stays at the 1050 set by
        /// ResetInterface.
        /// </summary>
        public float  PlayerDataPosition;
        public float  PlayerDataPositionSet;
        protected DataBar PlanetWeaponTech;
        protected DataBar PlanetShipTech;
        protected DataBar PlanetEconomy;
        protected DataBar PlayerShields;
        protected DataBar PlayerArmor;
        protected DataBar PlayerFuel;
        protected DataBar PlayerCargo;

        /// <summary>
        /// These are indexes into the enemy array (0 to 31) and the galaxy planet slots (0 to 15);
        /// -1 means no target.
        /// </summary>
        public int CurrentTargetedShip;
        public int CurrentTargetedPlanet;

        /// <summary>
        /// These hold the bumper states from the previous Update, so a toggle fires only on the
        /// frame a bumper goes from unpressed (0) to Pressed, not on every frame it is held.
        /// </summary>
        ButtonPressed leftBumperOld;
        ButtonPressed rightBumperOld;
        #endregion

        private g_InterfaceMenu()
        {
            // haschanged starts false so the first Update does not run the planet search before
            // any input.
            haschanged = false;
            ResetInterface();
        }

        /// <summary>
        /// Clears both targets, returns to empty space with no slide, puts every pane offset at its
        /// resting value and rebuilds all bars from current data. The bumper handlers call it, so
        /// toggling either side also drops the current targets.
        /// </summary>
        public void ResetInterface()
        {
            CurrentTargetedShip = -1;
            CurrentTargetedPlanet = -1;
            m_InterfaceState = e_InterfaceState.EMPTYSPACE;
            m_InterfaceChangingState = e_InterfaceChanging.NOTCHANGING;
            // The resting offsets are 1050 for the player pane and -150 for the enemy and planet
            // panes. The slide methods move the latter two to -150 + 400 = 250 when shown.
            PlayerDataPosition = 1050f;
            PlayerDataPositionSet = PlayerDataPosition;
            EnemyDataPosition = -150f;
            EnemyDataPositionSet = EnemyDataPosition;
            PlanetDataPosition = -150f;
            PlanetDataPositionSet = PlanetDataPosition;
            // The enemy bars start as 999-of-999 placeholders until Update picks a ship.
            EnemyShields = new DataBar(new Vector2(100f, 300f), EnemyDataPosition, 999, 999, "Enemy Shields");
            EnemyArmor = new DataBar(new Vector2(100f, 355f), EnemyDataPosition, 999, 999, "Enemy Hull");

            PlayerShields = new DataBar(new Vector2(0f, 300f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_ShieldMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_Shields,
                                        "Shields");
            PlayerArmor = new DataBar(new Vector2(0f, 355f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_HullMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_Hull,
                                        "Hull");
            PlayerFuel = new DataBar(new Vector2(0f, 410f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_FuelMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_CurrentFuel,
                                        "Fuel");
            PlayerCargo = new DataBar(new Vector2(0f, 465f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_CargoSpace,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_UsedCargoSpace,
                                        "Cargo");
            // CurrentTargetedPlanet is -1 at this point, so the faction and tech bars start from
            // whatever GetStats returns for index -1. Update overwrites them once a planet is
            // selected.
            e_PlanetStats stats = new e_PlanetStats();

            stats = g_GalaxyManager.GetInstance.GetStats(CurrentTargetedPlanet);

            PlanetName = string.Empty;
            PlanetPath = string.Empty;
            PlanetFaction = stats.Faction;

            // The planet tech and economy bars use a fixed maximum of 10.
            PlanetWeaponTech = new DataBar(new Vector2(0f, 300f), PlayerDataPosition, 10, stats.WeaponTech, "Weapon Tech Level");
            PlanetShipTech = new DataBar(new Vector2(0f, 355f), PlayerDataPosition, 10, stats.ShipTech, "Ship Tech Level");
            PlanetEconomy = new DataBar(new Vector2(0f, 410f), PlayerDataPosition, 10, stats.Economy, "Economy Level");
            PlanetType = default(e_PlanetType);
        }

        /// <summary>
        /// Rebuilds the enemy placeholders and the player bars from current ship data at the
        /// current offsets, leaving targets, state and planet bars alone. Update passes only a
        /// position and a value to existing bars, so a changed maximum reaches them only through a
        /// rebuild like this one.
        /// </summary>
        public void ResetBars()
        {
            EnemyShields = new DataBar(new Vector2(100f, 300f), EnemyDataPosition, 999, 999, "Enemy Shields");
            EnemyArmor = new DataBar(new Vector2(100f, 355f), EnemyDataPosition, 999, 999, "Enemy Hull");

            PlayerShields = new DataBar(new Vector2(0f, 300f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_ShieldMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_Shields,
                                        "Shields");
            PlayerArmor = new DataBar(new Vector2(0f, 355f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_HullMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_Hull,
                                        "Hull");
            PlayerFuel = new DataBar(new Vector2(0f, 410f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_FuelMax,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_CurrentFuel,
                                        "Fuel");
            PlayerCargo = new DataBar(new Vector2(0f, 465f), PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_CargoSpace,
                                                                                   Player.GetInstance.m_MyShip.m_Data.m_UsedCargoSpace,
                                        "Cargo");
        }

        /// <summary>
        /// Runs only in the GAME and MENU states. The order matters: input and the target searches
        /// come first, then the bars are refreshed from the possibly new targets, then one step of
        /// the current slide runs.
        /// </summary>
        public void Update()
        {
            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME || g_GameStateManager.GetInstance.Get_GameState == e_GameStates.MENU )
            {
                if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.MENU)
                {
                    // In the menu the settled state is forced to empty space on every call, so the
                    // target panes are not drawn. The bars still refresh and any running slide
                    // still steps.
                    m_InterfaceState = e_InterfaceState.EMPTYSPACE;
                }

                else
                {
                    // This is a fallback default, replaced when the planet search finds a valid
                    // entry.
                    e_PlanetStats stats = new e_PlanetStats();

                    //check for target selection changes

                    if (g_Controller.Get.DDown.Get_State_Heat == ButtonPressed.Pressed)
                    {
                        // D-pad down and up step the planet index and flag the search. The search
                        // below only walks upward, so after DUp an invalid planet is skipped
                        // forward rather than further back.
                        m_ShowLeft = true;
                        haschanged = true;
                        CurrentTargetedPlanet++;
                    }

                    else if (g_Controller.Get.DUp.Get_State_Heat == ButtonPressed.Pressed)
                    {
                        m_ShowLeft = true;
                        haschanged = true;
                        CurrentTargetedPlanet--;
                    }

                    // This is an edge-detected toggle. ResetInterface clears the targets and
                    // offsets, then the left side's visibility flips; the right bumper below does
                    // the same for the player side.
                    if (g_Controller.Get.LeftBumper == ButtonPressed.Pressed && leftBumperOld == 0)
                    {

                        ResetInterface();

                        if (m_ShowLeft)
                        {
                            m_ShowLeft = false;
                        }
                        
                        else
                        {
                            m_ShowLeft = true;
                        }
                    }

                    if (g_Controller.Get.RightBumper == ButtonPressed.Pressed && rightBumperOld == 0)
                    {
                        ResetInterface();

                        if (m_ShowRight)
                        {
                            m_ShowRight = false;
                        }
                        
                        else
                        {
                            m_ShowRight = true;
                        }
                    }

                    // These are stored after both checks so the next Update compares against this
                    // frame's state.
                    leftBumperOld = g_Controller.Get.LeftBumper;
                    rightBumperOld = g_Controller.Get.RightBumper;

                    if (haschanged)
                    {
                        // The planet pane starts sliding in (and the enemy pane out) whether or
                        // not the search succeeds. If no planet is found, the target becomes -1
                        // and the pane draws nothing.
                        m_InterfaceChangingState = e_InterfaceChanging.STATECHANGINGTOPLANET;

                        #region get the targeted planet

                        bool found = false;

                        // The search covers 16 slots. An index of 16 wraps to 0 and -1 becomes 0,
                        // then it scans upward for the first entry whose faction is not the error
                        // string GetStats uses. For example, starting at 14 with only 3 and 15
                        // valid, 14 fails and 15 is chosen; starting at 16, it wraps to 0 and
                        // stops at 3.
                        if (CurrentTargetedPlanet == 16)
                        {
                            CurrentTargetedPlanet = 0;
                        }

                        while (CurrentTargetedPlanet < 16)
                        {
                            if (CurrentTargetedPlanet == -1)
                            {
                                CurrentTargetedPlanet = 0;
                            }

                            // Comparing against that string is the only test of whether a slot
                            // holds a usable planet. GetStats is called again to take the stats
                            // once the test passes.
                            if (g_GalaxyManager.GetInstance.GetStats(CurrentTargetedPlanet).Faction != "Theres been an error")
                            {
                                stats = g_GalaxyManager.GetInstance.GetStats(CurrentTargetedPlanet);
                                found = true;
                                break;
                            }

                            CurrentTargetedPlanet++;
                        }

                        // Reaching 16 means the upward scan ran off the end. A second scan from 0
                        // then picks the first valid planet, and if none is valid the target
                        // becomes -1.
                        if (CurrentTargetedPlanet == 16)
                        {
                            found = false;
                        }

                        if (!found)
                        {
                            for (int i = 0; i < 16; i++ )
                            {
                                if (g_GalaxyManager.GetInstance.GetStats(i).Faction != "Theres been an error")
                                {
                                    stats = g_GalaxyManager.GetInstance.GetStats(i);
                                    CurrentTargetedPlanet = i;
                                    found = true;
                                    break;
                                }
                            }
                        }

                        if (CurrentTargetedPlanet == 16)
                        {
                            found = false;
                        }

                        if (!found)
                        {
                            CurrentTargetedPlanet = -1;
                        }
                        haschanged = false;
                        #endregion
                    }

                    // Left or right on the D-pad both advance to the next ship, and start sliding
                    // the enemy pane in and the planet pane out.
                    if (g_Controller.Get.DLeft.Get_State_Heat == ButtonPressed.Pressed || g_Controller.Get.DRight.Get_State_Heat == ButtonPressed.Pressed)
                    {
                        m_ShowLeft = true;
                        m_InterfaceChangingState = e_InterfaceChanging.STATECHANGINGTOSHIP;
                    
                        #region get the targeted enemy

                        bool found = false;
                        // The ship search steps forward, wraps 32 to 0, then takes the first
                        // non-null slot whose faction is not PLAYER. For example, from 30 with an
                        // enemy only in slot 5: slot 31 is empty, the scan ends at 32, and the
                        // fallback below picks 5.
                        CurrentTargetedShip++;
                        if (CurrentTargetedShip == 32)
                        {
                            CurrentTargetedShip = 0;
                        }

                        while (CurrentTargetedShip < 32)
                        {
                            if (CurrentTargetedShip == -1)
                            {
                                CurrentTargetedShip = 0;
                            }

                            // The null test comes before the faction read, so empty slots and
                            // PLAYER ships are both skipped.
                            if (g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip] != null)
                            if (g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipFaction != e_ShipFaction.PLAYER)
                            {
                                found = true;
                                break;
                            }

                            CurrentTargetedShip++;
                        }

                        if (CurrentTargetedShip == 32)
                        {
                            found = false;
                        }

                        if (!found)
                        {
                            // The fallback scan from 0 takes the first non-null slot without the
                            // faction test, so a player-faction ship can be chosen when no other
                            // ship is present.
                            for (int i = 0; i < 32; i++ )
                            {
                                if (g_EnemyManager.GetInstance.m_EnemiesArray[i] != null)
                                {
                                    CurrentTargetedShip = i;
                                    found = true;
                                    break;
                                }
                            }
                        }

                        if (CurrentTargetedShip == 32)
                        {
                            found = false;
                        }

                        if (!found)
                        {
                                CurrentTargetedShip = -1;
                        }

                        // The enemy bars are rebuilt for the new target so their maxima match its
                        // ship. They are placed at x 0, whereas the ResetInterface placeholders
                        // use x 100.
                        if (found)
                        {
                            EnemyShields = new DataBar(new Vector2(0f, 300f), EnemyDataPosition, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShieldMax,
                                                                                   g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Shields,
                                                "Enemy Shields");

                            EnemyArmor = new DataBar(new Vector2(0f, 355f), EnemyDataPosition, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_HullMax,
                                                                                   g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Hull,
                                                "Enemy Hull");
                        }
                        haschanged = false;

                        #endregion
                    }
                }

                // Bars are refreshed every call with rounded live values. The enemy branch reads
                // the array slot directly, so it relies on the targeted slot still holding a ship.
                if (CurrentTargetedShip != -1)
                {
                    EnemyShields.Update(EnemyDataPosition, (float)Math.Round( g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Shields));
                    EnemyArmor.Update(EnemyDataPosition, (float)Math.Round( g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Hull));
                }

                // The planet's name, sprite path, type and faction are reread on every call, so
                // the pane follows changes in the galaxy data.
                if (CurrentTargetedPlanet != -1)
                {
                    e_PlanetStats stats = g_GalaxyManager.GetInstance.GetStats(CurrentTargetedPlanet);
                    PlanetName = stats.m_PlanetName;
                    PlanetPath = stats.m_SubDirectory;
                    PlanetType = stats.MyType;
                    PlanetFaction = stats.Faction;
                    PlanetWeaponTech.Update(PlanetDataPosition, stats.WeaponTech);
                    PlanetShipTech.Update(PlanetDataPosition, stats.ShipTech);
                    PlanetEconomy.Update(PlanetDataPosition, stats.Economy);
                }

                PlayerShields.Update(PlayerDataPosition, (float)Math.Round( Player.GetInstance.m_MyShip.m_Data.m_Shields));
                PlayerArmor.Update(PlayerDataPosition, (float)Math.Round( Player.GetInstance.m_MyShip.m_Data.m_Hull));
                PlayerFuel.Update(PlayerDataPosition, (float)Math.Round( Player.GetInstance.m_MyShip.m_Data.m_CurrentFuel));
                // The cargo bar receives free space, which is capacity minus used; for example,
                // 100 capacity with 30 used shows 70.
                PlayerCargo.Update(PlayerDataPosition, Player.GetInstance.m_MyShip.m_Data.m_CargoSpace - Player.GetInstance.m_MyShip.m_Data.m_UsedCargoSpace);

                // Exactly one slide step runs per Update. STATECHANGINGTOEMPTYSPACE ends here once
                // both target panes are within 20 of rest, while the other two slides end inside
                // MovePlanetTo or MoveEnemyTo.
                if (m_InterfaceChangingState == e_InterfaceChanging.NOTCHANGING)
                {
                    return;
                }

                else if (m_InterfaceChangingState == e_InterfaceChanging.STATECHANGINGTOEMPTYSPACE)
                {
                    MoveEnemyAway();
                    MovePlanetAway();
                    if (MathHelper.Distance(EnemyDataPosition, EnemyDataPositionSet) < 20 &&
                        MathHelper.Distance(PlanetDataPosition, PlanetDataPositionSet) < 20)
                    {
                        m_InterfaceChangingState = e_InterfaceChanging.NOTCHANGING;
                        m_InterfaceState = e_InterfaceState.EMPTYSPACE;
                    }
                }

                else if (m_InterfaceChangingState == e_InterfaceChanging.STATECHANGINGTOPLANET)
                {
                    MoveEnemyAway();
                    MovePlanetTo();
                }

                else if (m_InterfaceChangingState == e_InterfaceChanging.STATECHANGINGTOSHIP)
                {
                    MovePlanetAway();
                    MoveEnemyTo();
                }
            }
        }

        /// <summary>
        /// Steps the enemy offset 19 toward its resting value and snaps onto it once within 20, so
        /// it never overshoots back and forth around the goal. It changes no state itself.
        /// </summary>
        public void MoveEnemyAway()
        {
            if (EnemyDataPosition < EnemyDataPositionSet)
            {
                EnemyDataPosition += MoveSpeed;
            }

            if (EnemyDataPosition > EnemyDataPositionSet)
            {
                EnemyDataPosition -= MoveSpeed;
            }

            if (MathHelper.Distance(EnemyDataPosition, EnemyDataPositionSet) < 20)
            {
                EnemyDataPosition = EnemyDataPositionSet;
            }
        }

        /// <summary>
        /// Uses the same stepping and snapping as MoveEnemyAway, for the planet pane.
        /// </summary>
        public void MovePlanetAway()
        {
            if (PlanetDataPosition < PlanetDataPositionSet)
            {
                PlanetDataPosition += MoveSpeed;
            }

            if (PlanetDataPosition > PlanetDataPositionSet)
            {
                PlanetDataPosition -= MoveSpeed;
            }

            if (MathHelper.Distance(PlanetDataPosition, PlanetDataPositionSet) < 20)
            {
                PlanetDataPosition = PlanetDataPositionSet;
            }
        }

        /// <summary>
        /// Steps the enemy offset toward rest + 400. Once within 20, it snaps there and ends the
        /// slide by settling on TARGETATTACK, which is what lets RenderEnemiesPane draw. Starting
        /// from -150, it reaches 249 on the 21st call and snaps to 250.
        /// </summary>
        public void MoveEnemyTo()
        {
            if (EnemyDataPosition < EnemyDataPositionSet + DistanceToMove)
            {
                EnemyDataPosition += MoveSpeed;
            }

            if (EnemyDataPosition > EnemyDataPositionSet + DistanceToMove)
            {
                EnemyDataPosition -= MoveSpeed;
            }

            if (MathHelper.Distance(EnemyDataPosition, EnemyDataPositionSet  + DistanceToMove) < 20)
            {
                EnemyDataPosition = EnemyDataPositionSet  + DistanceToMove;
                m_InterfaceChangingState = e_InterfaceChanging.NOTCHANGING;
                m_InterfaceState = e_InterfaceState.TARGETATTACK;
            }
        }

        /// <summary>
        /// This is the planet counterpart of MoveEnemyTo. It settles on TARGETPLANET, which
        /// RenderPlanetsPane requires.
        /// </summary>
        public void MovePlanetTo()
        {
            if (PlanetDataPosition < PlanetDataPositionSet + DistanceToMove)
            {
                PlanetDataPosition += MoveSpeed;
            }

            if (PlanetDataPosition > PlanetDataPositionSet + DistanceToMove)
            {
                PlanetDataPosition -= MoveSpeed;
            }

            if (MathHelper.Distance(PlanetDataPosition, PlanetDataPositionSet + DistanceToMove) < 20)
            {
                PlanetDataPosition = PlanetDataPositionSet + DistanceToMove;
                m_InterfaceChangingState = e_InterfaceChanging.NOTCHANGING;
                m_InterfaceState = e_InterfaceState.TARGETPLANET;
            }
        }

        /// <summary>
        /// Draws the system-center arrow in GAME only, then the panes in GAME or MENU according to
        /// the visibility flags. The target panes draw only after a slide into them has completed.
        /// </summary>
        public void Render()
        {
            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME)
            {
                Vector2 pos = Player.GetInstance.m_MyShip.m_Body.Position;
                float show;
                // The arrow and distance appear only beyond 1000 units from the origin. Their
                // alpha comes from PercentMultiplierCapped with 1500 and the distance past 1000;
                // for example, a ship 1600 from the origin passes 600.
                if (pos.Length() > 1000f)
                {
                    show = g_Math.GetInstance.PercentMultiplierCapped(1500f,Player.GetInstance.m_MyShip.m_Body.Position.Length() - 1000f);

                    g_Camera.GetInstance.HudRenderSpriteScaledRotatedColored(g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Arrow", "Hud"), new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X - 100f, 160f), new Color(1f, 1f, 1f, show),
                                                                             g_Math.GetInstance.AngleFromVectorRadians(Player.GetInstance.m_MyShip.m_Body.Position), 0.3f);

                    g_Camera.GetInstance.HudRenderText("System Center", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X - 128f, 200f), new Color(255, 255, 255, show), 1f);
                    g_Camera.GetInstance.HudRenderText("Dist: " + ((int)Player.GetInstance.m_MyShip.m_Body.Position.Length()).ToString() + " SMU's", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X - 128f, 240f), new Color(255, 255, 255, show), 1f);
                }

            }

            

            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME || g_GameStateManager.GetInstance.Get_GameState == e_GameStates.MENU)
            {

                if(m_ShowRight)
                 RenderPlayerPane();

                // The left flag covers both target panes. Each pane checks its own settled state,
                // and there is only one state value, so at most one of them draws.
                if (m_ShowLeft)
                {
                    RenderEnemiesPane();
                    RenderPlanetsPane();

                }

            }
        }

        /// <summary>
        /// The credits line is drawn in GAME or MENU whenever none of the listed windows is open,
        /// while the stat bars draw only in GAME. With the player pane at rest, the credits sit at
        /// x 1050 - 115 = 935.
        /// </summary>
        public void RenderPlayerPane()
        {
            if (g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.CODEBOX
                && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.PAUSEMENU
                && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.BUYZOMBIES
                 && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.CONTROLLERWINDOW
                  && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.TIPSWINDOW
                              && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.BARMENU
                && g_WindowManager.GetInstance.WhoIsOpen() != e_WindowType.CONFIRM)
            {
                g_Camera.GetInstance.HudRenderText("Credits:           " + Player.GetInstance.m_Credits.ToString(), new Vector2(-115f + PlayerDataPosition, 520f), 8);
            }

            if (g_GameStateManager.GetInstance.Get_GameState != e_GameStates.GAME)
            {
                return;
            }

            PlayerShields.Render();
            PlayerArmor.Render();
            PlayerFuel.Render();
            PlayerCargo.Render();
        }

        public void RenderEnemiesPane()
        {
            // This pane draws only when settled on an enemy, a target exists and it is not a
            // PLATFORM. The target's hull must also exceed 1; otherwise the pane requests a slide
            // back to empty space, which Update performs on later calls.
            if (m_InterfaceState == e_InterfaceState.TARGETATTACK && CurrentTargetedShip != -1 && g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipType != e_ShipType.PLATFORM)
            {
                if (g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_Hull > 1f)
                {

                    // The direction cue appears only past 300 units. Its alpha input is the
                    // distance minus 350, measured against 700, and the arrow's angle is that of
                    // the enemy-minus-player offset plus Pi.
                    if (g_Math.GetInstance.GetActualDistance(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Body.Position,
                                                         Player.GetInstance.m_MyShip.m_Body.Position) > 300f)
                    {
                        float show = g_Math.GetInstance.PercentMultiplierCapped(700f, g_Math.GetInstance.GetActualDistance(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Body.Position, Player.GetInstance.m_MyShip.m_Body.Position) - 350f);

                        g_Camera.GetInstance.HudRenderSpriteScaledRotatedColored(g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Arrow", "Hud"), new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 100f, 160f), new Color(1f,1f,1f,show),
                                                                                 MathHelper.Pi + g_Math.GetInstance.AngleFromVectorRadians(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Body.Position - Player.GetInstance.m_MyShip.m_Body.Position), 0.3f);


                        g_Camera.GetInstance.HudRenderText("Target", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 72f, 200f), new Color(255, 255, 255, show), 1f);
                        g_Camera.GetInstance.HudRenderText("Dist: " + ((int)g_Math.GetInstance.GetActualDistance(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Body.Position,
                                                                                     Player.GetInstance.m_MyShip.m_Body.Position)).ToString() + " SMU's", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 72f, 240f), new Color(255, 255, 255,show), 1f);

                    }

                    EnemyShields.Render();
                    EnemyArmor.Render();
                    // The name label follows the pane offset, 40 units left of it. For disabled
                    // ships, the suffix is appended straight onto the name.
                    if (g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.IsShipDisabled)
                    {
                    g_Camera.GetInstance.HudRenderText(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.GetRealName() + "Is Disabled", new Vector2(-40f + EnemyDataPosition, 205f), 8);

                    }
                    else
                    {
                    g_Camera.GetInstance.HudRenderText(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.GetRealName(), new Vector2(-40f + EnemyDataPosition, 205f), 8);
                    }
                    
                    // The ship sprite is looked up by type name, an underscore and faction name.
                    // It is drawn at the fixed screen point (240,160) at 0.3 scale, rotated about
                    // its centre to the ship's heading.
                    Rectangle sourceRectangle = g_ContentLoader.GetInstance.m_ShipSprites.SourceRectangle(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipType.ToString() + "_" + g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipFaction.ToString());
                    Vector2 origin = new Vector2((sourceRectangle.Width / 2), (sourceRectangle.Height / 2));
                    g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_ShipSprites.Texture,
                                        new Vector2(240f, 160f),
                                        sourceRectangle,
                                        Color.White, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_AngleRadians, origin,
                                        0.3f,
                                        SpriteEffects.None, 0.5f);

                }
                else
                {
                    m_InterfaceChangingState = e_InterfaceChanging.STATECHANGINGTOEMPTYSPACE;
                }
            }
        }

        /// <summary>
        /// This pane draws only when settled on a planet with a non-null name. CITY and MOON types
        /// pick sprites prefixed Pla_ or Moo_; other types draw no picture but still get the label
        /// and bars.
        /// </summary>
        public void RenderPlanetsPane()
        {
            if (m_InterfaceState == e_InterfaceState.TARGETPLANET && CurrentTargetedPlanet != -1 && PlanetName != null)
            {
                if (PlanetType == e_PlanetType.CITY)
                {
                    Rectangle sourceRectangle = g_ContentLoader.GetInstance.m_PlanetSprites.SourceRectangle("Pla_" + PlanetName);
                    Vector2 origin = new Vector2((sourceRectangle.Width / 2), (sourceRectangle.Height / 2));
                    g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_PlanetSprites.Texture,
                                        new Vector2(240f, 160f),
                                        sourceRectangle,
                                        Color.White, 0f, origin,
                                        0.6f,
                                        SpriteEffects.None, 0.5f);
                }

                else if (PlanetType == e_PlanetType.MOON)
                {
                    Rectangle sourceRectangle = g_ContentLoader.GetInstance.m_PlanetSprites.SourceRectangle("Moo_" + PlanetName);
                    Vector2 origin = new Vector2((sourceRectangle.Width / 2), (sourceRectangle.Height / 2));
                    g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_PlanetSprites.Texture,
                                        new Vector2(240f, 160f),
                                        sourceRectangle,
                                        Color.White, 0f, origin,
                                        0.5f,
                                        SpriteEffects.None, 0.5f);
                }

                // This is the same distance-faded arrow as in the enemy pane, limited to GAME
                // because this pane can also draw in the menu.
                if (g_Math.GetInstance.GetActualDistance(g_GalaxyManager.GetInstance.GetPlanetPos(CurrentTargetedPlanet),
                                     Player.GetInstance.m_MyShip.m_Body.Position) > 300f && g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME)
                {
                    float show = g_Math.GetInstance.PercentMultiplierCapped(700f, g_Math.GetInstance.GetActualDistance(g_GalaxyManager.GetInstance.GetPlanetPos(CurrentTargetedPlanet), Player.GetInstance.m_MyShip.m_Body.Position) - 350f);

                    g_Camera.GetInstance.HudRenderSpriteScaledRotatedColored(g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Arrow", "Hud"), new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 100f, 160f), new Color(1f, 1f, 1f, show),
                                                                             MathHelper.Pi + g_Math.GetInstance.AngleFromVectorRadians(g_GalaxyManager.GetInstance.GetPlanetPos(CurrentTargetedPlanet) - Player.GetInstance.m_MyShip.m_Body.Position), 0.3f);

                    g_Camera.GetInstance.HudRenderText("Target", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 72f, 200f), new Color(255, 255, 255, show), 1f);
                    g_Camera.GetInstance.HudRenderText("Dist: " + ((int)g_Math.GetInstance.GetActualDistance(g_GalaxyManager.GetInstance.GetPlanetPos(CurrentTargetedPlanet),
                                                                                 Player.GetInstance.m_MyShip.m_Body.Position)).ToString() + " SMU's", new Vector2(g_Camera.GetInstance.ScreenSizeDiv2.X + 72f, 240f), new Color(255, 255, 255, show), 1f);
                }

                g_Camera.GetInstance.HudRenderText(PlanetName, new Vector2(-40f + PlanetDataPosition, 220f), 8);
                PlanetWeaponTech.Render();
                PlanetShipTech.Render();
                PlanetEconomy.Render();
            }
        }

        /// <summary>
        /// Draws world-space border sprites over the targeted ship, using its position, heading and
        /// scale, and over the targeted planet, unrotated at the planet's scale. Platforms get no
        /// border, matching RenderEnemiesPane.
        /// </summary>
        public void RenderSelection()
        {
            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME)
            {
                if (CurrentTargetedShip != -1 && g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipType != e_ShipType.PLATFORM)
                {
                    g_Camera.GetInstance.CamRenderSpriteScaledRotated(g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Border", "HUD"), g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_Position,
                                                                    g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_AngleRadians, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_Scale);
                }

                if (CurrentTargetedPlanet != -1)
                {
                    g_Camera.GetInstance.CamRenderSpriteScaledRotated(g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Border", "HUD"), g_GalaxyManager.GetInstance.GetPlanetPos(CurrentTargetedPlanet),
                                                                    0f, g_GalaxyManager.GetInstance.GetPlanetScale(CurrentTargetedPlanet));
                }
            }
        }
    }
}
