/*
 * Shows a planet's upgrade stock as a grid of buttons. The controller moves a highlight over the
 * filled cells, and the highlighted upgrade's picture, name, price and stock appear beside the
 * grid. OpenWindow must run first: it names each button's sprite after the upgrade type in the
 * matching slot of the current planet's data. Update and Render then treat any button still named
 * "UNSET" as an empty cell. Grid cell (X, Y) and the planet's upgrade slot share one row-major
 * index, which Update hands to the window manager before switching to the buy window.
 */
using Library.Constants;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;

namespace Project_Universe_XNA.Menu
{
    internal class UpgradeShop : Window
    {
        private readonly ImageBox UpgradeBigView;
        /// <summary>
        /// Indexed [column, row] and sized ButtonsX by ButtonsY from the shared constants.
        /// </summary>
        private readonly Button[,] UpgradeButtons;
        private readonly int ButtonsX = Consts.GET.MaxHorizontalItems;
        private readonly int ButtonsY = Consts.GET.MaxVerticalItems;
        /// <summary>
        /// Column (X) and row (Y) of the highlighted button; CleanWindow resets it to (0, 0).
        /// </summary>
        private Point Selection;
        private readonly ValueBox Price;
        private readonly ValueBox UpgradeName;
        private readonly ValueBox Stock;

        public UpgradeShop() : base(Vector2.Zero, "Buy Upgrades", "UpgradeShop", "UpgradeShop")
        {
            Type = e_WindowType.UPGRADESHOP;

            Selection = Point.Zero;

            // The layout unit is one thirty-second of the window size, so every position below is
            // given in those units.
            Vector2 MarkerScale = new Vector2((Size.X / 32f), (Size.Y / 32f));

            UpgradeButtons = new Button[ButtonsX, ButtonsY];

            // i and k step by 5, so buttons sit five units apart and i / 5 and k / 5 give back the
            // array indices. Button [1, 2], for example, lands at (5 + 3, 10 + 5) = (8, 15) units.
            for (int i = 0, j = ButtonsX * 5; i < j; i += 5)
            {

                for (int k = 0, l = ButtonsY * 5; k < l; k += 5)
                {
                    Vector2 Pos = new Vector2((i + 3) * MarkerScale.X, (k + 5) * MarkerScale.Y);
                    UpgradeButtons[i / 5, k / 5] = new Button(Pos, Size, "UNSET", "UpgradeShop", 0.5f);
                }
            }
            // The detail panel stands in column 27, right of the grid: the picture at row 10, then
            // the name, price and stock at rows 17, 19 and 21.
            UpgradeBigView = new ImageBox(Position, Size, new Vector2((MarkerScale.X * 27), (MarkerScale.Y * 10)));
            UpgradeBigView.ChangeMe("UNSET", "UpgradeShop");
            this.UpgradeName = new ValueBox(Size, new Vector2((27 * MarkerScale.X), (17 * MarkerScale.Y)), "UPGRADE-NAME", "ValueButtonExtendedBland");
            this.Price = new ValueBox(Size, new Vector2((27 * MarkerScale.X), (19 * MarkerScale.Y)), "Price", "99999", "ValueButtonExtended");
            this.Stock = new ValueBox(Size, new Vector2((27 * MarkerScale.X), (21 * MarkerScale.Y)), "Stock", "99999", "ValueButtonExtended");
        }

