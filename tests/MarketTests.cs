// The market on a planet: buying and selling goods.
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the planet market through the game's own windows and then checks the player's state.
    /// Each test lands on Terra, opens Shops and then Market with pad presses, moves the amount
    /// slider with the left stick and confirms with A. It then reads credits, the cargo hold, used
    /// cargo space, the action log and the alert box on the game thread. Every test shares one
    /// running game through the "Game" collection. So tests start from NewGame, and any planet data
    /// they change is put back.
    /// </summary>
    [Collection("Game")]
    public class MarketTests
    {
        /// <summary>
        /// The one fixture of the "Game" collection: the same game, with its singletons, lives on
        /// from test to test.
        /// </summary>
        readonly GameFixture Fixture;

        public MarketTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>Lands on Terra and opens Shops, then Market, through the windows.</summary>
        void OpenTerraMarket()
        {
            PlanetTests.LandOnTerra(Fixture);
            OpenMarketHere();
        }

        /// <summary>
        /// Starts from the planet window: one step down and A opens Shops, and in the shops menu
        /// one step down and A opens Market.
        /// </summary>
        void OpenMarketHere()
        {
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.MARKET, Fixture.Open());
        }

        /// <summary>Pushes the left stick right for some frames: the purchase and sales sliders, whose nub moves a unit a frame along a rail 28/32 of the window's width.</summary>
        void Slide(int frames)
        {
            // Press holds this stick state for the given number of frames and then releases it for
            // four frames, so the nub stops where the held frames left it.
            Fixture.Press(new GamePadState(new Vector2(1f, 0f), Vector2.Zero, 0, 0, new Buttons[0]), frames);
        }

        /// <summary>
        /// Reads the price per tonne of the given market row on the planet the window manager has
        /// open, through a pointer into its market list. Call it only inside On.
        /// </summary>
        static unsafe int Price(int index)
        {
            return g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(index)->Get_PricePerTonne();
        }

        [Fact]
        public void BuyingTakesPriceTimesTonnesAndFillsACargoSlot()
        {
            // The credit checks below rely on a new game starting with 20000 credits.
            OpenTerraMarket();
            int used = 0;
            Fixture.On(() => used = Player.GET.MyShip.Data.UsedCargoSpace);
            // A on the first row (Crystal on Terra) opens its purchase window.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.MARKETPURCHASE, Fixture.Open());
            // The exact tonnage isn't checked, only that it is above zero and matches what was
            // charged and stored.
            Slide(5);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                int bought = Player.GET.CheckStock(e_MarketItemType.CRYSTAL);
                Assert.True(bought > 0);
                // For example, 5 tonnes at 30 a tonne would leave 20000 - 150 = 19850.
                Assert.Equal(20000 - bought * Price(0), Player.GET.Credits);
                Assert.Equal(e_MarketItemType.CRYSTAL, Player.GET.CargoHold[0].StockType);
                Assert.Equal(used + bought, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.StartsWith("Purchased " + bought + " tonnes of Crystal", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
                // A successful purchase shows the alert box, and the next A dismisses it back to
                // the Market window.
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);
            });
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.MARKET, Fixture.Open());
        }

        [Fact]
        public void SellingReturnsCreditsAtTheSellPriceAndEmptiesTheSlot()
        {
            OpenTerraMarket();
            int held = 0, soldBefore = 0, used = 0;
            Fixture.On(() =>
            {
                used = Player.GET.MyShip.Data.UsedCargoSpace;
                // Fills slot 0 directly and raises UsedCargoSpace by the same 20, so the sale has
                // to bring it back to the value saved before.
                Player.GET.CargoHold[0].StockType = e_MarketItemType.ORE;
                Player.GET.CargoHold[0].Ammount = 20;
                Player.GET.MyShip.Data.UsedCargoSpace += 20;
                held = 20;
                soldBefore = Player.GET.AwardData.TonnesOfCargoSold;
            });
            // Four steps down reach the fifth row, index 4, whose price the credit check reads. X
            // on a row opens its sales window.
            for (int i = 0; i < 4; i++)
                Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.X);
            Assert.Equal(e_WindowType.MARKETSALES, Fixture.Open());
            // A hundred frames push the slider to its end so that all 20 tonnes are sold. For
            // example, at 12 a tonne credits become 20000 + 240.
            Slide(100);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal(20000 + held * Price(4), Player.GET.Credits);
                Assert.Equal(0, Player.GET.CheckStock(e_MarketItemType.ORE));
                Assert.Equal(used, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.Equal(soldBefore + held, Player.GET.AwardData.TonnesOfCargoSold);
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);
            });
        }

        /// <summary>Terra's five empty slots stocked with water for a market of ten goods, whose last one opens its purchase window.</summary>
        [Fact]
        public unsafe void TheTenthGoodOpensItsPurchaseWindow()
        {
            PlanetTests.LandOnTerra(Fixture);
            // Terra's slots 5 to 9 are empty in a new game, so filling them makes ten rows.
            Fixture.On(() => { for (int i = 5; i < 10; i++) g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->SetStocks(e_MarketItemType.WATER, 100, 100, 5, 20); });
            try
            {
                OpenMarketHere();
                // Nine steps down from the first row reach the tenth, index 9, which MarketIndex
                // must report.
                for (int i = 0; i < 9; i++)
                    Fixture.Press(Buttons.DPadDown);
                Fixture.Press(Buttons.A);
                Assert.Equal(e_WindowType.MARKETPURCHASE, Fixture.Open());
                Fixture.On(() => Assert.Equal(9, g_WindowManager.GET.MarketIndex));
            }
            finally
            {
                // Emptied again in finally, so later tests in the shared game see Terra's usual
                // goods even if an assertion failed.
                Fixture.On(() => { for (int i = 5; i < 10; i++) g_WindowManager.GET.CurrentPlanetData.MarketItems.GetMarketItem(i)->Kill(); });
            }
        }

        [Fact]
        public void RefusalsChangeNothing()
        {
            OpenTerraMarket();
            Fixture.Press(Buttons.A);
            // Credits drop to 5 after the purchase window is open, so the five frames of slider
            // ask for more than the player can pay.
            Fixture.On(() => Player.GET.Credits = 5);
            Slide(5);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal(5, Player.GET.Credits);
                Assert.Equal(0, Player.GET.CheckStock(e_MarketItemType.CRYSTAL));
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);

                Player.GET.Credits = 20000;
                int used = Player.GET.MyShip.Data.UsedCargoSpace;
                // One tonne more than the free space must be refused, and so must selling ore this
                // new game's hold does not carry. Neither may touch credits or used space, yet
                // both still show the alert box.
                Assert.False(Player.GET.BuyStockLimited(e_MarketItemType.CRYSTAL, Player.GET.Get_FreeSpace() + 1, 0));
                Assert.False(Player.GET.SellStock(e_MarketItemType.ORE, 5));
                Assert.Equal(20000, Player.GET.Credits);
                Assert.Equal(used, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);
            });
        }
    }
}
