// The gun shop's buy side (WEAPONSHOP): a grid of the planet's weapon items; A opens WeaponShopPurchase for the chosen item, RB/RT the sell side (WeaponSalesShop), as UpgradeShop does for upgrades.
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
    /// <summary>
    /// A grid shop in which the button at (X, Y) stands for the planet weapon item X +
    /// MaxHorizontalItems * Y. A button whose sprite is "UNSET" is an empty slot, which is not
    /// drawn, selected or bought.
    /// </summary>
    internal class WeaponShop : Window
    {
        private readonly ImageBox WeaponBigView;
        private readonly Button[,] WeaponButtons;
        /// <summary>
        /// The grid size is read from Consts once, when the window is built.
        /// </summary>
        private readonly int ButtonsX = Consts.GET.MaxHorizontalItems;
        private readonly int ButtonsY = Consts.GET.MaxVerticalItems;
        private Point Selection;
        private readonly ValueBox WeaponName;
        private readonly ValueBox Price;

        public WeaponShop()
            : base(Vector2.Zero, "                          Buy Weapons", "WeaponWindow", "WeaponShop")
        {
            Type = e_WindowType.WEAPONSHOP;

            Selection = Point.Zero;

            Vector2 TileSize = new Vector2(Size.X / 32, Size.Y / 32);

            WeaponButtons = new Button[ButtonsX, ButtonsY];

            // i and k count tiles in steps of 5, and i / 5 and k / 5 give the grid cell. Buttons
            // are therefore 5 tiles apart, starting from tile (12, 5): cell (1, 2) has i 5 and k
            // 10, and sits at tile (17, 15).
            for (int i = 0, j = ButtonsX * 5; i < j; i += 5)
            {
                for (int k = 0, l = ButtonsY * 5; k < l; k += 5)
                {
                    Vector2 Pos = new Vector2((i + 12) * TileSize.X, (k + 5) * TileSize.Y);
                    WeaponButtons[i / 5, k / 5] = new Button(Pos, Size, "UNSET", "WeaponShop", 0.5f);
                }
            }
            // The big view sits 5 tiles in and 10 tiles down, left of the grid and above the name
            // (tile row 15) and the price (row 17).
            WeaponBigView = new ImageBox(Position, Size, new Vector2(TileSize.X * 5, TileSize.Y * 10));
            WeaponBigView.ChangeMe("UNSET", "WeaponShop");
            WeaponName = new ValueBox(Size, new Vector2(5 * TileSize.X, 15 * TileSize.Y), "WEAPON-NAME", "ValueButtonExtendedBland");
            Price = new ValueBox(Size, new Vector2(5 * TileSize.X, 17 * TileSize.Y), "Price", "99999", "ValueButtonExtended");
        }

        /// <summary>
        /// Moves the selection one step on a grid of buttons with the D-pad or the left stick, onto filled
        /// buttons only, and selects that button alone. The sell-side WeaponSalesShop moves the same way.
        /// </summary>
        internal static void MoveSelection(ref Point in_Selection, Button[,] in_Buttons)
        {
            // The grid size comes from the array, so any window can pass its own grid.
            int ButtonsX = in_Buttons.GetLength(0);
            int ButtonsY = in_Buttons.GetLength(1);

            if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
            {
                // A move happens only if the next cell is inside the grid and filled. From (0, 0)
                // with (0, 1) empty, pressing down leaves the selection at (0, 0).
                if (in_Selection.Y + 1 <= ButtonsY - 1 && in_Buttons[in_Selection.X, in_Selection.Y + 1].Get_Sprite() != "UNSET")
                    in_Selection.Y += 1;
            }
            if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
            {
                if (in_Selection.Y - 1 >= 0 && in_Buttons[in_Selection.X, in_Selection.Y - 1].Get_Sprite() != "UNSET")
                    in_Selection.Y -= 1;
            }
            if (g_Controller.Get.DLeft.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.LEFT.Get_State_Menu == ButtonPressed.Pressed)
            {
                if (in_Selection.X - 1 >= 0 && in_Buttons[in_Selection.X - 1, in_Selection.Y].Get_Sprite() != "UNSET")
                    in_Selection.X -= 1;
            }
            if (g_Controller.Get.DRight.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.RIGHT.Get_State_Menu == ButtonPressed.Pressed)
            {
                if (in_Selection.X + 1 <= ButtonsX - 1 && in_Buttons[in_Selection.X + 1, in_Selection.Y].Get_Sprite() != "UNSET")
                    in_Selection.X += 1;
            }

            // All buttons are deselected first, so exactly one button, the current one, ends up
            // selected.
            for (int X = 0; X < ButtonsX; X++)
            {
                for (int Y = 0; Y < ButtonsY; Y++)
                {
                    in_Buttons[X, Y].Deselect();
                }
            }
            in_Buttons[in_Selection.X, in_Selection.Y].Select();
        }

        public unsafe override void Update()
        {
            if (IsActive)
            {
                MoveSelection(ref Selection, WeaponButtons);

                // This uses the same indexing as OpenWindow, since ButtonsX is MaxHorizontalItems.
                // With 4 across, Selection (2, 1) is item 6.
                int WhatWasSelected = Selection.X + Consts.GET.MaxHorizontalItems * Selection.Y;

                // The big picture shows the selected button's sprite, which is the weapon type's
                // name.
                WeaponBigView.ChangeMe(WeaponButtons[Selection.X, Selection.Y].Get_Sprite());

                e_WeaponType ThisWeapon = g_WindowManager.GET.CurrentPlanetData.WeaponItems.GetWeaponItem(WhatWasSelected)->MyType;
                // For an empty item, the name and price keep what was last shown.
                if (ThisWeapon != e_WeaponType.UNSET)
                {
                    WeaponName.ChangeLabel(g_SalesDataLibrary.GET.WeaponsData[ThisWeapon].ItemName);
                    Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.WeaponsData[ThisWeapon].BaseValue);
                }

                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // A buys only from a filled slot. The item's pointer is left in the window
                    // manager for the purchase window to read.
                    if (WeaponButtons[Selection.X, Selection.Y].Get_Sprite() != "UNSET")
                    {
                        g_WindowManager.GET.WeaponItemIndex = g_WindowManager.GET.CurrentPlanetData.WeaponItems.GetWeaponItem(WhatWasSelected);
                        SwapWindow(e_WindowType.WEAPONSHOPPURCHASE);
                    }
                }
                // The right bumper, or a right trigger at 0.5 or more, opens the sell side, but
                // only when the ship has at least one mounted weapon. Otherwise the fail sound
                // plays and the window stays.
                if (g_Controller.Get.RightBumper == ButtonPressed.Pressed
                || g_Controller.Get.RightTigger >= 0.5f)
                {
                    int NumberOfWeapons = 0;
                    for (int i = 0; i < GameConstants.c_MaxWeapons; i++)
                    {
                        if (!Player.GET.MyShip.Weapons.MountedWeapons[i].IsEmpty())
                            NumberOfWeapons++;
                    }
                    if (NumberOfWeapons > 0)
                    {
                        SwapWindow(e_WindowType.WEAPONSALESSHOP);
                    }
                    else
                    {
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuFail);
                    }
                }

                WeaponBigView.Update(Position);

                for (int X = 0; X < ButtonsX; X++)
                {
                    for (int Y = 0; Y < ButtonsY; Y++)
                    {
                        WeaponButtons[X, Y].Update(Position);
                    }
                }
                WeaponName.Update(Position);
                Price.Update(Position);

                base.Update();
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();

                WeaponBigView.Render();

                for (int X = 0; X < ButtonsX; X++)
                {
                    for (int Y = 0; Y < ButtonsY; Y++)
                    {
                        // Empty slots are not drawn, though they are still updated above.
                        if (WeaponButtons[X, Y].Get_Sprite() != "UNSET")
                        {
                            WeaponButtons[X, Y].Render();
                        }
                    }
                }
                WeaponName.Render();
                Price.Render();
            }
        }

        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            for (int X = 0; X < ButtonsX; X++)
            {
                for (int Y = 0; Y < ButtonsY; Y++)
                {
                    // Each button's sprite is set to the item's weapon type name, so an item of
                    // type UNSET gives the "UNSET" sprite that marks an empty slot everywhere else
                    // in this class.
                    WeaponButtons[X, Y].EditButtonAppearance(g_WindowManager.GET.CurrentPlanetData.WeaponItems.GetWeaponItem(X + Y * ButtonsX)->MyType.ToString());
                }
            }

            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            // Deselecting every button and resetting Selection to (0, 0) makes the next opening
            // start at the first cell.
            for (int X = 0; X < ButtonsX; X++)
            {
                for (int Y = 0; Y < ButtonsY; Y++)
                {
                    WeaponButtons[X, Y].Deselect();
                }
            }

            WhoCalledMe = e_WindowType.UNSET;
            Selection = Point.Zero;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;

            // Hands the caller and SHOPSMENU to the window manager's ChangeWindow.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHOPSMENU);
        }
    }
}
