/*
 * A singleton radial HUD menu for choosing quick-mod modes and switching the player's mounted
 * weapons on or off with the controller. Startup must run first because it lays out the seven tile
 * slots around a fixed center and sets up the selection arrow. While the game is in the GAME
 * state, each Update reads the buttons, opens or closes the menu, turns the left stick into an
 * arrow angle and lights the nearest active tile. It then lets A toggle that tile's weapon and
 * pushes the lit quick-mod choice to the player. OpenWeaponSelect and OpenQuickModRadial fill the
 * tile slots that ResizeRadial has placed. Render fades the whole menu out once it stops being
 * active.
 */
using System;
using Library.Galaxy_Stuff;
using Project_Universe_XNA;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.PSpace;
using Project_Universe_XNA.Spritebooks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Source.RadialMenu
{
    enum e_RadialState
    {
        //Quick Mod
        UNSET,
        QUICKMOD,
        //Weapon Configurations
        LEFTWEAPONS,
        RIGHTWEAPONS,
        TURRETWEAPONS
    }
    class g_RadialMenu
    {
        /// <summary>
        /// Built when the type is initialized; the private constructor means GetInstance is the
        /// only way to reach the menu.
        /// </summary>
        static readonly g_RadialMenu m_Instance = new g_RadialMenu();

        /// <summary>
        /// Render starts fading out once this is false, and Update skips all selection logic.
        /// </summary>
        bool m_IsActive;

         /// <summary>
         /// Fixed at seven slots; every loop in this class walks all seven, and ResizeRadial
         /// decides which of them count as active.
         /// </summary>
         str_RadialTile[] m_Tiles = new str_RadialTile[7];
         /// <summary>
         /// Held at 255 while active, then lowered by 10 on each Render call, so a full fade takes
         /// 26 calls (after 25 calls it is 5, the next goes below zero and is clamped to 0).
         /// </summary>
         int m_RadialAlpha;
         /// <summary>
         /// UpdateQuickMod only reads this when it is QUICKMOD; the weapon states only record which
         /// wing or turret was opened.
         /// </summary>
         e_RadialState m_RadialState;
         Vector2 m_CenterPosition;
         /// <summary>
         /// Radius of the tile circle in HUD pixels, used by ResizeRadial.
         /// </summary>
         float m_TileDistance;

         /// <summary>
         /// Only its overlay angle turns with the stick; the backing stays at angle 0.
         /// </summary>
         str_RadialTile m_SelectionArrow;


        private g_RadialMenu() 
        {}






        public void Startup()
        {
            // Must be set before ResizeRadial below, which uses it to place the tiles.
            m_TileDistance = 100;
            m_IsActive = false;
            m_RadialState = e_RadialState.UNSET;
            //NUMBER OF WEAPONS IS 7
            m_RadialAlpha = 0;
            // The center ends up at (426, 480) after the Y offset.
            m_CenterPosition = new Vector2(426,360);
            m_CenterPosition.Y += 120;

            ResizeRadial(7);

            m_SelectionArrow.SetAsArrow();
            m_SelectionArrow.m_AngleBackingSprite = 0;
            m_SelectionArrow.m_Position = m_CenterPosition;
        }
        public void Update()
        {
            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME)
            {
                // While Y is pressed or held, every frame kills the tiles, rebuilds four slots and
                // reopens the quick-mod radial, so holding Y keeps the menu up.
                if (g_Controller.Get.Y.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.Y.Get_State_Menu == ButtonPressed.Held)
                {
                    CloseMenu();
                    ResizeRadial(4);
                    OpenQuickModRadial();
                }
                // The menu shuts only when X, Y and both bumpers are all released at the same
                // time.
                if (g_Controller.Get.X.Get_State_Menu == ButtonPressed.Released && g_Controller.Get.Y.Get_State_Menu == ButtonPressed.Released)
                {
                    if(g_Controller.Get.LeftBumper == ButtonPressed.Released && g_Controller.Get.RightBumper == ButtonPressed.Released)
                    {
                        m_IsActive = false;
                    }




                }






                if (m_IsActive)
                {
                        
                    // The stick is locked on every active frame, and the menu reads it through
                    // ByPassLockLeftStick instead.
                    g_Controller.Get.LockLeftStick();
                    m_RadialAlpha = 255;
                    int l_ActiveTileCount = 0;
                    // First pass clears last frame's highlight by turning each SELECTED state back
                    // into its base state, and counts the active tiles.
                    for (int i = 0; i < 7; i++)
                    {
                        if (m_Tiles[i].m_State == e_TileState.SELECTEDACTIVATED)
                            m_Tiles[i].m_State = e_TileState.ACTIVATED;
                        if (m_Tiles[i].m_State == e_TileState.SELECTEDDEACTIVATED)
                            m_Tiles[i].m_State = e_TileState.DEACTIVATED;
                        if (m_Tiles[i].m_State == e_TileState.SELECTEDNUETRAL)
                            m_Tiles[i].m_State = e_TileState.NUETRAL;

                        if (m_Tiles[i].m_IsActive)
                            l_ActiveTileCount++;
                    }

                    // Matches the spacing ResizeRadial uses, so tile i sits at i times this angle;
                    // with 4 tiles it is pi/2.
                    float l_TileSectionAngle = MathHelper.TwoPi / l_ActiveTileCount;
                    float l_Angle;

                    // Dead zone: below 0.34 the arrow keeps its last angle, so the selection holds
                    // when the stick is let go.
                    if (g_Controller.Get.ByPassLockLeftStick.Length() > 0.34f)
                    {
                        // Y is flipped because stick-up is positive while HUD Y grows downward.
                        l_Angle = Library.Helper.g_Math.GetInstance.AngleFromVectorRadians(g_Controller.Get.ByPassLockLeftStick * new Vector2(1,-1));
                        Library.Helper.g_Math.GetInstance.WrapAngleRadians(ref l_Angle);
                        m_SelectionArrow.m_AngleOverlaySprite = l_Angle;
                    }

                    

                    int l_LitTile = (int)(m_SelectionArrow.m_AngleOverlaySprite / l_TileSectionAngle);

                    // Rounding picks the nearest tile center. With 4 tiles and the arrow at 1.2
                    // rad, 1.2 / 1.571 = 0.76, which rounds to tile 1. At 6.0 rad, 3.82 rounds to
                    // 4 and wraps to tile 0 below.
                    l_LitTile = (int)Math.Round(m_SelectionArrow.m_AngleOverlaySprite / l_TileSectionAngle,0);

                    if (l_LitTile >= l_ActiveTileCount)
                        l_LitTile = 0;
                    else if (l_LitTile < 0)
                        l_LitTile = l_ActiveTileCount;

                    // Only one of these three tests can match, since each checks a different base
                    // state.
                    if (m_Tiles[l_LitTile].m_State == e_TileState.ACTIVATED)
                        m_Tiles[l_LitTile].m_State = e_TileState.SELECTEDACTIVATED;
                    if (m_Tiles[l_LitTile].m_State == e_TileState.DEACTIVATED)
                        m_Tiles[l_LitTile].m_State = e_TileState.SELECTEDDEACTIVATED;
                    if (m_Tiles[l_LitTile].m_State == e_TileState.NUETRAL)
                        m_Tiles[l_LitTile].m_State = e_TileState.SELECTEDNUETRAL;

                    // A toggles the real weapon at the tile's host slot. The tile's own state is
                    // not changed here; it is set again only when the tiles are rebuilt. Quick-mod
                    // tiles stay NUETRAL, so A does nothing to them.
                    if (g_Controller.Get.A.Get_State_Heat == ButtonPressed.Pressed)
                    {
                        if (m_Tiles[l_LitTile].m_State == e_TileState.SELECTEDACTIVATED)
                        {
                            DeActivatePlayerWeapon(m_Tiles[l_LitTile].m_HostIndex);
                            
                        }
                        else if (m_Tiles[l_LitTile].m_State == e_TileState.SELECTEDDEACTIVATED)
                        {
                            ActivatePlayerWeapon(m_Tiles[l_LitTile].m_HostIndex);
                            
                        }
                    }

                    // Runs on every active frame, so the quick-mod mode follows the arrow without
                    // any confirm press.
                    UpdateQuickMod(l_LitTile, l_ActiveTileCount);

                }
                else
                {
                    // Unlocking happens on the first inactive frame, including the frame after
                    // CloseMenu.
                    g_Controller.Get.UnlockLeftStick();
                }
            }
        }

        /// <summary>
        /// Maps the lit tile's overlay name to a player mode. The "ALL" tile, and any other name,
        /// falls into Custom.
        /// </summary>
        public void UpdateQuickMod(int in_LitTile, int in_TileCount)
        {
            if (m_RadialState == e_RadialState.QUICKMOD)
            {

                switch (m_Tiles[in_LitTile].m_OverlaySprite)
                {
                    case "ENGINES":
                        Player.GetInstance.m_QuickModState = e_QuickModState.Engines;
                        break;
                    case "WEAPONS":
                        Player.GetInstance.m_QuickModState = e_QuickModState.Weapons;
                        break;
                    case "SHEILDS":
                        Player.GetInstance.m_QuickModState = e_QuickModState.Sheilds;
                        break;
                    default:
                        Player.GetInstance.m_QuickModState = e_QuickModState.Custom;
                        break;
                }
            }
        }

        /// <summary>
        /// The fade only advances here, so alpha does not drop while the player is dead. All seven
        /// slots are passed to Render, but tiles that are not active draw nothing.
        /// </summary>
        public void Render()
        {
            if (!Project_Universe_XNA.Players.Player.GetInstance.ISTHEPLAYERDEAD)
            {


                if (!m_IsActive)
                {
                    m_RadialAlpha -= 10;
                    if (m_RadialAlpha < 0)
                        m_RadialAlpha = 0;
                }

                if (m_RadialAlpha > 0)
                {

                    if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.GAME)
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            m_Tiles[i].Render(m_RadialAlpha);
                        }
                        m_SelectionArrow.Render(m_RadialAlpha);
                    }
                }

            }
        }

        #region Count Section

        //Radial Creation API
        public int EmptySlotCount(e_WeaponLocation in_WeaponLocation)
        {
            // Counts slots, not stack copies, among the 18 mount slots at that location whose type
            // is EMPTY.
            int l_Count = 0;

            for (int i = 0; i < 18; i++)
            {
                if (Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_WeaponLocation == in_WeaponLocation
                    && Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_WeaponType == e_WeaponType.EMPTY)
                {
                    l_Count++;
                }
            }

            return l_Count;
        }


        public int UsedSlotCount(e_WeaponLocation in_WeaponLocation)
        {
            // Adds stack quantities, so a slot stacking 3 weapons counts 3, the same number of
            // tiles OpenWeaponSelect makes for it.
            int l_Count = 0;

            for (int i = 0; i < 18; i++)
            {
                if (Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_WeaponLocation == in_WeaponLocation
                    && Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_WeaponType != e_WeaponType.EMPTY)
                {
                    l_Count += Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_StackQuantity;
                }
            }

            return l_Count;
        }
        #endregion
        //Radial Creation API
        public void OpenWeaponSelect(e_WeaponLocation in_WeaponLocation)
        {
            // Any location other than the two wings and the turret leaves the state UNSET.
            switch (in_WeaponLocation)
            {
                case e_WeaponLocation.LEFTWING:
                    m_RadialState = e_RadialState.LEFTWEAPONS;
                    break;
                case e_WeaponLocation.RIGHTWING:
                    m_RadialState = e_RadialState.RIGHTWEAPONS;
                    break;
                case e_WeaponLocation.TURRET:
                    m_RadialState = e_RadialState.TURRETWEAPONS;
                    break;
                default:
                    m_RadialState = e_RadialState.UNSET;
                    break;
            }


            m_SelectionArrow.m_IsActive = true;
            m_IsActive = true;


            // Each stacked copy becomes its own tile, in slot order, and all copies share the slot
            // index. The first m_DeactivatedInStack copies show as deactivated: a stack of 3 with
            // 1 deactivated gives DEACTIVATED, ACTIVATED, ACTIVATED.
            int l_TileCount = 0;
            for (int i = 0; i < 18; i++)
            {
                if (Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_WeaponLocation == in_WeaponLocation)
                {
                    for (int j = 0; j < Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_StackQuantity; j++)
                    {
                        // Weapon types named UNSET or Unset become the EMPTYSLOT overlay inside
                        // ResetTile.
                        m_Tiles[l_TileCount].ResetTile(Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].GetWeaponType().ToString(), i);
                        if (Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[i].m_DeactivatedInStack > j)
                        {
                            m_Tiles[l_TileCount].m_State = e_TileState.DEACTIVATED;
                        }
                        else
                        {
                            m_Tiles[l_TileCount].m_State = e_TileState.ACTIVATED;
                        }
                        l_TileCount++;
                    }
                }
            }
        }


        //Radial Creation API
        public void OpenQuickModRadial()
        {
            // Fills only tiles 0 to 3 and sets no tile states. Update calls CloseMenu and
            // ResizeRadial(4) first, so the four tiles are NUETRAL, spaced a quarter turn apart,
            // and the only active ones.
            m_SelectionArrow.m_IsActive = true;
            m_IsActive = true;
            m_RadialState = e_RadialState.QUICKMOD;
            m_Tiles[0].ResetTile("ALL", "QuickModTile");
            m_Tiles[1].ResetTile("ENGINES", "QuickModTile");
            m_Tiles[2].ResetTile("WEAPONS", "QuickModTile");
            m_Tiles[3].ResetTile("SHEILDS", "QuickModTile");

        }

        public void CloseMenu()
        {
            // Kill resets sprites and state but leaves m_IsActive and position, so the layout
            // survives for the next open.
            for (int i = 0; i < 7; i++)
            {
                m_Tiles[i].Kill();
            }
            m_SelectionArrow.m_IsActive = false;
            m_IsActive = false;
        }

        /// <summary>
        /// Lays the first n slots evenly around the center, starting at angle 0 (right of center)
        /// and going clockwise on screen because Sin adds to a downward Y. With n = 4 and the
        /// center at (426, 480), the tiles land at (526, 480), (426, 580), (326, 480) and (426,
        /// 380).
        /// </summary>
        public void ResizeRadial(int in_TileQuantity)
        {

            // Caps the count at seven, the size of the tile array.
            if (in_TileQuantity > 7)
            {
                in_TileQuantity = 7;
            }

            for (int i = 0; i < 7; i++)
            {
                // Every slot is cleared first, so slots past the new count stop rendering and stop
                // counting in Update.
                m_Tiles[i].m_IsActive = false;
            }



            float l_TileSectionAngle = MathHelper.TwoPi / in_TileQuantity;

            for (int i = 0; i < in_TileQuantity; i++)
            {
                m_Tiles[i].Kill();
                m_Tiles[i].m_AngleBackingSprite = (i * l_TileSectionAngle);
                // Polar-to-Cartesian placement at radius m_TileDistance; the center is added
                // after.
                m_Tiles[i].m_Position.X = m_TileDistance * (float)Math.Cos(m_Tiles[i].m_AngleBackingSprite);
                m_Tiles[i].m_Position.Y = m_TileDistance * (float)Math.Sin(m_Tiles[i].m_AngleBackingSprite);
                m_Tiles[i].m_Position += m_CenterPosition;
                m_Tiles[i].m_IsActive = true;
            }



        }


        //API
        public void ActivatePlayerWeapon(int in_Index)
        {
            // The index is a mount slot index, as stored in a tile's m_HostIndex.
            Project_Universe_XNA.Players.Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[in_Index].Activate();
        }

        public void DeActivatePlayerWeapon(int in_Index)
        {
            Project_Universe_XNA.Players.Player.GetInstance.m_MyShip.m_Weapons.m_MountedWeapons[in_Index].Deactivate();
        }



        public static g_RadialMenu GetInstance
        {
            get { return m_Instance; }
        }
    }
}
