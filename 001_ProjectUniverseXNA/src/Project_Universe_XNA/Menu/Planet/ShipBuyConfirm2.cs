/*
 * Shows a second page of details for the ship that g_WindowManager.GET.ShipItemIndex currently
 * points at, using ten value boxes laid out on a grid inside the window. OpenWindow builds an
 * asset path from the ship's type and faction and loads its weapon set from XML content to get
 * slot counts. If that load throws, it loads the ERROR weapon set instead. It then writes each
 * stat with its unit into a box's secondary label. While active, Update turns button presses into
 * a trade or a swap back to the SHIPBUYCONFIRM page and moves every box with the window, and
 * Render draws the window and then the boxes.
 */
using System;
using Library.Weapon;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Interface;
using g_Controller = Project_Universe_XNA.Controllers.g_Controller;
using g_Camera = Project_Universe_XNA.Cameras.g_Camera;
using g_ContentLoader = Project_Universe_XNA.ContentLoader.g_ContentLoader;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Controllers;
using Library.Helper;
using Project_Universe_XNA.Players;
using Library.Props;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Weapons;

namespace Project_Universe_XNA.Menu.Planet
{
    internal class ShipBuyConfirm2 : Window
    {
        /// <summary>
        /// Each box is placed relative to the window size, and its value text is filled in by
        /// OpenWindow on every open.
        /// </summary>
        readonly ValueBox SlotsRight;
        readonly ValueBox SlotsTurret;
        readonly ValueBox MaxSpeed;
        readonly ValueBox MaxAcceleration;
        readonly ValueBox MaxTurnSpeed;
        readonly ValueBox CargoSpace;
        readonly ValueBox SheildsMax;
        readonly ValueBox SheildChargeRate;
        readonly ValueBox HullMax;
        readonly ValueBox MaxFuel;


        public ShipBuyConfirm2()
            : base(Vector2.Zero, "                                     Ship Details", "ShipBuyWindow2", "Shipyard")
        {

            Type = e_WindowType.SHIPBUYCONFIRM2;
            // The window is split into a 32 by 32 grid. If Size.X is 640, a unit is 20, so columns
            // 6, 16 and 26 sit at 120, 320 and 520. The rows are 8.5 for weapon slots, 14 for
            // cargo and fuel, 21 for shields and hull, and 27.5 for movement.
            float UnitX = Size.X / 32;
            float UnitY = Size.Y / 32;


            SlotsRight = new ValueBox(Size,                           new Vector2(UnitX * 6,  UnitY * 8.5f),    "Cannon Slots:",    "99999","ValueButtonLong");
            SlotsTurret = new ValueBox(Size,                          new Vector2(UnitX * 16, UnitY * 8.5f),    "Turret Slots:",    "99999", "ValueButtonLong");
            SheildsMax = new ValueBox(Size,                           new Vector2(UnitX * 6,  UnitY * 21),      "Capacity:", "99999", "ValueButtonLong");
            SheildChargeRate = new ValueBox(Size,                     new Vector2(UnitX * 16, UnitY * 21),       "Regeneration:", "99999", "ValueButtonLong");
            HullMax = new ValueBox(Size,                              new Vector2(UnitX * 26, UnitY * 21),       "Hull", "ValueButtonLong");

            CargoSpace = new ValueBox(Size,                          new Vector2(UnitX * 6,  UnitY * 14),       "Cargo:", "99999", "ValueButtonLong");
            MaxFuel = new ValueBox(Size,                              new Vector2(UnitX * 16, UnitY * 14),       "Fuel:", "99999", "ValueButtonLong");

            
            MaxTurnSpeed = new ValueBox(Size,                         new Vector2(UnitX * 6,  UnitY * 27.5f),     "Turn Rate:", "99999", "ValueButtonLong");
            MaxAcceleration = new ValueBox(Size,                      new Vector2(UnitX * 16, UnitY * 27.5f),      "Acceleration:", "99999", "ValueButtonLong");
            MaxSpeed = new ValueBox(Size,                             new Vector2(UnitX * 26, UnitY * 27.5f),      "Top Speed:", "99999","ValueButtonLong");
        }


