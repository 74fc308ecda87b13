/*
 * Shows a confirmation summary for the ship picked in the shipyard and lets the player buy it by
 * trading in the current ship. OpenWindow fills the labels from the first entry of
 * g_WindowManager's ShipItemIndex, the sales data keyed by the ship's long name, and the player's
 * credits and trade-in value. While the window is active, Update reads the controller: A calls
 * Player.TradeShip, and the right bumper or a trigger past half swaps to the second confirmation
 * window. The child widgets are placed on a 32 × 32 grid of the window size and are moved with the
 * window each Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.UI;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Weapons;
using Library.Galaxy_Stuff;
using Library.Props;
using Library.SalesDataLibrary;
using Library.Ships;
using Library.Weapon;

namespace Project_Universe_XNA.Menu.Planet
{
    class ShipBuyConfirm : Window
    {
        /// <summary> Description of the ship data. </summary>
        readonly TextBox Description;

        /// <summary> Displays the image of the ship in full view. </summary>
        readonly ImageBox Image;

        /// <summary> Ship Class ValueBox. </summary>
        readonly ValueBox ShipType;

        /// <summary> Ship Race ValueBox. </summary>
        readonly ValueBox ShipFaction;

        /// <summary> Ship REAL Name ValueBox. </summary>
        readonly ValueBox RealName;

        /// <summary> Ship Buy Price ValueBox. </summary>
        readonly ValueBox Price;

        /// <summary> Player Credits ValueBox. </summary>
        readonly ValueBox Credits;

        /// <summary> Ship TradeIn ValueBox. </summary>
        readonly ValueBox TradeIn;

        /// <summary> Ship Final Price ValueBox. </summary>
        readonly ValueBox FinalPrice;

        /// <summary>
        /// Widgets are made once here with placeholder text and numbers; OpenWindow overwrites them
        /// with the selected ship's data.
        /// </summary>
        public ShipBuyConfirm()
            : base(Vector2.Zero, "  Ship Summary", "ShipBuyWindow", "Shipyard")
        {
            Type = e_WindowType.SHIPBUYCONFIRM;

            // One grid step is 1/32 of the window, e.g. a 640-wide window gives 20 px steps, so
            // the image is centred at x = 220.
            float StepSizeX = Size.X / 32;
            float StepSizeY = Size.Y / 32;

            Image = new ImageBox(Position, Size, new Vector2(StepSizeX * 11, StepSizeY * 14));
            Image.ChangeMe("UNSET", "Shipyard");

            Description = new TextBox(Position, Size, new Vector2(StepSizeX * 26.5f, StepSizeY * 14), "Shipyard", "DescriptionBox", 8);
            Description.ChangeText("Ship data is not yet set. suck it up. ");

            ShipType = new ValueBox(Size, new Vector2(StepSizeX * 6, StepSizeY * 26), "Type: ", "99999", "ValueButtonLong");
            ShipFaction = new ValueBox(Size, new Vector2(StepSizeX * 16, StepSizeY * 26), "Faction: ", "99999", "ValueButtonLong");
            RealName = new ValueBox(Size, new Vector2(StepSizeX * 26, StepSizeY * 26), "Name: ", "ValueButtonLong");

            Price = new ValueBox(Size, new Vector2(StepSizeX * 6, StepSizeY * 28), "Price: ", 99999, "ValueButtonLong");
            Credits = new ValueBox(Size, new Vector2(StepSizeX * 16, StepSizeY * 28), "Credits: ", 99999, "ValueButtonLong");
            TradeIn = new ValueBox(Size, new Vector2(StepSizeX * 26, StepSizeY * 28), "Trade-in: ", 99999, "ValueButtonLong");
            FinalPrice = new ValueBox(Size, new Vector2(StepSizeX * 16, StepSizeY * 30), "Final Price: ", 99999, "ValueButtonLong");
        }
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                // Buying happens on the A press; this window does not check credits against the
                // final price itself.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    Player.GET.TradeShip();
                }
                if ((g_Controller.Get.RightBumper == ButtonPressed.Pressed || g_Controller.Get.RightTigger > .5f))
                {
                    SwapWindow(e_WindowType.SHIPBUYCONFIRM2);
                }
                // Each child gets the current window position so it stays in place when the window
                // moves.
                Image.Update(Position);
                Description.Update(Position);
                FinalPrice.Update(Position);
                Credits.Update(Position);
                TradeIn.Update(Position);
                Price.Update(Position);
                RealName.Update(Position);
                ShipType.Update(Position);
                ShipFaction.Update(Position);
            }
        }
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                Image.Render();
                Description.Render(true);
                Price.RenderMergeLabels();
                TradeIn.RenderMergeLabels();
                Credits.RenderMergeLabels();
                RealName.RenderMergeLabels();
                FinalPrice.RenderMergeLabels();
                ShipType.RenderMergeLabels();
                ShipFaction.RenderMergeLabels();
            }
        }
        public override unsafe void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
            // The full-size image asset is the ship's long name with "huge" appended.
            Image.ChangeMe(g_WindowManager.GET.ShipItemIndex[0].GetLongName() + "huge", "Shipyard");
            // Ships missing from the sales data get an error description instead of a lookup
            // failure.
            if (g_SalesDataLibrary.GET.ShipsData.ContainsKey(g_WindowManager.GET.ShipItemIndex[0].GetLongName()))
            {
                Description.ChangeText(g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex[0].GetLongName()].Description);

            }
            else
            {
                Description.ChangeText("Cannot load description for: " + g_WindowManager.GET.ShipItemIndex[0].GetLongName());
            }
            WeaponGroup WG = new WeaponGroup(e_ShipFaction.BASE);
            try
            {
                // Loads the weapon set from Ships//{type}//{faction}{type}weaponset; any exception
                // during the load falls back to the ERRORweaponset asset.
                WG.SetWeaponGroup(g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>(@"Ships//" + g_WindowManager.GET.ShipItemIndex[0].MyType + @"//" +
                    g_WindowManager.GET.ShipItemIndex[0].MyData.ShipFaction + g_WindowManager.GET.ShipItemIndex[0].MyType + "weaponset"), e_ShipFaction.BASE);
            }
            catch
            {
                WG.SetWeaponGroup(g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>(@"Ships//ERRORweaponset"), e_ShipFaction.BASE);
            }

            if (g_SalesDataLibrary.GET.ShipsData.ContainsKey(g_WindowManager.GET.ShipItemIndex[0].GetLongName()))
            {
                Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex[0].GetLongName()].BaseValue);
                // Final price is the base price minus the trade-in value of the current ship, e.g.
                // 50000 − 12000 = 38000; it goes negative when the trade-in is worth more.
                FinalPrice.ChangeSecondaryLabel(g_SalesDataLibrary.GET.ShipsData[g_WindowManager.GET.ShipItemIndex[0].GetLongName()].BaseValue - Player.GET.ValueShip(false));
            }
            else
            {
                // Both price fields show the error text when the ship has no sales entry, while
                // credits and trade-in below are still filled.
                Price.ChangeSecondaryLabel("ERROR!");
                FinalPrice.ChangeSecondaryLabel("ERROR!");
            }
            Credits.ChangeSecondaryLabel(Player.GET.Credits);
            TradeIn.ChangeSecondaryLabel(Player.GET.ValueShip(false));

            RealName.ChangeSecondaryLabel(Player.GET.MyShip.GetRealName(g_WindowManager.GET.ShipItemIndex[0].Get_Type(), g_WindowManager.GET.ShipItemIndex[0].MyType));
            ShipType.ChangeSecondaryLabel(g_EnumTranslator.GetShipType(g_WindowManager.GET.ShipItemIndex[0].MyType));
            // The faction shows as the lower-case enum name.
            ShipFaction.ChangeSecondaryLabel(g_WindowManager.GET.ShipItemIndex[0].MyData.ShipFaction.ToString().ToLower());
        }
        public override void CleanWindow()
        {
        }
        /// <summary>
        /// Deactivates this window and has the window manager change from the caller with SHIPMENU
        /// as the target type.
        /// </summary>
        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHIPMENU);
        }
    }
}
