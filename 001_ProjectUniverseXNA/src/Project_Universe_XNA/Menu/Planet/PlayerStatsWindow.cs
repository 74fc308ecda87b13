/*
 * Shows a panel of the player's ship stats that slides in from the right while the game is in its
 * menu state, and slides back out otherwise. Each frame, Update works out IsActive from the game
 * state and the window that is currently open. It then moves Position.X toward ScreenPos or
 * ScreenOffPos and, while the panel is active, rebuilds the value labels through SetupWindow.
 * Render draws the frame and each ValueBox, then places all label text itself relative to each
 * box. OpenWindow also calls SetupWindow, so the labels are filled before the first active Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.UI;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Spritebooks;

namespace Project_Universe_XNA.Menu.Planet
{
    class PlayerStatsWindow : Window
    {
        /// <summary>
        /// There is one row per stat. Each box keeps a fixed PrimaryLabel and a SecondaryLabel that
        /// SetupWindow rewrites with the current value. Every box must get Position in each Update
        /// so it moves with the sliding window.
        /// </summary>
        readonly ValueBox ShipType;
        readonly ValueBox RealName;
        readonly ValueBox ShipHull;
        readonly ValueBox ShipShields;
        readonly ValueBox CargoSpace;
        readonly ValueBox TurretSlots;
        readonly ValueBox CannonSlots;
        readonly ValueBox ShipValue;
        readonly ValueBox Credits;

        /// <summary>
        /// This is the X where the panel rests when shown. ScreenOffPos, 500 further right, is
        /// where it rests when hidden.
        /// </summary>
        public float ScreenPos;
        public float ScreenOffPos;

        public PlayerStatsWindow()
            : base(Vector2.Zero, "  Stats", "Window", null)
        {
            Type = e_WindowType.PLAYERSTATS;
            // The window is split into a 32 by 32 grid. Every box sits in column 16, and the rows
            // run from 6 to 30 in steps of 3, giving nine rows. For example, with Size.Y of 640
            // one unit is 20, so the Credits row sits at 600.
            float UnitX = Size.X / 32f;
            float UnitY = Size.Y / 32f;

           ShipType = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 6f), "Ship Class", "99999", "ValueButtonSTATS");
           RealName = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY *  9f), "Ship Name", "ValueButtonSTATS");
           ShipHull = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 12f), "Hull", " ", "ValueButtonSTATS");
           ShipShields = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 15f), "Shields", " ", "ValueButtonSTATS");
           CargoSpace = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 18f), "Cargo Space", " ", "ValueButtonSTATS");
           TurretSlots = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 21f), "Turret Slots", 99999, "ValueButtonSTATS");
           CannonSlots = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 24f), "Cannon Slots", 99999, "ValueButtonSTATS");
           ShipValue = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 27f), "Ship Value", 99999, "ValueButtonSTATS");
           Credits = new ValueBox(Size, new Vector2(UnitX * 16f, UnitY * 30f), "Credits", 99999, "ValueButtonSTATS");

            // The panel starts parked at ScreenOffPos, so the first active Update slides it in
            // instead of it appearing at once.
            ScreenPos = g_Camera.GET.ScreenSizeDiv2.X + 350;
            ScreenOffPos = ScreenPos + 500;
            Position.X = ScreenOffPos;
        }

        public override void Update()
        {
            // This check uses IsActive from the previous frame, because IsActive is worked out
            // again further down. The step is not clamped, so X can stop up to one step past
            // ScreenOffPos.
            if (!IsActive && Position.X < ScreenOffPos)
                Position.X += g_Hud.MenuSlideSpeed * 2;

            // The child boxes take the window position every frame so they follow the slide.
            ShipValue.Update(Position);
            Credits.Update(Position);
            CannonSlots.Update(Position);
            TurretSlots.Update(Position);
            RealName.Update(Position);
            ShipShields.Update(Position);
            ShipHull.Update(Position);
            ShipType.Update(Position);
            CargoSpace.Update(Position);

            // The panel can show only in the menu state, and only when the open window is not one
            // of the listed ones. Any other open window, including the planet landing screen,
            // leaves it active.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
            {
                switch (g_WindowManager.GET.WhoIsOpen())
                {
                    case e_WindowType.SERVOMENU:
                    case e_WindowType.CONTROLLERWINDOW:
                    case e_WindowType.TIPSWINDOW:
                    case e_WindowType.BARMENU:
                    case e_WindowType.BUYZOMBIES:
                    case e_WindowType.BUYPHYSICS:
                    case e_WindowType.BUYALPHA:
                    case e_WindowType.CODEBOX:
                    case e_WindowType.TWEAKMENU:
                        IsActive = false;
                        break;
                    default:
                        IsActive = true;
                        break;
                }
            }
            else
            {
                IsActive = false;
            }

            // While active, the panel moves left by twice the HUD slide speed each frame until it
            // reaches or passes ScreenPos. Its labels are rebuilt every frame, so the values shown
            // follow the ship and player data as it changes.
            if (IsActive)
            {
                if (Position.X > ScreenPos)
                    Position.X -= g_Hud.MenuSlideSpeed * 2;
                SetupWindow();
            }
        }

        public override void Render()
        {
            // The panel is drawn whether it is active or not. When inactive it is simply placed at
            // ScreenOffPos.
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, WindowSprite), Vector2.Zero, Vector2.Zero, Position, Color.White);
            g_Camera.GET.HudRenderWindowText(Title, Position, Size, new Vector2(0, 0), Color.White, 12);

            // These calls draw only each box's background. The label text is drawn in the region
            // below.
            TurretSlots.RenderMergeLabelsWithouttext();
            CannonSlots.RenderMergeLabelsWithouttext();
            Credits.RenderMergeLabelsWithouttext();
            RealName.RenderMergeLabelsWithouttext();
            ShipValue.RenderMergeLabelsWithouttext();
            ShipHull.RenderMergeLabelsWithouttext();
            ShipShields.RenderMergeLabelsWithouttext();
            ShipType.RenderMergeLabelsWithouttext();
            CargoSpace.RenderMergeLabelsWithouttext();

            #region Text Labels

            // Every row below uses the same layout. The text origin is the box Position plus the
            // host position minus half the host size, shifted by (-115, -8). The value text goes
            // 109 units right of the label. A null label is skipped.
            float Font = 0.62f;
            float FontValue = 0.62f;

            ValueBox MyValueBox = ShipType;
            Vector2 MyPositionShipType = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionShipType, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionShipType + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = TurretSlots;
            Vector2 MyPositionTurretSlots = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionTurretSlots, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionTurretSlots + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = CannonSlots;
            Vector2 MyPositionCannonSlots = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionCannonSlots, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionCannonSlots + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = Credits;
            Vector2 MyPositionCredits = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionCredits, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionCredits + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = RealName;
            Vector2 MyPositionRealName = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionRealName, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionRealName + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = ShipValue;
            Vector2 MyPositionShipValue = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionShipValue, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionShipValue + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = ShipHull;
            Vector2 MyPositionShipHull = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionShipHull, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionShipHull + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = ShipShields;
            Vector2 MyPositionShipShields = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionShipShields, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionShipShields + new Vector2(109, 0), FontValue, Color.White);

            MyValueBox = CargoSpace;
            Vector2 MyPositionCargoSpace = MyValueBox.Position + (MyValueBox.HostPosition - (MyValueBox.HostSize / 2)) +
                                    new Vector2(-115, -8);
            if (MyValueBox.PrimaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.PrimaryLabel, MyPositionCargoSpace, Font, Color.White);
            if (MyValueBox.SecondaryLabel != null)
            g_Camera.GET.HudRenderTextCodeBox(MyValueBox.SecondaryLabel, MyPositionCargoSpace + new Vector2(109, 0), FontValue, Color.White);

            #endregion
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
            SetupWindow();
        }

        public void SetupWindow()
        {
            // With the ship offline, every row shows Offline and nothing else is read from the
            // ship.
            if (Player.GET.MyShip.Data.ShipType == e_ShipType.OFFLINE)
            {
                ShipType.ChangeSecondaryLabel(": Offline");
                RealName.ChangeSecondaryLabel(": Offline");
                CargoSpace.ChangeSecondaryLabel(": Offline");
                TurretSlots.ChangeSecondaryLabel(": Offline");
                CannonSlots.ChangeSecondaryLabel(": Offline");
                ShipHull.ChangeSecondaryLabel(": Offline");
                ShipShields.ChangeSecondaryLabel(": Offline");
                ShipValue.ChangeSecondaryLabel(": Offline");
                Credits.ChangeSecondaryLabel(": Offline");
                return;
            }
            ShipType.ChangeSecondaryLabel(": " + g_EnumTranslator.GetShipType(Player.GET.MyShip.Data.ShipType));
            RealName.ChangeSecondaryLabel(": " + Player.GET.MyShip.GetRealName());
            // Cargo shows used space over capacity, where used is capacity minus free space. For
            // example, capacity 50 with 20 free reads ": 30 / 50t".
            CargoSpace.ChangeSecondaryLabel(": " + (Player.GET.MyShip.Data.CargoSpace - Player.GET.Get_FreeSpace()) + " / " +
                                                            Player.GET.MyShip.Data.CargoSpace + "t");

            // Turret slots count guns at the Turret location against CenterSlots. Cannon slots
            // count guns at the Right location against RightSlots.
            TurretSlots.ChangeSecondaryLabel(": " + Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Turret) + "/" +
                                                            Player.GET.MyShip.Weapons.CenterSlots);
            CannonSlots.ChangeSecondaryLabel(": " + Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Right) + "/" +
                                                            Player.GET.MyShip.Weapons.RightSlots);
            ShipHull.ChangeSecondaryLabel(": " + Player.GET.MyShip.Data.Hull.ToString() + "/" + Player.GET.MyShip.Data.HullMax.ToString());

            // Negative shields are shown as 0. For example, -5 with a maximum of 100 reads ":
            // 0/100 GW".
            if (Player.GET.MyShip.Data.Shields < 0)
                ShipShields.ChangeSecondaryLabel(": 0/" + Player.GET.MyShip.Data.ShieldMax.ToString() + " GW");
            else
                ShipShields.ChangeSecondaryLabel(": " + Player.GET.MyShip.Data.Shields.ToString() + "/" + Player.GET.MyShip.Data.ShieldMax.ToString() + " GW");

            ShipValue.ChangeSecondaryLabel(": " + Player.GET.ValueShip(false).ToString());
            // Credits are shown in thousands and truncated. For example, 123456 becomes 123.456,
            // then 123, giving ": 123K". Anything under 1000 shows 0K.
            Credits.ChangeSecondaryLabel(": " + ((int)(((float)Player.GET.Credits)/1000)).ToString() + "K");
        }

        public override void CleanWindow()
        {
        }

        public override void CloseWindow()
        {
            // This only clears the flag. While the game is in the menu state, the next Update sets
            // IsActive again from the open window.
            IsActive = false;
            return;
        }


    }
}