        public override void Update()
        {
            // An inactive window reads no input and does not reposition its boxes.
            if (IsActive)
            {
                base.Update();
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // The window stays open after the trade call, because nothing on this path
                    // closes it.
                    Player.GET.TradeShip();
                }

                if (g_Controller.Get.LeftBumper == ButtonPressed.Pressed || g_Controller.Get.LeftTigger > 0.5f)
                {
                    // Either the left bumper or the left trigger pressed past halfway goes back to
                    // the SHIPBUYCONFIRM page.
                    SwapWindow(e_WindowType.SHIPBUYCONFIRM);
                }

                // Each box gets the current window Position every frame, so the boxes stay
                // anchored if the window moves.
                HullMax.Update(Position);
                SlotsRight.Update(Position);
                SlotsTurret.Update(Position);
                MaxSpeed.Update(Position);
                MaxAcceleration.Update(Position);
                MaxTurnSpeed.Update(Position);
                CargoSpace.Update(Position);
                SheildsMax.Update(Position);
                SheildChargeRate.Update(Position);
                MaxFuel.Update(Position);

            }

        }

        public override void Render()
        {
            if (IsActive)
            {
                // The window is drawn first so the box labels appear on top of it.
                base.Render();
                HullMax.RenderMergeLabels();
                SlotsRight.RenderMergeLabels();
                SlotsTurret.RenderMergeLabels();
                MaxSpeed.RenderMergeLabels();
                MaxAcceleration.RenderMergeLabels();
                MaxTurnSpeed.RenderMergeLabels();
                CargoSpace.RenderMergeLabels();
                SheildsMax.RenderMergeLabels();
                SheildChargeRate.RenderMergeLabels();
                MaxFuel.RenderMergeLabels();

            }
        }

        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            // The stats below are read again on every open, so they always match the ship
            // ShipItemIndex points at now rather than one chosen earlier.
            this.OpenWindowReal(in_CalledBy);

            // This group exists only to read slot counts, so the BASE faction is used for both
            // construction and loading.
            WeaponGroup WeaponsData = new WeaponGroup(e_ShipFaction.BASE);
            // With type Fighter and faction Pirate, the path becomes
            // "Ships//Fighter//PirateFighterweaponset".
            string AssetFile = "Ships//" + g_WindowManager.GET.ShipItemIndex->MyType + "//" + g_WindowManager.GET.ShipItemIndex->MyData.ShipFaction + g_WindowManager.GET.ShipItemIndex->MyType + "weaponset";

            // Any exception from the first load, such as a missing or malformed asset, falls back
            // to the ERROR weapon set so the slot counts can still be shown. If that fallback also
            // throws, the exception propagates out of OpenWindow.
            try
            {
                WeaponsData.SetWeaponGroup(Project_Universe_XNA.ContentLoader.g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>(AssetFile), e_ShipFaction.BASE);
            }
            catch
            {
                WeaponsData.SetWeaponGroup(
                    Project_Universe_XNA.ContentLoader.g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>("Ships//ERRORweaponset"), e_ShipFaction.BASE);
            }

            // The leading spaces pad the bare slot count, which has no unit after it, inside its
            // box.
            SlotsRight.ChangeSecondaryLabel("      " + WeaponsData.RightSlots);
            SlotsTurret.ChangeSecondaryLabel("      " + WeaponsData.CenterSlots);
            MaxSpeed.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.GetMaxSpeedForMenus().ToString() + " km/s");
            MaxAcceleration.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.Acceleration.ToString() + " m/s");
            MaxFuel.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.FuelMax.ToString() + " kL");
            MaxTurnSpeed.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.TurnSpeed.ToString() + " m/s");
            CargoSpace.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.CargoSpace.ToString() + " tonnes");
            SheildsMax.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.ShieldMax.ToString() + "GW");
            SheildChargeRate.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.ShieldChargeRate + " GW/s");
            HullMax.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex->MyData.HullMax.ToString());
        }

        /// <summary>
        /// Nothing needs clearing here, because every label is rewritten the next time the window
        /// opens.
        /// </summary>
        public override void CleanWindow()
        {
         
        }

        public override void CloseWindow()
        {
            // The window is deactivated before the manager switches windows. The window that
            // opened this one is passed along with SHIPMENU.
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHIPMENU);
        }
    }
}
