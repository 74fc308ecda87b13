/*
 * Shows a confirmation window for selling one upgrade. OpenWindow takes the current selection
 * index of the UPGRADESALES window as the upgrade type, then fills the title, preview image,
 * price, stock, description and mass from the sales data and the player's holdings. While the
 * window is active, pressing A sells one of that upgrade through the player and refreshes the
 * stock label. CloseWindow hands control back to whichever window opened this one.
 */
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Controllers;
using Library;
using System;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Project_Universe_XNA.Players;

namespace Project_Universe_XNA.Menu
{
    /// <summary>This class handles the management and rendering of the Upgrade Selling window. </summary>
    class UpgradeSellingWindow : Window
    {
        readonly ImageBox Image;
        readonly TextBox Description;
        readonly ValueBox Price;
        readonly ValueBox Stock;
        readonly ValueBox Mass;
        
        /// <summary>Builds an Upgrade Selling Window. </summary>
        public UpgradeSellingWindow()
            : base(new Vector2(640, 360), "Sell Upgrade?", "UpgradeBuy", "UpgradeShop")
        {
            Type = e_WindowType.UPGRADESELL;

            // Layout grid unit: one eighth of the width and one sixty-fourth of the height. For a
            // 640 by 360 size this gives 80 and 5.625, so the image offset is (320, 123.75).
            Vector2 _Width_Height = new Vector2();
            _Width_Height.X = Size.X / 8;
            _Width_Height.Y = Size.Y / 64;

            Image = new ImageBox(Position, Size, new Vector2(_Width_Height.X * 4, _Width_Height.Y * 22));


            Description = new TextBox(Position, Size, new Vector2(_Width_Height.X * 4, _Width_Height.Y * 40), "UpgradeShop", "UpgradeDescriptionBox", 5);
            Description.ChangeText("Purchase <insert upgrade> ");

            // Price, Stock and Mass sit five grid rows apart, stacked under the description.
            Price = new ValueBox(Size, new Vector2(4 * _Width_Height.X, 50 * _Width_Height.Y), "Price", 999, "ValueButtonExtendedBland");
            Stock = new ValueBox(Size, new Vector2(4 * _Width_Height.X, 55 * _Width_Height.Y), "Stock", "99999", "ValueButtonExtendedBland");
            Mass = new ValueBox(Size, new Vector2(4 * _Width_Height.X, 60 * _Width_Height.Y), "Mass", "99999", "ValueButtonExtendedBland");
        }

        /// <summary>Updates the UpgradeSellingWindow. </summary>
        public unsafe override void Update()
        {
            if (IsActive == true)
            {
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // This relies on the UPGRADESALES list order matching the e_UpgradeType order,
                    // because the selection index is cast straight to the enum. OpenWindow uses
                    // the same cast.
                    e_UpgradeType UpgradeType = (e_UpgradeType)g_WindowManager.GET.GetWindow(e_WindowType.UPGRADESALES).CurrentSelectionIndex;
                    g_WindowManager.GET.CurrentPlanetData.UpgradeItems.GetUpgradeItem(g_WindowManager.GET.UpgradeIndex)->Get_PricePerTonne();

                    Player.GET.SellUpgrade(UpgradeType);
                    // Reads the quantity back after the sale, so the label shows the player's new
                    // stock.
                    Stock.ChangeSecondaryLabel(Player.GET.GetUpgradeQuantity(UpgradeType).ToString());
                }
                base.Update();

                // Child boxes are positioned relative to the window's current Position each frame.
                Description.Update(Position);
                Price.Update(Position);
                Stock.Update(Position);
                Mass.Update(Position);
            }
        }

        /// <summary>Renders the UpgradeSellingWindow. </summary>
        public override void Render()
        {
            if (IsActive == true)
            {
                base.Render();

                Description.Render(false);
                Image.Render();
                
                Price.RenderMergeLabels();
                Stock.RenderMergeLabels();
                Mass.RenderMergeLabels();
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            e_UpgradeType UpgradeType = (e_UpgradeType)g_WindowManager.GET.GetWindow(e_WindowType.UPGRADESALES).CurrentSelectionIndex;
            Title = g_SalesDataLibrary.GET.UpgradesData[UpgradeType].ItemName;
            // The preview asset name is the enum's name followed by "Preview".
            Image.ChangeMe(UpgradeType + "Preview", "UpgradeShop");
            Price.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[UpgradeType].BaseValue);
            Stock.ChangeSecondaryLabel(Player.GET.GetUpgradeQuantity(UpgradeType).ToString());
            Description.ChangeText(g_SalesDataLibrary.GET.UpgradesData[UpgradeType].Description);
            Mass.ChangeSecondaryLabel(g_SalesDataLibrary.GET.UpgradesData[UpgradeType].Mass.ToString());

            // Called only after every label is filled, so the window opens with the chosen
            // upgrade's data.
            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            // Unlike CloseWindow, this clears the caller and does not navigate to another window.
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            // Passes the stored caller as both arguments to return to the window that opened this
            // one.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, WhoCalledMe);
        }
    }
}
