/*
 * Shows a confirmation window for buying one item from the current planet's market, picked by the
 * window manager's MarketIndex. OpenWindow reads that item's type, price per tonne and average
 * stock into the title and labels. Each Update reads the slider, clamps the amount to between 0
 * and the item's AmountToSell, and rewrites the amount, stock-left and total-cost labels. Pressing
 * A with a positive amount buys through the player and then runs CleanWindow, which clears the
 * labels and resets MarketIndex and the slider. CloseWindow instead resets only the slider and
 * asks the window manager to return to the market window.
 */
using Project_Universe_XNA.ProjectDelta;

namespace Project_Universe_XNA.Menu
{
    /// <summary>
    /// Market Purchase Window
    /// </summary>
    class MarketPurchaseWindow : Window
    {
        #region Fields

        /// <summary>
        /// Tonnes currently chosen, rewritten on every Update as "&lt;n&gt; tonnes".
        /// </summary>
        readonly ValueBox CurrentPurchase;

        /// <summary>
        /// Total cost label, AmountToBuy times the per-tonne price; e.g. 40 tonnes at 2.5 shows
        /// "$100".
        /// </summary>
        readonly ValueBox CurrentSpent;

        /// <summary>
        /// Stock that would remain after this purchase; it cannot go negative because AmountToBuy
        /// is capped at AmountToSell first.
        /// </summary>
        readonly ValueBox StockLeft;

        readonly ValueBox Price;

        readonly ValueBox StockAveradge;


        /// <summary>
        /// Tonnes to buy, clamped each Update to 0..AmountToSell; a confirm is accepted only while
        /// this is above 0.
        /// </summary>
        int AmountToBuy;

        /// <summary>
        /// Item type of the selected market entry, set in OpenWindow; WATER is only the value
        /// before the first open. It names the item in the tutorial text and is passed to the
        /// purchase.
        /// </summary>
        Library.Galaxy_Stuff.e_MarketItemType TransactionType;

        readonly Slider BuySlider;
        #endregion

        #region Constructors
        /// <summary>
        /// Master Constructor
        /// </summary>
        public MarketPurchaseWindow()
            : base(Microsoft.Xna.Framework.Vector2.Zero, "Confirm Purchase", "PurchaseWindow", "Market")
        {
            // Layout unit: the window size split into 32 steps per axis, so every widget sits at a
            // multiple of it; e.g. a 640x480 window gives 20x15, placing StockLeft at (120,120).
            Microsoft.Xna.Framework.Vector2 tUnit;
            Type = e_WindowType.MARKETPURCHASE;

            AmountToBuy = 0;

            TransactionType = Library.Galaxy_Stuff.e_MarketItemType.WATER;

            tUnit = Size / 32.0f;

            StockLeft = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(tUnit.X*6, tUnit.Y*8), "Stock:", "99999", "ValueButtonLong");

            StockAveradge = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(tUnit.X * 16, tUnit.Y * 8), "Stock Ave.:", "99999", "ValueButtonLong");

