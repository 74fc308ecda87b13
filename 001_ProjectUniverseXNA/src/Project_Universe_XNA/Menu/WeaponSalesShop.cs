/*
 * Lets the player pick one of their ship's mounted weapons to sell. OpenWindow packs the non-empty
 * weapon slots into a grid of buttons and records each button's slot index in PlayerIndexArray.
 * Update moves the selection and shows the chosen weapon's stats. Pressing A stores that slot
 * index in CurrentSelectionIndex and switches to the selling window; a bumper or trigger swaps to
 * the buying shop. Closing resets the selection and returns to the caller through the window
 * manager.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.Spritebooks;
using Library.Constants;
using Library.Galaxy_Stuff;
using Library.Weapon;
namespace Project_Universe_XNA.Menu
{
    class WeaponSalesShop : Window
    {
        #region Fields

        private readonly ImageBox WeaponBigView;

        /// <summary>
        /// Grid of weapon buttons. A button whose sprite is "UNSET" marks a cell with no weapon.
        /// </summary>
        private readonly Button[,] SaleWeapons;

        private Point Selection;

        /// <summary>
        /// Maps each grid cell to an index in MountedWeapons. 999 marks an empty cell, and such a
        /// cell is never used to look up a weapon because its sprite is "UNSET".
        /// </summary>
        private readonly int[,] PlayerIndexArray;

        private readonly ValueBox Damage;
        private readonly ValueBox WeaponType;
        private readonly ValueBox AmmonBased;
        private readonly ValueBox FireRate;
        private readonly ValueBox Range;

        /// <summary>
        /// Grid size comes from Consts, and every array and loop in this window is sized from these
        /// values.
        /// </summary>
        private readonly int ButtonsX = Consts.GET.MaxHorizontalItems;
        private readonly int ButtonsY = Consts.GET.MaxVerticalItems;

        #endregion Fields

        #region Constructors

        public WeaponSalesShop()
            : base(Vector2.Zero, "                          Sell Weapons", "WeaponWindowSales", "WeaponShop")
        {
            Type = e_WindowType.WEAPONSALESSHOP;
            Selection = Point.Zero;
            // The window's Size is split into a 32×32 tile grid, and every widget below is placed
            // in tile units.
            Vector2 TileSize = new Vector2(Size.X / 32, Size.Y / 32);

            SaleWeapons = new Button[ButtonsX, ButtonsY];
            PlayerIndexArray = new int[ButtonsX, ButtonsY];
            // The loop steps in tile units and divides back down, so button (a, b) sits at tile
            // (5a + 12, 5b + 5); button [1, 2] is placed at tile (17, 15).
            int TilesPerButton = 5;        //Decides the number of tiles between Edge of background
            for (int i = 0; i < ButtonsX * TilesPerButton; i += TilesPerButton)
            {
                for (int j = 0; j < ButtonsY * TilesPerButton; j += TilesPerButton)
                {

                    SaleWeapons[i / TilesPerButton, j / TilesPerButton] = new Button(
                                                new Vector2((i + 12) * TileSize.X, (j + 5) * TileSize.Y), Size,
                                                " ", "UNSET", "WeaponShop", Color.Blue, 0.5f);
                }
            }

            // The stat boxes share tile column 5 and sit two tiles apart in rows 15–23, below the
            // big weapon image at row 10.
            WeaponType = new ValueBox(Size, new Vector2(5 * TileSize.X, 15 * TileSize.Y), "Weapon Type", "ValueButtonExtendedBland");
            AmmonBased = new ValueBox(Size, new Vector2(5 * TileSize.X, 23 * TileSize.Y), "Ammo Use:", "99999", "ValueButtonExtended");
            Damage = new ValueBox(Size, new Vector2(5 * TileSize.X, 19 * TileSize.Y), "Damage", "99999", "ValueButtonExtended");
            FireRate = new ValueBox(Size, new Vector2(5 * TileSize.X, 17 * TileSize.Y), "Fire Rate", "99999", "ValueButtonExtended");
            Range = new ValueBox(Size, new Vector2(5 * TileSize.X, 21 * TileSize.Y), "Range", "99999", "ValueButtonExtended");
            WeaponBigView = new ImageBox(Position, Size, new Vector2(TileSize.X * 5, TileSize.Y * 10));
            WeaponBigView.ChangeMe("UNSET", "WeaponShop");

        }

        #endregion Constructors

        #region Public Methods

        public override void Update()
        {
            if (IsActive)
            {
                // MoveSelection updates Selection in place before the image and stats read it, so
                // they show the cell the player just moved to.
                WeaponShop.MoveSelection(ref Selection, SaleWeapons);
                WeaponBigView.ChangeMe(SaleWeapons[Selection.X, Selection.Y].Get_Sprite());

                // Stats are shown only for a cell holding a weapon; an empty cell leaves the
                // previous stats on screen.
                if (SaleWeapons[Selection.X, Selection.Y].Get_Sprite() != "UNSET")
                {
                    str_Weapon ThisWeapon = Player.GET.MyShip.Weapons.MountedWeapons[PlayerIndexArray[Selection.X, Selection.Y]];
                    WeaponType.ChangeLabel(Library.SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[ThisWeapon.GetWeaponType()].ItemName);
                    // Ammo-based weapons show their remaining ammo, and other weapons show "No".
                    AmmonBased.ChangeSecondaryLabel(ThisWeapon.IsAmmoBased ? ThisWeapon.GetAmmoLeft.ToString() : "No");
                    Damage.ChangeSecondaryLabel(ThisWeapon.BulletReference.Damage.ToString());
                    FireRate.ChangeSecondaryLabel(Math.Round(ThisWeapon.GetFireRatePerSecondFloat(), 2).ToString());
                    Range.ChangeSecondaryLabel(ThisWeapon.GetBulletRange().ToString());

                    // Pressing A passes the real slot index, not the grid position, because empty
                    // slots were skipped when the grid was filled.
                    if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                        OpenSellingWindow(PlayerIndexArray[Selection.X, Selection.Y]);
                }
                // The left bumper, or the left trigger pressed at least halfway, switches to the
                // buying shop.
                if (g_Controller.Get.LeftBumper == ButtonPressed.Pressed || g_Controller.Get.LeftTigger >= .5f)
                    SwapWindow(e_WindowType.WEAPONSHOP);

                // Every widget gets the window's current Position each frame, so they follow the
                // window.
                WeaponBigView.Update(Position);
                for (int i = 0; i < ButtonsX; i++)
                {
                    for (int j = 0; j < ButtonsY; j++)
                    {
                        SaleWeapons[i, j].Update(Position);
                    }
                }
                AmmonBased.Update(Position);
                Damage.Update(Position);
                WeaponType.Update(Position);
                FireRate.Update(Position);
                Range.Update(Position);

                base.Update();
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();

                WeaponBigView.Render();

                for (int i = 0; i < ButtonsX; i++)
                {
                    for (int j = 0; j < ButtonsY - 1; j++)
                    {
                        // Only cells holding a weapon are drawn, each showing the stack quantity
                        // of its mounted weapon.
                        if (SaleWeapons[i, j].Get_Sprite() != "UNSET" && SaleWeapons[i, j].Get_Sprite() != "Unset")
                            SaleWeapons[i, j].Render(Player.GET.MyShip.Weapons.MountedWeapons[PlayerIndexArray[i, j]].StackQuantity);
                    }
                }

                AmmonBased.Render();
                Damage.Render();
                WeaponType.Render();
                FireRate.Render();
                Range.Render();

            }
        }

        #endregion Public Methods

        #region Abstract

        /// <summary>
        /// Fills the grid row by row from MountedWeapons, skipping EMPTYSLOT entries. PlusIndex is
        /// the cell's row-major number and YesWeapons counts the empty slots skipped so far, so the
        /// cell shows slot PlusIndex + YesWeapons. For slots [Laser, EMPTY, Missile], cell 0 gets
        /// slot 0, and cell 1 skips slot 1 (YesWeapons becomes 1) and gets slot 2.
        /// </summary>
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            int PlusIndex = 0;
            int YesWeapons = 0;

            string Check = "UNSET";


            for (int j = 0; j < Consts.GET.MaxVerticalItems; j++)
            {
                for (int i = 0; i < Consts.GET.MaxHorizontalItems; i++)
                {

                    PlusIndex = i + j * ButtonsX;


                    if (PlusIndex + YesWeapons < GameConstants.c_MaxWeapons)
                    {
                        // The bound test comes first, so the slot is never read past c_MaxWeapons.
                        while (YesWeapons + PlusIndex < GameConstants.c_MaxWeapons && Player.GET.MyShip.Weapons.MountedWeapons[YesWeapons + PlusIndex].GetWeaponType() == e_WeaponType.EMPTYSLOT)
                        {
                            YesWeapons++;
                        }
                        if (PlusIndex + YesWeapons < GameConstants.c_MaxWeapons)
                        {

                            Check = Player.GET.MyShip.Weapons.MountedWeapons[YesWeapons + PlusIndex].GetWeaponType().ToString();
                            SaleWeapons[i, j].EditButtonAppearance(Check);
                            PlayerIndexArray[i, j] = YesWeapons + PlusIndex;

                        }
                        else
                        {
                            // Cells left over once the slots run out are marked UNSET with index
                            // 999, so Update and Render skip them.
                            SaleWeapons[i, j].EditButtonAppearance(Check, Color.White, "UNSET");
                            PlayerIndexArray[i, j] = 999;
                        }
                    }
                    else
                    {
                        SaleWeapons[i, j].EditButtonAppearance(Check, Color.White, "UNSET");
                        PlayerIndexArray[i, j] = 999;
                    }
                }
            }

            // The grid is rebuilt before the window opens, so it matches the ship's current
            // weapons each time.
            OpenWindowReal(in_CalledBy);

        }

        public override void CleanWindow()
        {
            for (int i = 0; i < ButtonsX; i++)
            {
                for (int j = 0; j < ButtonsY; j++)
                {
                    SaleWeapons[i, j].Deselect();
                }
            }
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            // The selection is reset so the next opening starts at the top-left cell.
            Selection = Point.Zero;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHOPSMENU);
        }

        /// <summary>
        /// Deactivates this window and leaves the mounted-weapon index in CurrentSelectionIndex
        /// before switching to the selling window.
        /// </summary>
        public void OpenSellingWindow(int in_WeaponItemIndex)
        {
            IsActive = false;

            CurrentSelectionIndex = in_WeaponItemIndex;
            g_WindowManager.GET.ChangeWindow(Type, e_WindowType.WEAPONSHOPSELLING);

        }
        #endregion Abstract
    }
}
