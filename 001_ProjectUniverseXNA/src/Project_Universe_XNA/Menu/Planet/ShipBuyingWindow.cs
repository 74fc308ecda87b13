// The shipyard list (SHIPMENU): the ships the planet sells with their prices; A opens ShipBuyConfirm for the chosen one through g_WindowManager.ShipItemIndex.
using Microsoft.Xna.Framework;
using Library.Sales;
using Library.SalesDataLibrary;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Menu.Planet
{
    /// <summary>
    /// A list of up to MaxShips ship slots. Slot i uses ShipButtons[i], ShipPrices[i] and
    /// ShipItemIndices[i], and only the first ShipCount slots are drawn.
    /// </summary>
    class ShipBuyingWindow : Window
    {
        private const int MaxShips = 8;
        private readonly Button[] ShipButtons;
        private readonly ValueBox[] ShipPrices;
        /// <summary>
        /// Maps a slot to the planet's ship item index, because unknown items are skipped. If only
        /// items 0 and 2 are in the sales data, slots 0 and 1 hold 0 and 2.
        /// </summary>
        private readonly int[] ShipItemIndices;
        private int ShipCount;
        private int Selection;

        public ShipBuyingWindow()
            : base(Vector2.Zero, "Ship Yard", "ShipYardWindow", "Shipyard")
        {
            Type = e_WindowType.SHIPMENU;
            ShipButtons = new Button[MaxShips];
            ShipPrices = new ValueBox[MaxShips];
            ShipItemIndices = new int[MaxShips];
            // Rows are spaced over MaxShips + 3 steps and start at step 2. With Size.Y at 440,
            // StepSizeY is 40 and the rows sit at y 80 to 360.
            float StepSizeY = Size.Y / (MaxShips + 3);
            for (int i = 0; i < MaxShips; i++)
            {
                ShipButtons[i] = new Button(new Vector2(Size.X / 3f, StepSizeY * (i + 2)), Size, "UNSET");
                ShipPrices[i] = new ValueBox(Size, new Vector2(Size.X / 1.3f, StepSizeY * (i + 2)));
            }
        }

        public unsafe override void Update()
        {
            if (IsActive)
            {
                base.Update();
                if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
                {
                    // Selection stays below ShipCount; with no ships it stays 0.
                    if (Selection + 1 < ShipCount)
                        Selection++;
                }
                if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if (Selection > 0)
                        Selection--;
                }
                // Every slot is deselected, filled or not, and then only the current one is
                // selected.
                for (int i = 0; i < MaxShips; i++)
                {
                    ShipButtons[i].Deselect();
                }
                ShipButtons[Selection].Select();
                // The ShipCount check keeps A from opening the confirm window on an empty list.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && ShipCount > 0)
                {
                    // The slot is mapped back through ShipItemIndices to the planet item, and that
                    // item's pointer is handed to the window manager for the confirm window.
                    g_WindowManager.GET.ShipItemIndex = g_WindowManager.GET.CurrentPlanetData.ShipItems.GetShipItem(ShipItemIndices[Selection]);
                    SwapWindow(e_WindowType.SHIPBUYCONFIRM);
                }
                for (int i = 0; i < MaxShips; i++)
                {
                    ShipButtons[i].Update(Position);
                    ShipPrices[i].Update(Position);
                }
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                for (int i = 0; i < ShipCount; i++)
                {
                    ShipButtons[i].Render();
                    ShipPrices[i].Render();
                }
            }
        }

        /// <summary>
        /// Lists the planet's ship items that the sales data knows, in their order.
        /// </summary>
        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            ShipCount = 0;
            Selection = 0;
            // Scans planet item indices 0 to 22 and stops early once all MaxShips slots are
            // filled. An item whose long name is not a ShipsData key takes no slot.
            for (int i = 0; i < 23 && ShipCount < MaxShips; i++)
            {
                str_ShipItem* Item = g_WindowManager.GET.CurrentPlanetData.ShipItems.GetShipItem(i);
                if (g_SalesDataLibrary.GET.ShipsData.ContainsKey(Item->GetLongName()))
                {
                    ShipButtons[ShipCount].EditButtonText(g_SalesDataLibrary.GET.ShipsData[Item->GetLongName()].ItemName);
                    ShipPrices[ShipCount].ChangeLabel(g_SalesDataLibrary.GET.ShipsData[Item->GetLongName()].BaseValue.ToString());
                    ShipItemIndices[ShipCount] = i;
                    ShipCount++;
                }
            }
            // The slots are filled before OpenWindowReal, so the window opens with the new list
            // and the selection back at the top.
            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            Selection = 0;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.SHOPSMENU);
        }
    }
}
