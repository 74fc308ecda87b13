/*
 * Runs the galaxy-map window, where the player steers a selection between star systems and starts
 * a hyperdrive jump. Each active Update reads the player's current system, lets the right stick
 * move the selection towards a linked system nearby, and on A checks fuel, fills the ship's WARP
 * fields, takes the fuel and closes the menu. The same Update pulses MarkerSize up and down.
 * Render draws the foreground and switches the camera's star map on; the first Update after the
 * window goes inactive switches it off again. Closing hands control back through the window
 * manager.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.SolarSystems;
using Library.Constants;
using Library.Helper;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Library.Ships;

namespace Project_Universe_XNA.Menu
{
    class PlayerStats : Window
    {

        #region Variables

        public Texture2D ForeGround;
        public Texture2D TabSelected;
        public Texture2D TabUnSelected;
        public Texture2D Map;

        public string CurrentSystemName;
        public int CurrentSystemIndex;

        /// <summary>
        /// Time left before the right stick may move the selection again; stick input is ignored
        /// until it falls below zero.
        /// </summary>
        public float CoolDown;
        /// <summary>
        /// Direction of the marker pulse: true while MarkerSize grows towards its upper bound,
        /// false while it shrinks.
        /// </summary>
        bool MarkerUp;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise runs from the constructor, so the content loader must already hold the
        /// "PlayerStats" sprite book when this window is built.
        /// </summary>
        public PlayerStats()
            : base(Vector2.Zero, "Galaxy Map", "Background", "PlayerStats")
        {
            Type = e_WindowType.PLAYERSTATS;
            Initialise();
        }
        #endregion

        #region Initialisation

        public void Initialise()
        {

            String Bookname = "PlayerStats";

            ForeGround = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "ForeGround", Bookname);
            TabSelected = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "TabSelected", Bookname);
            TabUnSelected = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "TabUnSelected", Bookname);
            Map = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "Map", Bookname);
            // Starting at 1.0 with MarkerUp false makes the first pulse shrink from 1.0 down to
            // 0.4 before the 0.4–0.9 cycle begins.
            MarkerSize = 1.0f;
            MarkerUp = false;
            CoolDown = 0.5f;
        }

        #endregion
        
        #region Update

        public override void Update(GameTime in_GameTime)
        {
            if (IsActive == true)
            {
                base.Update();

                CurrentSystemName = Player.GET.CurrentSystemName;
                CurrentSystemIndex = Player.GET.CurrentSystemIndex;

                // CoolDown drains at twice real time, so the 0.5 reset allows one stick move every
                // 0.25 s; at a 16 ms frame it falls by 0.032 per frame, about 16 frames.
                CoolDown -= 2 * (in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f);

                // The 0.01 dead zone keeps a resting stick from moving the selection.
                if (g_Controller.Get.RightStick.Length() > 0.01f && CoolDown < 0)
                {

                    // Each move starts from the galaxy manager's current system, not from the
                    // previous selection, so repeated flicks in one direction do not walk further
                    // across the map.
                    CurrentSelectionIndex = g_GalaxyManager.GET.Get_CurrentSystemIndex();
                    Vector2 Pos = GetSystemPosition(CurrentSelectionIndex);
                    Vector2 PosChange = g_Controller.Get.RightStick;
                    // Only the stick's direction matters: it is scaled to a fixed 75-unit step. Y
                    // is flipped because stick-up is positive while screen Y grows downward. Stick
                    // (0, 1) gives an offset of (0, -75), a point above the current system.
                    PosChange.Normalize();
                    PosChange *= 75;
                    PosChange.Y = -PosChange.Y;


                    // 99999 means no linked system was found, so the previous selection is kept.
                    int tmpIndex = GetClosestSystemThatLinks(Pos + PosChange, CurrentSelectionIndex);
                    if (tmpIndex != 99999)
                        CurrentSelectionIndex = tmpIndex;

                    // The cooldown resets only after a move attempt, so holding the stick repeats
                    // the step at the cooldown rate.
                    CoolDown = 0.5f;
                }

                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {

                    // Both sentinel values are excluded, so A does nothing while nothing valid is
                    // selected.
                    if (CurrentSelectionIndex != 99999 && CurrentSelectionIndex != 9999)
                    {
                        // The jump goes ahead only when the ship has at least one jump's fuel;
                        // fuel is taken after every WARP field has been set.
                        if(Player.GET.MyShip.Data.CurrentFuel >= GameConstants.c_FuelPerJump)
                        {
                            Player.GET.MyShip.WARPWantedSystem = g_GalaxyManager.GET.GetSystemName(CurrentSelectionIndex);
                            // The ship waits 10 seconds before the warp, aiming at the position
                            // read from the galaxy manager's SolarSystem, and records the system
                            // it is leaving.
                            Player.GET.MyShip.WARPTimeToWarp = 10.0f;
                            Player.GET.MyShip.WARPTargetWarp.X = g_GalaxyManager.GET.SolarSystem.SystemPositionX;
                            Player.GET.MyShip.WARPTargetWarp.Y = g_GalaxyManager.GET.SolarSystem.SystemPositionY;
                            Player.GET.MyShip.WARPIsHyperDriveActive = true;
                            Player.GET.MyShip.WARPCurrentSystem = g_GalaxyManager.GET.GetSystemName(g_GalaxyManager.GET.Get_CurrentSystemIndex());
                            g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HyperSpaceMedium);
                            Player.GET.MyShip.Data.CurrentFuel -= GameConstants.c_FuelPerJump;

                            CloseWindow();
                        }
                        else
                        {
                            // Without enough fuel the window stays open and an error window opens
                            // over it.
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.PLAYERSTATS, "Insufficiant Fuel for Jump!", "Sorry");
                        }
                        
                    }
                }


                // The marker swings between 0.4 and 0.9 at 2.8 units per second, so one half-cycle
                // takes about 0.5 / 2.8 ≈ 0.18 s.
                float UpTo = 0.9f;
                float DownTo = 0.4f;
                float Speed = 2.8f;

                if (MarkerUp)
                {
                    g_Math.GET.TweenTowards(ref MarkerSize, UpTo, Speed * (in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f));
                    // The direction reverses only once MarkerSize equals the bound exactly, so it
                    // relies on TweenTowards landing on the target.
                    if (MarkerSize == UpTo)
                        MarkerUp = false;
                }
                else
                {
                    g_Math.GET.TweenTowards(ref MarkerSize, DownTo, Speed * (in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f));
                    if (MarkerSize == DownTo)
                        MarkerUp = true;
                }
            }
            else
                g_Camera.GET.RenderStarMap = false;
        }
        #endregion

        #region Render

        public override void Render()
        {
            if (IsActive == true)
            {
                g_Camera.GET.HudRenderSprite(ForeGround, g_Camera.GET.ScreenOffset);
                // The star map is switched on every frame while the window is active, and switched
                // off in Update once it is not.
                g_Camera.GET.RenderStarMap = true;

                base.Render();
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Returns Vector2.Zero when SolarSystem is null or no name matches.
        /// </summary>
        private Vector2 GetSystemPosition(String in_Name)
        {

            Vector2 SystemPosition = Vector2.Zero;

                for (int i = 0; i < GameConstants.c_MaxSolarSystems; i++ )
                {
                    if (g_GalaxyManager.GET.SolarSystem != null)
                    {
                        if (g_GalaxyManager.GET.SolarSystem.SolarSystemName == in_Name)
                        {
                            SystemPosition.X = g_GalaxyManager.GET.SolarSystem.SystemPositionX;
                            SystemPosition.Y = g_GalaxyManager.GET.SolarSystem.SystemPositionY;
                        }
                    }
                }
            return SystemPosition;
        }

        /// <summary>
        /// The 99999 sentinel yields Vector2.Zero.
        /// </summary>
        private Vector2 GetSystemPosition(int in_ID)
        {

            Vector2 SystemPosition = Vector2.Zero;
            if (in_ID != 99999)
            {
                SystemPosition.X = g_GalaxyManager.GET.SolarSystem.SystemPositionX;
                SystemPosition.Y = g_GalaxyManager.GET.SolarSystem.SystemPositionY;
            }

            return SystemPosition;
        }

        /// <summary>
        /// Nearest system to Pos that is not CurrentID and passes DoesSystemLink. It returns 99999
        /// when none qualifies.
        /// </summary>
        private int GetClosestSystemThatLinks(Vector2 Pos, int CurrentID)
        {
            int ClosestID = 99999;

            // This starting distance is larger than any real map distance, so the first candidate
            // that qualifies always takes it.
            float Distance = 9999999f;

            for(int i = 0; i < GameConstants.c_MaxSolarSystems; i++)
            {

                if (g_GalaxyManager.GET.SolarSystem != null)
                {


                    Vector2 tmpPos = new Vector2(g_GalaxyManager.GET.SolarSystem.SystemPositionX, g_GalaxyManager.GET.SolarSystem.SystemPositionY);

                    if (g_Math.GET.GetActualDistance(Pos, tmpPos) < Distance)
                    {
                        // The distance test runs first, so the link check only runs for candidates
                        // nearer than the best found so far.
                        if(CurrentID != i && DoesSystemLink(i,CurrentID))
                        {
                            Distance = g_Math.GET.GetActualDistance(Pos, tmpPos);
                            ClosestID = i;
                        }
                    }
                }
            }


            return ClosestID;
        }

        /// <summary>
        /// Scans the first c_MaxConnectingSystems entries of LinkingSystems for a name equal to
        /// SolarSystemName and returns true when any entry matches.
        /// </summary>
        private bool DoesSystemLink(int ID1,int ID2)
        {

            String SystemName = g_GalaxyManager.GET.SolarSystem.SolarSystemName;


            bool Connects = false;
            for (int i = 0; i < GameConstants.c_MaxConnectingSystems; i++)
            {
                if (g_GalaxyManager.GET.SolarSystem.LinkingSystems[i] == SystemName)
                    Connects = true;

            }
            return Connects;
        }

        /// <summary>
        /// Same nearest search as GetClosestSystemThatLinks, but without the link filter.
        /// </summary>
        private int GetClosestSystem(Vector2 Pos, int CurrentID)
        {
            int ClosestID = 99999;

            float Distance = 9999999f;

                for (int i = 0; i < GameConstants.c_MaxSolarSystems; i++)
                {

                    if (g_GalaxyManager.GET.SolarSystem != null)
                    {

                        Vector2 tmpPos = new Vector2(g_GalaxyManager.GET.SolarSystem.SystemPositionX, g_GalaxyManager.GET.SolarSystem.SystemPositionY);

                        if (g_Math.GET.GetActualDistance(Pos, tmpPos) < Distance)
                        {
                            if (CurrentID != i)
                            {
                                Distance = g_Math.GET.GetActualDistance(Pos, tmpPos);
                                ClosestID = i;
                            }
                        }
                    }
                }
            return ClosestID;
        }
        #endregion

        #region Abstract

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }
        public override void CleanWindow()
        {

            // Clears the caller and deactivates the window without going through the window
            // manager.
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            // Deactivates first, then has the window manager close the whole menu instead of
            // returning to a caller window.
            IsActive = false;
            g_WindowManager.GET.CloseMenu();
        }

        #endregion
    }
}