            Price = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(tUnit.X * 16, tUnit.Y * 8), "Per Tonne:", "99999", "ValueButtonLong");

            CurrentPurchase = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(tUnit.X * 9, tUnit.Y * 25), "Amount", "99999", "ValueButtonLong");

            CurrentSpent = new ValueBox(Size, new Microsoft.Xna.Framework.Vector2(tUnit.X * 23, tUnit.Y * 25), "Price:", "99999", "ValueButtonLong");

            // Slider placed at (16,16) units with a length of 28 units; each Update also passes it
            // the player's free cargo space.
            BuySlider = new Slider(new Microsoft.Xna.Framework.Vector2(tUnit.X * 16, tUnit.Y * 16), Size, tUnit.X * 28);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Update
        /// </summary>
        public unsafe override void Update()
        {
            // An inactive window skips all logic, so nothing here runs until OpenWindow has been
            // called.
            if (IsActive)
            {
                base.Update();

                if (!Players.Player.GET.TutHowToMarketBuy)
                {
                    // The flag is set before the text is cued, so this hint is shown only once
                    // while the player's flag stays true.
                    Players.Player.GET.TutHowToMarketBuy = true;

                    Source.Textors.g_Textor.GET.CueTutorialText("Use the thumbsticks to fill your cargo with", ProjectDelta.g_EnumTranslator.GetMarketItemName(TransactionType) + " then press (A) to confirm." );
                }

                //Check for confirm
                if (Controllers.g_Controller.Get.A.Get_State_Menu == Controllers.ButtonPressed.Pressed && AmountToBuy > 0)
                {
                    // The purchase must run before CleanWindow, because CleanWindow resets the
                    // MarketIndex that the purchase reads. The amount used here is the one clamped
                    // on the previous frame, since the slider is read below.
                    ConfirmTransactionLimited();

                    CleanWindow();
                }

                // Clamp order: floor at 0, then cap at the item's AmountToSell; e.g. a slider
                // value of 120 with 80 tonnes in stock gives 80.
                AmountToBuy = BuySlider.GetSliderValue();

                if (AmountToBuy < 0)
                    AmountToBuy = 0;

                // GetMarketItem returns a pointer, which is why the method is unsafe; the item is
                // looked up again for each read.
                if (AmountToBuy > g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->AmountToSell)
                    AmountToBuy = g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->AmountToSell;

                CurrentPurchase.ChangeSecondaryLabel("" + AmountToBuy+" tonnes");

                int tStockLeft = g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->AmountToSell - AmountToBuy;
                StockLeft.ChangeSecondaryLabel("" + tStockLeft);

                float tTotalPrice = AmountToBuy * g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_PricePerTonne();
                CurrentSpent.ChangeSecondaryLabel("$" + tTotalPrice);

                // Child widgets are positioned relative to the window's current Position on every
                // frame.
                CurrentPurchase.Update(Position);
                CurrentSpent.Update(Position);
                StockLeft.Update(Position);
                StockAveradge.Update(Position);
                Price.Update(Position);

                BuySlider.Update(Position, Players.Player.GET.Get_FreeSpace());

                // Second one-time hint, cued on the first active Update in which the player's flag
                // is still false.
                if ( !Players.Player.GET.TutStockBuy )
                {
                    Source.Textors.g_Textor.GET.CueTutorialText("Go to Hesperus to sell crystal", "for a profit in the market!");

                    Players.Player.GET.TutStockBuy = true;
                }
            }

        }

        /// <summary>
        /// Render
        /// </summary>
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();

                // Render draws the amount, cost and price boxes and the slider.
                CurrentPurchase.RenderMergeLabels();
                CurrentSpent.RenderMergeLabels();
                Price.RenderMergeLabels();
                BuySlider.Render();
            }
        }

        /// <summary>
        /// Called when closing
        /// </summary>
        public override void CleanWindow()
        {
            // CurrentSpent is not reset here, but Update rewrites it on every active frame.
            CurrentPurchase.ChangeSecondaryLabel("#CLEAN");
            Price.ChangeSecondaryLabel("#CLEAN");
            StockAveradge.ChangeSecondaryLabel("#CLEAN");
            StockLeft.ChangeSecondaryLabel("#CLEAN");

            AmountToBuy = 0;

            // OpenWindow and Update read this shared index to pick the item, so it goes back to 0
            // once a purchase is done.
            g_WindowManager.GET.MarketIndex = 0;

            BuySlider.Reset ();

            // Leaves the window inactive with no caller recorded and without switching to another
            // window, unlike CloseWindow.
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        /// <summary>
        /// Called when backing out to the market window
        /// </summary>
        public override void CloseWindow()
        {
            // Backing out keeps MarketIndex and the labels, so the market window still holds its
            // selection.
            BuySlider.Reset();
            IsActive = false;

            g_WindowManager.GET.ChangeWindow (WhoCalledMe, e_WindowType.MARKET);
        }


        /// <summary>
        /// The caller must set MarketIndex before opening, because the type, title, price and
        /// average stock are all read from the item at that index.
        /// </summary>
        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);

            TransactionType = g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_Type();

            Title = "Purchase " + g_EnumTranslator.GetMarketItemName(TransactionType);

            Price.ChangeSecondaryLabel("$" + g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_PricePerTonne());

            StockAveradge.ChangeSecondaryLabel("" + g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(g_WindowManager.GET.MarketIndex)->Get_AveStock());
        }

        /// <summary>
        /// Confirm and Perform Transaction, limit to available stock
        /// </summary>
        public void ConfirmTransactionLimited()
        {
            // The player performs the buy with the item type, tonnes and market index.
            Players.Player.GET.BuyStockLimited(TransactionType,AmountToBuy, g_WindowManager.GET.MarketIndex);
        }
        #endregion
    }
}
