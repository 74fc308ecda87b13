// Shipyard: Terra → Shops → Ship Yard → ShipBuyConfirm(2) → Player.TradeShip, behind the trial check.
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Library.Ships;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    /// <summary>
    /// Buys ships in Terra's Ship Yard by pad presses and checks the player's ship, credits and
    /// action log after each attempt. ChooseShipOnTerra brings the fixture to the buy confirmation
    /// for a chosen place in the ship list. A then confirms, and each test expects an alert
    /// afterwards, which DismissAlert closes. Trial mode is switched off only around the second
    /// attempt in the trial test and switched back in finally, since the fixture is shared.
    /// </summary>
    [Collection("Game")]
    public class ShipyardTests
    {
        readonly GameFixture Fixture;
        /// <summary>
        /// Test output, used to log the ship, hull, credits and trade-in when the trade test runs.
        /// </summary>
        readonly ITestOutputHelper Out;

        public ShipyardTests(GameFixture fixture, ITestOutputHelper output)
        {
            Fixture = fixture;
            Out = output;
        }

        /// <summary>A new game with the given credits, landed on Terra, through Shops into the Ship Yard, the ship at the given place of its list chosen.</summary>
        void ChooseShipOnTerra(int credits, int place)
        {
            Fixture.OpenTerraShops(credits);
            // Three steps down the shops list reach the Ship Yard.
            for (int i = 0; i < 3; i++)
                Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.SHIPMENU, Fixture.Open());
            // Place 0 is the first ship in the list. These tests use 0 for the trade shuttle and 3
            // for the trade gunship.
            for (int i = 0; i < place; i++)
                Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.SHIPBUYCONFIRM, Fixture.Open());
        }

        /// <summary>The trade's alert is showing; A puts it away.</summary>
        void DismissAlert()
        {
            Fixture.On(() => Assert.True(g_WindowManager.GET.ErrorBox.IsActive));
            Fixture.Press(Buttons.A);
            Fixture.On(() => Assert.False(g_WindowManager.GET.ErrorBox.IsActive));
        }

        [Fact]
        public void TradingForAnAllowedShipChangesTheShipAndTakesThePriceLessTheTradeIn()
        {
            ChooseShipOnTerra(100000, 0);
            // The shoulder buttons switch between the two confirmation pages. Returning to the
            // first page shows that A confirms from SHIPBUYCONFIRM.
            Fixture.Press(Buttons.RightShoulder);
            Assert.Equal(e_WindowType.SHIPBUYCONFIRM2, Fixture.Open());
            Fixture.Press(Buttons.LeftShoulder);
            Assert.Equal(e_WindowType.SHIPBUYCONFIRM, Fixture.Open());
            int tradeIn = 0;
            // The trade-in is read before A, while the old ship is still the player's.
            Fixture.On(() => tradeIn = Player.GET.ValueShip(false));
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                str_ShipData shuttle = g_ContentLoader.GET.XMLContentManager.Load<str_ShipData>("Ships//SHUTTLE//TRADE");
                Out.WriteLine("ship " + Player.GET.MyShip.Data.GetLongName() + " hull " + Player.GET.MyShip.Data.HullMax + " credits " + Player.GET.Credits + " tradein " + tradeIn);
                Assert.Equal(e_ShipType.SHUTTLE, Player.GET.MyShip.Data.ShipType);
                Assert.Equal(e_ShipFaction.TRADE, Player.GET.MyShip.Data.ShipFaction);
                Assert.Equal(shuttle.HullMax, Player.GET.MyShip.Data.HullMax);
                Assert.Equal(shuttle.CargoSpace, Player.GET.MyShip.Data.CargoSpace);
                // With 100000 credits, the balance must be 100000 plus the trade-in minus the
                // TRADESHUTTLE base value.
                Assert.Equal(100000 + tradeIn - g_SalesDataLibrary.GET.ShipsData["TRADESHUTTLE"].BaseValue, Player.GET.Credits);
                // The new ship must carry one turret gun.
                Assert.Equal(1, Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Turret));
                Assert.StartsWith("Traded in for a", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
            });
            DismissAlert();
        }

        [Fact]
        public void TooFewCreditsRefusesTheTrade()
        {
            // 20000, the new-game amount, is too few for the first ship, so the Kestrel and the
            // credits stay unchanged.
            ChooseShipOnTerra(20000, 0);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal("PLAYERKestrel", Player.GET.MyShip.Data.GetLongName());
                Assert.Equal(20000, Player.GET.Credits);
            });
            DismissAlert();
        }

        [Fact]
        public void InTrialAShipOutsideTheAllowedListIsRefused()
        {
            // Terra's fourth ship is the trade gunship, which the trial does not allow.
            ChooseShipOnTerra(1000000, 3);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal("PLAYERKestrel", Player.GET.MyShip.Data.GetLongName());
                Assert.Equal(1000000, Player.GET.Credits);
            });
            DismissAlert();
            try
            {
                // Trial mode is changed inside On, on a game frame. The same ship is then bought
                // with the same credits, which shows that the trial alone caused the refusal.
                Fixture.On(() => Guide.IsTrialMode = false);
                ChooseShipOnTerra(1000000, 3);
                Fixture.Press(Buttons.A);
                Fixture.On(() => Assert.Equal("TRADEGUNSHIP", Player.GET.MyShip.Data.GetLongName()));
                DismissAlert();
            }
            finally
            {
                Fixture.On(() => Guide.IsTrialMode = true);
            }
        }
    }
}