        /// <summary>
        /// Marked unsafe because GetUpgradeItem returns a pointer whose fields are read with -&gt;.
        /// </summary>
        public unsafe override void Update()
        {
            if (IsActive == true)
            {
                // A move is taken only if the next cell is inside the grid and holds an upgrade,
                // so the highlight never rests on an empty cell.
                if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
                {
                    int Next = Selection.Y + 1;
                    if (Next <= ButtonsY - 1)
                    {
                        if (UpgradeButtons[Selection.X, Next].Get_Sprite() != "UNSET")
                            Selection.Y += 1;
                    }
                }
                if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
                {
                    int Next = Selection.Y - 1;
                    if (Next >= 0)
                    {
                        if (UpgradeButtons[Selection.X, Next].Get_Sprite() != "UNSET")
                            Selection.Y -= 1;
                    }
                }
                if (g_Controller.Get.DLeft.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.LEFT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    int Next = Selection.X - 1;
                    if (Next >= 0)
                    {
                        if (UpgradeButtons[Next, Selection.Y].Get_Sprite() != "UNSET")
                            Selection.X -= 1;
                    }
                }
                if (g_Controller.Get.DRight.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.RIGHT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    int Next = Selection.X + 1;
                    if (Next <= ButtonsX - 1)
                    {
                        if (UpgradeButtons[Next, Selection.Y].Get_Sprite() != "UNSET")
                            Selection.X += 1;
                    }
                }

                // Every button is cleared and only the current one is selected again, so exactly
                // one button is highlighted after each update.
                for (int X = 0; X < ButtonsX; X++)
                {
                    for (int Y = 0; Y < ButtonsY; Y++)
                    {
                        UpgradeButtons[X, Y].Deselect();
                    }
                }

                // Row-major slot index, the same one OpenWindow uses: with 4 columns, cell (1, 2)
                // is slot 1 + 4 * 2 = 9.
                int WhatWasSelected = Selection.X + Consts.GET.MaxHorizontalItems * Selection.Y;
                UpgradeButtons[Selection.X, Selection.Y].Select();

                UpgradeBigView.ChangeMe(UpgradeButtons[Selection.X, Selection.Y].Get_Sprite());
                // The raw type name is shown first; for a real upgrade the block below replaces it
                // with the catalogue's item name.
                this.UpgradeName.ChangeLabel(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(WhatWasSelected)->Get_Type().ToString());

                e_UpgradeType ThisUpgrade = g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(WhatWasSelected)->Get_Type();
                // For an UNSET slot the price and stock boxes keep whatever text they held before.
                if (ThisUpgrade != e_UpgradeType.UNSET)
                {
                    Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[ThisUpgrade].BaseValue);
                    this.UpgradeName.ChangeLabel(g_SalesDataLibrary.GET.UpgradesData[ThisUpgrade].ItemName);
                    this.Stock.ChangeSecondaryLabel(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(WhatWasSelected)->AmountToSell.ToString());
                }

                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if (UpgradeButtons[Selection.X, Selection.Y].Get_Sprite() != "UNSET")
                    {
                        // The buy window reads the chosen slot from the window manager, so the
                        // index is stored before the swap.
                        g_WindowManager.GET.UpgradeIndex = WhatWasSelected;
                        SwapWindow(e_WindowType.UPGRADEBUY);
                    }
                }
                // The right bumper, or the right trigger pressed at least halfway, opens the
                // selling window.
                if (g_Controller.Get.RightBumper == ButtonPressed.Pressed
                || g_Controller.Get.RightTigger >= 0.5f)
                {
                    int NumberOfUpgrades = 0;
                    // Counts from 1, so type value 0 is not included; the sum covers every upgrade
                    // type below COUNT. The sales window opens only if the player owns at least
                    // one upgrade, otherwise the fail cue plays.
                    for (int i = 1; i < (int)e_UpgradeType.COUNT; i++)
                    {
                        NumberOfUpgrades += Player.GET.GetUpgradeQuantity((e_UpgradeType)i);
                    }
                    if (NumberOfUpgrades > 0)
                    {
                        SwapWindow(e_WindowType.UPGRADESALES);
                    }
                    else
                    {
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuFail);
                    }
                }

                // Child controls are placed relative to the window's Position each frame;
                // base.Update runs after them.
                UpgradeBigView.Update(Position);

                for (int X = 0; X < ButtonsX; X++)
                {
                    for (int Y = 0; Y < ButtonsY; Y++)
                    {
                        UpgradeButtons[X, Y].Update(Position);
                    }
                }
                this.UpgradeName.Update(Position);
                this.Price.Update(Position);
                this.Stock.Update(Position);

                base.Update();
            }
        }

        public override void Render()
        {
            if (IsActive == true)
            {

                // The base window is drawn first, so the panel and buttons appear on top of it.
                base.Render();

                UpgradeBigView.Render();

                for (int X = 0; X < ButtonsX; X++)
                {
                    for (int Y = 0; Y < ButtonsY; Y++)
                    {
                        // Empty cells are not drawn.
                        if (UpgradeButtons[X, Y].Get_Sprite() != "UNSET")
                        {
                            UpgradeButtons[X, Y].Render();
                        }
                    }
                }
                this.UpgradeName.Render();
                this.Price.Render();
                this.Stock.Render();
            }
        }

        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            int ThisUpgrade = 0;
            for (int X = 0; X < Consts.GET.MaxHorizontalItems; X++)
            {
                for (int Y = 0; Y < Consts.GET.MaxVerticalItems; Y++)
                {
                    // Same row-major index that Update uses, so the button at (X, Y) shows slot X
                    // + MaxHorizontalItems * Y.
                    ThisUpgrade = X + Y * Consts.GET.MaxHorizontalItems;
                    string name = g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(ThisUpgrade)->Get_Type().ToString();
                    // The sprite name becomes the enum name, so an empty slot's button is named
                    // "UNSET" and is skipped by navigation and Render.
                    UpgradeButtons[X, Y].EditButtonAppearance(name);
                }
            }

            base.OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {

            for (int X = 0; X < ButtonsX; X++)
            {
                for (int Y = 0; Y < ButtonsY; Y++)
                {
                    UpgradeButtons[X, Y].Deselect();
                }
            }

            // Clearing the caller and the selection makes the next opening start at the top-left
            // cell.
            WhoCalledMe = e_WindowType.UNSET;
            Selection = Point.Zero;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;

            // Hands control back to whichever window opened this one, with SHOPSMENU passed as the
            // second argument.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHOPSMENU);
        }
    }
}
