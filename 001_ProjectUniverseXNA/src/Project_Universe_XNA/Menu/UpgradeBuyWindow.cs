/*
 * Shows one upgrade from the current planet's shop and lets the player buy it. OpenWindow reads
 * the entry at the window manager's UpgradeIndex on CurrentPlanetData. It copies that entry's
 * name, base price, average stock, mass, description and preview image from the sales data library
 * into the child boxes, then opens the window. While the window is active, pressing A looks the
 * same entry up again and calls Player.PurchaseUpgrade at the library's base value, but only while
 * the planet still has stock to sell. Closing returns to whichever window opened this one.
 */
using Microsoft.Xna.Framework;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;

namespace Project_Universe_XNA.Menu
{
    internal class UpgradeBuyWindow : Window
    {
        private readonly ImageBox Image;
        private readonly TextBox Description;
        private readonly ValueBox Price;
        private readonly ValueBox StockAveradge;
        private readonly ValueBox Mass;

        public UpgradeBuyWindow()
            : base(new Vector2(640, 360), "Buy Upgrade?", "UpgradeBuy",
                    "UpgradeShop")
        {
            Type = e_WindowType.UPGRADEBUY;
            // One layout unit is an eighth of the width and a sixty-fourth of the height, so 4
            // units across is the horizontal middle; with a Size of 640 by 384 a unit is (80, 6).
            var unit = new Vector2 { X = Size.X / 8, Y = Size.Y / 64 };

            Image = new ImageBox(Position, Size, new Vector2(unit.X * 4, unit.Y * 22));

            Description = new TextBox(Position, Size, new Vector2(unit.X * 4, unit.Y * 41), "UpgradeShop", "UpgradeDescriptionBox",5);
            Description.ChangeText("Purchase <insert upgrade> ");

            StockAveradge = new ValueBox(Size, new Vector2(4 * unit.X, 45 * unit.Y), "Stock Ave.:", "ValueButtonExtendedBland");
            Price = new ValueBox(Size, new Vector2(4 * unit.X, 50 * unit.Y), "Price", 9999, "ValueButtonExtendedBland");
            Mass = new ValueBox(Size, new Vector2(4 * unit.X, 55 * unit.Y), "Mass", "99999", "ValueButtonExtendedBland");
        }

        public unsafe override void Update()
        {
            if (IsActive)
            {
                // The purchase is handled before the child boxes update, on the frame when A is
                // reported pressed.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // Get item cost

                    e_UpgradeType myType = g_WindowManager.GET.CurrentPlanetData.UpgradeItems.
                        GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->Get_Type();

                    // The charge is the library's BaseValue for the type, the same figure
                    // OpenWindow shows, not a per-planet price.
                    int price = g_SalesDataLibrary.GET.UpgradesData[myType].BaseValue;

                    // With zero or negative stock the press does nothing; the window stays open
                    // and nothing is reported.
                    if (g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->AmountToSell > 0)
                    {
                        Player.GET.PurchaseUpgrade(myType, price);
                    }
                }

                // Child boxes receive the window Position every frame so they stay anchored to it.
                base.Update();
                Description.Update(Position);
                Price.Update(Position);
                StockAveradge.Update(Position);
                Mass.Update(Position);
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                Description.Render(false);
                Image.Render();
                Price.RenderMergeLabels();
                StockAveradge.RenderMergeLabels();
                Mass.RenderMergeLabels();
            }
        }

        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            // Every open replaces the constructor's title with the selected item's name.
            Title = g_SalesDataLibrary.GET.UpgradesData[g_WindowManager.GET.CurrentPlanetData.UpgradeItems.
                GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->MyType].ItemName;

            Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[g_WindowManager.GET.CurrentPlanetData.UpgradeItems.
                GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->MyType].BaseValue);
            // The preview image name is the upgrade type's name with Preview appended, passed
            // along with the UpgradeShop argument.
            Image.ChangeMe(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->Get_Type() + "Preview", "UpgradeShop");

            StockAveradge.ChangeSecondaryLabel(g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->AveStock.ToString());

            e_UpgradeType upgradeType = g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->MyType;
            Description.ChangeText(g_SalesDataLibrary.GET.UpgradesData[upgradeType].Description);

            Mass.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[upgradeType].Mass.ToString());

            // The labels are filled before OpenWindowReal so the first rendered frame already
            // shows this item.
            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            // Passing WhoCalledMe as both arguments sends control back to the window that opened
            // this one.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, WhoCalledMe);
        }
    }
}
