/*
 * Runs the sell-upgrades grid. OpenWindow fills a fixed grid of buttons with the upgrade types the
 * player owns, in enum order, and marks the cells left over as "UNSET". Each active Update moves
 * the selection with the d-pad or left stick onto neighbouring cells that are not "UNSET". It maps
 * the selected button's sprite name back to an upgrade type and shows that type's image, name,
 * price and mass from the sales data. Pressing A hands the type to the sell window. The left
 * bumper, a half-pressed left trigger or owning no upgrades swaps back to the upgrade shop, and
 * CloseWindow returns to the window that opened this one.
 */
using System.Collections.Generic;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Library.Constants;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Library.SalesDataLibrary;

namespace Project_Universe_XNA.Menu
{
    class UpgradeShopSales : Window
    {
        /// <summary>
        /// Snapshot of the quantities the player owns, rebuilt by SetUpgradesList on each open;
        /// only types with a quantity above zero become keys.
        /// </summary>
        private readonly Dictionary<e_UpgradeType, int> PlayerUpgrades = new Dictionary<e_UpgradeType, int>();
        /// <summary>
        /// Indexed [column, row], with MaxHorizontalItems columns and MaxVerticalItems rows.
        /// </summary>
        readonly Button[,] UpgradeButtons;
        /// <summary>
        /// X is the column and Y the row; CleanWindow puts it back on the top-left cell.
        /// </summary>
        Point Selection = Point.Zero;
        readonly ImageBox UpgradeBigView;
        /// <summary>
        /// The type under the selection, or UNSET when the selected sprite names no listed upgrade.
        /// </summary>
        public e_UpgradeType SalesIndex;
        readonly int ButtonsX = Consts.GET.MaxHorizontalItems;
        readonly int ButtonsY = Consts.GET.MaxVerticalItems;
        readonly ValueBox Price, UpgradeName, UpgradeMAss;
        public UpgradeShopSales()
            : base(Vector2.Zero, "                         Sell Upgrades", "UpgradeShopSale", "UpgradeShop")
        {
            Type = e_WindowType.UPGRADESALES;
            Vector2 ButtonScaler;
            // One layout unit is a thirty-second of the window's width or height.
            ButtonScaler = new Vector2(Size.X / 32, Size.Y / 32);
            UpgradeButtons = new Button[Consts.GET.MaxHorizontalItems, Consts.GET.MaxVerticalItems];
            // The counters step by 5 so that i / 5 is the column; for example, column 2 has i = 10
            // and sits at (10 + 12) × ButtonScaler.X, and row 1 sits at (5 + 5) × ButtonScaler.Y.
            for (int i = 0; i < Consts.GET.MaxHorizontalItems * 5; i += 5)
            {
                for (int j = 0; j < Consts.GET.MaxVerticalItems * 5; j += 5)
                {
                    UpgradeButtons[i / 5, j / 5] = new Button(new Vector2(((i + 12) * ButtonScaler.X),
                        ((j + 5) * ButtonScaler.Y)), this.Size, "UNSET", "UpgradeShop", .5f);
                }
            }
            UpgradeBigView = new ImageBox(this.Position, this.Size, new Vector2(ButtonScaler.X * 5f,
                ButtonScaler.Y * 10f));
            UpgradeBigView.ChangeMe("UNSET", "UpgradeShop");
            UpgradeName = new ValueBox(this.Size, new Vector2(ButtonScaler.X * 5f,
                ButtonScaler.Y * 17), "UPGRADE-NAME", "ValueButtonExtendedBland");
            Price = new ValueBox(this.Size, new Vector2(ButtonScaler.X * 5f,
                ButtonScaler.Y * 19), "Price", "99999", "ValueButtonExtended");
            UpgradeMAss = new ValueBox(this.Size, new Vector2(ButtonScaler.X * 5, ButtonScaler.Y * 21), "Mass",
                "99999", "ValueButtonExtended");
        }
        public override void Update()
        {
            if (IsActive)
            {
                int playerupgrades = 0; int i;
                // Sums the quantities of every type from 1 up to but not including COUNT, skipping
                // enum value 0.
                for (i = 1; i < (int)e_UpgradeType.COUNT; i++)
                {
                    playerupgrades += Player.GET.GetUpgradeQuantity((e_UpgradeType)i);
                }
                if (playerupgrades <= 0)
                    this.SwapWindow(e_WindowType.UPGRADESHOP);
                //forwardmovement
                if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // A move happens only when the neighbouring cell is inside the grid and its
                    // sprite is not "UNSET", so the selection stays on cells that hold owned
                    // upgrades.
                    if ((Selection.Y + 1) <= ButtonsY - 1 &&
                         UpgradeButtons[Selection.X, Selection.Y + 1].Get_Sprite() != "UNSET") Selection.Y++;
                }
                if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
                {//backwardmovement
                    if ((Selection.Y - 1) >= 0 && UpgradeButtons[Selection.X, Selection.Y - 1].Get_Sprite() != "UNSET")
                        Selection.Y--;
                }
                if (g_Controller.Get.DLeft.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.LEFT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if ((Selection.X - 1) >= 0 && UpgradeButtons[Selection.X - 1, Selection.Y].Get_Sprite() != "UNSET")
                        Selection.X--;
                }
                if (g_Controller.Get.DRight.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.RIGHT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if ((Selection.X + 1) <= ((ButtonsX) - 1) && UpgradeButtons[Selection.X + 1, Selection.Y].Get_Sprite() != "UNSET")
                        Selection.X++;
                }
                // Clears last frame's highlight before the current cell is selected further down.
                for (i = 0; i < ButtonsX; i++)
                {
                    for (int j = 0; j < ButtonsY; j++)
                    {
                        UpgradeButtons[i, j].Deselect();
                    }
                }
                // OpenWindow names each filled button's sprite after its type's ToString, so these
                // cases map the sprite back to the type; any other name, including "UNSET", gives
                // UNSET.
                switch (UpgradeButtons[Selection.X, Selection.Y].Get_Sprite())
                {
                    case ("ACCELERATIONBOOST"):
                    SalesIndex = e_UpgradeType.ACCELERATIONBOOST;
                        break;
                    case ("AFTERBURNER"):
                        SalesIndex = e_UpgradeType.AFTERBURNER ;
                        break;
                    case ("ARMORHI"):
                        SalesIndex = e_UpgradeType.ARMORHI ;
                        break;
                    case ("ARMORLOW"):
                        SalesIndex = e_UpgradeType.ARMORLOW ;
                        break;
                    case ("ARMORMED"):
                        SalesIndex = e_UpgradeType.ARMORMED ;
                        break;
                    case ("COMPUTERUPGRADEHIGH"):
                        SalesIndex = e_UpgradeType.COMPUTERUPGRADEHIGH ;
                        break;
                    case ("COMPUTERUPGRADEMED"):
                        SalesIndex = e_UpgradeType.COMPUTERUPGRADEMED;
                        break;
                    case ("COMPUTERUPGRADELOW"):
                        SalesIndex = e_UpgradeType.COMPUTERUPGRADELOW;
                        break;
                    case("FUELLARGE"):
                        SalesIndex = e_UpgradeType.FUELLARGE;
                        break;
                    case("FUELSMALL"):
                        SalesIndex = e_UpgradeType.FUELSMALL;
                        break;
                    case ("SENSORBOOSTHIGH"):
                        SalesIndex = e_UpgradeType.SENSORBOOSTHIGH ;
                        break;
                    case ("SENSORBOOSTLOW"):
                        SalesIndex =  e_UpgradeType.SENSORBOOSTLOW ;
                        break;
                    case ("SHIELDBATTERY"):
                        SalesIndex = e_UpgradeType.SHIELDBATTERY ;
                        break;
                    case ("SHIELDCHARGER"):
                        SalesIndex = e_UpgradeType.SHIELDCHARGER ;
                        break;
                    case ("TUNEUP"):
                        SalesIndex = e_UpgradeType.TUNEUP ;
                        break;                  
                    case ("TURNRATEBOOST"):
                        SalesIndex = e_UpgradeType.TURNRATEBOOST ;
                        break;
                    case ("REACTOR"):
                        SalesIndex = e_UpgradeType.REACTOR ;
                        break;
                    default:
                        SalesIndex = e_UpgradeType.UNSET;
                        break;
                }
                UpgradeButtons[Selection.X, Selection.Y].Select();
                UpgradeBigView.ChangeMe(UpgradeButtons[Selection.X, Selection.Y].Get_Sprite());
                // Shows the raw enum name first, then replaces it with the sales data item name
                // when the type is known; for UNSET, the price and mass keep whatever they showed
                // last.
                UpgradeName.ChangeLabel(SalesIndex.ToString());
                if (SalesIndex != e_UpgradeType.UNSET)
                {
                    Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[SalesIndex].BaseValue);
                    UpgradeName.ChangeLabel(g_SalesDataLibrary.GET.UpgradesData[SalesIndex].ItemName);
                    UpgradeMAss.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[SalesIndex].Mass);
                }
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // Passes the chosen type to the sell window as an int.
                    CurrentSelectionIndex = (int)SalesIndex;
                    SwapWindow(e_WindowType.UPGRADESELL);
                }
                int playerupgradecount = 0; 
                for (i = 1; i < (int)e_UpgradeType.COUNT; i++)
                {
                    playerupgradecount += Player.GET.GetUpgradeQuantity((e_UpgradeType)i);
                }
                if (g_Controller.Get.LeftBumper == ButtonPressed.Pressed ||
                    g_Controller.Get.LeftTigger >= .5f || playerupgradecount == 0)
                    SwapWindow(e_WindowType.UPGRADESHOP);
                UpgradeBigView.Update(this.Position);
                for (i = 0; i < ButtonsX; i++)
                {
                    for (int j = 0; j < ButtonsY; j++)
                    {
                        UpgradeButtons[i, j].Update(Position);
                    }
                }
                UpgradeName.Update(Position);
                Price.Update(Position);
                UpgradeMAss.Update(Position);
                base.Update();
            }
        }
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                if (UpgradeBigView.GetSprite() != "UNSET" )
                {
                    UpgradeBigView.Render();
                }
                for (int i = 0; i < ButtonsX; i++)
                {
                    for (int j = 0; j < ButtonsY; j++)
                    {
                        if (UpgradeButtons[i, j].Get_Sprite() != "UNSET" && UpgradeButtons[i, j].Get_Sprite() != "Unset")
                        { 
                          // The count comes live from the player for the button's UpgradeHACK type
                          // rather than from the snapshot in PlayerUpgrades.
                          UpgradeButtons[i, j].Render(Player.GET.GetUpgradeQuantity(UpgradeButtons[i, j].UpgradeHACK));
                        }
                    }
                }
                UpgradeName.Render();
                Price.Render();
                UpgradeMAss.Render();
            }
        }
        public void SetUpgradesList()
        {
            PlayerUpgrades.Clear();
            for (int i = 1; i < (int)e_UpgradeType.COUNT; i++)
            {
                if (Player.GET.GetUpgradeQuantity((e_UpgradeType)i) > 0)
                PlayerUpgrades.Add((e_UpgradeType)i, Player.GET.GetUpgradeQuantity((e_UpgradeType)i));
            }
            return;
        }
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            SetUpgradesList();
            // Fills the cells in row-major order, where gridIndex is the cell number and starter
            // is an offset that only grows, so each cell takes the next owned type. Example: with
            // types 2 and 5 owned, cell 0 tries type 1, moves starter to 2 and takes type 2. Cell
            // 1 tries 3 and then 4 and takes 5 with starter 4. Cell 2 runs past COUNT and becomes
            // "UNSET".
            int gridIndex = 0, starter = 1;
            // HACK
            for (int j = 0; j < Consts.GET.MaxVerticalItems; j++)
            {
                for (int i = 0; i < Consts.GET.MaxHorizontalItems; i++)
                {
                    gridIndex = i + j * Consts.GET.MaxHorizontalItems;
                    if (gridIndex + starter <(int)e_UpgradeType.COUNT )
                    {
                        while (!PlayerUpgrades.ContainsKey((e_UpgradeType)(gridIndex + starter)))
                        {
                            starter++;
                            if (gridIndex + starter >= (int)e_UpgradeType.COUNT)
                                break;
                        }
                        if (PlayerUpgrades.ContainsKey((e_UpgradeType)(gridIndex + starter)))
                        {
                            UpgradeButtons[i, j].EditButtonAppearance((((e_UpgradeType)(gridIndex + starter))).ToString(), (e_UpgradeType)(gridIndex + starter));
                            // The one-space label lets Render(int) draw the quantity, since a
                            // button built without a label would draw no count.
                            UpgradeButtons[i, j].Label = ' '.ToString();
                        }
                        else
                        {
                            // This overload also clears UpgradeHACK, but it leaves any label from
                            // an earlier fill in place.
                            UpgradeButtons[i, j].EditButtonAppearance("UNSET");
                        }
                    }
                    else
                    {
                        UpgradeButtons[i, j].EditButtonAppearance("UNSET");
                    }
                }
            }
            OpenWindowReal(in_CalledBy);
        }
        /// <summary>
        /// Deselects every button, forgets the opener and puts the selection back on the top-left
        /// cell.
        /// </summary>
        public override void CleanWindow()
        {
            for (int i = 0; i < ButtonsX; i++)
            {
                for (int j = 0; j < ButtonsY; j++)
                {
                    UpgradeButtons[i, j].Deselect();
                }
            }
            WhoCalledMe = e_WindowType.UNSET;
            Selection = Point.Zero;
            IsActive = false;
        }
        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHOPSMENU);
        }
    }
}
