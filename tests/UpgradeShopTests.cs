// The outfitter on Terra: buying and selling upgrades in play, behind the trial check.
using System.Collections.Generic;
using System.Reflection;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes in the "Game" collection one after another. They share the game state
    /// that this class changes, including Guide.IsTrialMode.
    /// </summary>
    [Collection("Game")]
    public class UpgradeShopTests
    {
        readonly GameFixture Fixture;

        public UpgradeShopTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        // Terra's outfitter grid, four to a row: Mini Fueltank, Scrap Armour, Afterburner, Batteries, 3D Targeting.
        const int FuelSmall = 0, ArmorLow = 1, ShieldBattery = 3;

        /// <summary>
        /// Returns how many of the item at this grid index planet 7's outfitter still has to sell.
        /// GetUpgradeItem hands back a pointer, which is why the method is unsafe. Tests read it
        /// before and after a trade to check that a buy takes one unit from stock and a sale gives
        /// one back.
        /// </summary>
        static unsafe int Stock(int in_Item)
        {
            return g_GalaxyManager.GET.SolarSystem.MyPlanets[7].PlanetInfo.UpgradeItems.GetUpgradeItem(in_Item)->AmountToSell;
        }

        /// <summary>A new game landed on Terra (as the ship's landing does), then Shops → Outfitter.</summary>
        void OpenOutfitter(int credits)
        {
            Fixture.OpenTerraShops(credits);
            // Two steps down from the first Shops entry, which the gun shop tests open with a bare
            // A, reach the outfitter.
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UPGRADESHOP, Fixture.Open());
        }

        /// <summary>In the outfitter: walks right to the item, A for the buy window, A to buy.</summary>
        void Buy(int in_Item)
        {
            // The item index is used as the number of right presses from the first cell. Every
            // index the tests pass (0, 1 and 3) lies in the first row of four.
            for (int i = 0; i < in_Item; i++)
                Fixture.Press(Buttons.DPadRight);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UPGRADEBUY, Fixture.Open());
            Fixture.Press(Buttons.A);
        }

        [Fact]
        public void InTrialModeAnUnlistedUpgradeIsBoughtAndAListedOneIsRefused()
        {
            OpenOutfitter(20000);
            float fuel = 0;
            int stock = 0;
            // Fuel capacity and stock are read before the buy so the deltas can be checked
            // afterwards.
            Fixture.On(() => { fuel = Player.GET.MyShip.Data.FuelMax; stock = Stock(FuelSmall); });
            Buy(FuelSmall);
            Fixture.On(() =>
            {
                // The buy goes through while trial mode is on. Credits fall by exactly the
                // upgrade's BaseValue, FuelMax grows by 30, the player owns one tank, and the shop
                // has one fewer.
                Assert.True(Guide.IsTrialMode);
                Assert.Equal("Purchased Mini fueltank", GameFixture.Alert());
                Assert.Equal(20000 - g_SalesDataLibrary.GET.UpgradesData[e_UpgradeType.FUELSMALL].BaseValue, Player.GET.Credits);
                Assert.Equal(fuel + 30, Player.GET.MyShip.Data.FuelMax);
                Assert.Equal(1, Player.GET.GetUpgradeQuantity(e_UpgradeType.FUELSMALL));
                Assert.Equal(stock - 1, Stock(FuelSmall));
            });
            // This A press must bring the grid back with the cursor on the first cell, because the
            // next Buy counts its right presses from there.
            Fixture.Press(Buttons.A);

            int credits = 0;
            float hull = 0;
            Fixture.On(() => { credits = Player.GET.Credits; hull = Player.GET.MyShip.Data.HullMax; stock = Stock(ArmorLow); });
            Buy(ArmorLow);
            Fixture.On(() =>
            {
                // In trial mode the armour is refused with a sign-in alert. Credits, hull, owned
                // quantity and stock all stay at their earlier values.
                Assert.Equal("Please sign in.", GameFixture.Alert());
                Assert.Equal(credits, Player.GET.Credits);
                Assert.Equal(hull, Player.GET.MyShip.Data.HullMax);
                Assert.Equal(0, Player.GET.GetUpgradeQuantity(e_UpgradeType.ARMORLOW));
                Assert.Equal(stock, Stock(ArmorLow));
            });
        }

        [Fact]
        public void WithTrialSwitchedOffAListedUpgradeIsBought()
        {
            OpenOutfitter(100000);
            float shields = 0;
            // Trial mode is switched off before the buy. The finally block turns it back on even
            // when an assertion inside Buy throws, so later tests in the collection still see
            // trial mode.
            Fixture.On(() => { shields = Player.GET.MyShip.Data.ShieldMax; Guide.IsTrialMode = false; });
            try
            {
                Buy(ShieldBattery);
            }
            finally
            {
                Fixture.On(() => Guide.IsTrialMode = true);
            }
            Fixture.On(() =>
            {
                Assert.Equal(100000 - g_SalesDataLibrary.GET.UpgradesData[e_UpgradeType.SHIELDBATTERY].BaseValue, Player.GET.Credits);
                // A shield battery adds 200 to ShieldMax and costs its BaseValue.
                Assert.Equal(shields + 200, Player.GET.MyShip.Data.ShieldMax);
                Assert.Equal(1, Player.GET.GetUpgradeQuantity(e_UpgradeType.SHIELDBATTERY));
            });
        }

        /// <summary>The upgrades the sale grid lists, row by row.</summary>
        e_UpgradeType[] Listed()
        {
            // The list is filled inside the On callback and read back after it returns.
            var listed = new List<e_UpgradeType>();
            Fixture.On(() =>
            {
                Window grid = g_WindowManager.GET.GetWindow(e_WindowType.UPGRADESALES);
                // UpgradeButtons is a private field, so it is read through reflection.
                var buttons = (Button[,])grid.GetType().GetField("UpgradeButtons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                // The outer loop walks the second dimension and the inner loop the first, so cells
                // come out row by row. With five owned upgrades the first row gives four, then
                // cell (0,1) gives the fifth. Cells whose sprite is "UNSET" are empty and are
                // skipped.
                for (int j = 0; j < buttons.GetLength(1); j++)
                    for (int i = 0; i < buttons.GetLength(0); i++)
                        if (buttons[i, j].Get_Sprite() != "UNSET")
                            listed.Add(buttons[i, j].UpgradeHACK);
            });
            return listed.ToArray();
        }

        /// <summary>Five kinds of upgrade owned: the sale grid, four to a row, lists all five; once the first is sold the reopened grid lists the other four and no more.</summary>
        [Fact]
        public void TheSaleGridListsEachOwnedUpgradeAndDropsASoldOne()
        {
            OpenOutfitter(20000);
            Fixture.On(() =>
            {
                // Five upgrade fields are set to one directly, with no purchase, so exactly five
                // kinds are owned.
                Player.GET.MyShip.UpgradeSensorBoostLow = Player.GET.MyShip.UpgradeSensorBoostHigh = 1;
                Player.GET.MyShip.UpgradeComputerUpgrades = Player.GET.MyShip.UpgradeComputerUpgradeMed = Player.GET.MyShip.UpgradeComputerUpgradeHigh = 1;
            });
            // Press is given a whole pad state holding only the right shoulder, with both sticks
            // and triggers at zero. This opens the sale grid.
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.RightShoulder));
            Assert.Equal(e_WindowType.UPGRADESALES, Fixture.Open());
            Assert.Equal(new[] { e_UpgradeType.SENSORBOOSTLOW, e_UpgradeType.SENSORBOOSTHIGH, e_UpgradeType.COMPUTERUPGRADELOW, e_UpgradeType.COMPUTERUPGRADEMED, e_UpgradeType.COMPUTERUPGRADEHIGH }, Listed());
            // A opens the sell window for the first cell, SENSORBOOSTLOW. The next two A presses
            // must end back on the grid.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UPGRADESELL, Fixture.Open());
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UPGRADESALES, Fixture.Open());
            // The remaining four move up one cell in the same order, and nothing stays in the
            // freed cell.
            Assert.Equal(new[] { e_UpgradeType.SENSORBOOSTHIGH, e_UpgradeType.COMPUTERUPGRADELOW, e_UpgradeType.COMPUTERUPGRADEMED, e_UpgradeType.COMPUTERUPGRADEHIGH }, Listed());
        }

        [Fact]
        public void SellingAnUpgradeReturnsSixtyPercentAndRemovesIt()
        {
            OpenOutfitter(20000);
            // With no upgrade owned the sell side stays shut.
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.RightShoulder));
            // With nothing owned, the shoulder press leaves the outfitter open.
            Assert.Equal(e_WindowType.UPGRADESHOP, Fixture.Open());
            Buy(FuelSmall);
            int credits = 0, stock = 0, cargo = 0;
            float fuel = 0;
            Fixture.On(() =>
            {
                // These values are read after the buy, so the sale's effects are measured against
                // the owned tank.
                credits = Player.GET.Credits; stock = Stock(FuelSmall); cargo = Player.GET.MyShip.Data.UsedCargoSpace; fuel = Player.GET.MyShip.Data.FuelMax;
            });
            Fixture.Press(Buttons.A);
            // The A press leaves the buy window. Now that a tank is owned, the shoulder press
            // opens the sale grid.
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.RightShoulder));
            Assert.Equal(e_WindowType.UPGRADESALES, Fixture.Open());
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UPGRADESELL, Fixture.Open());
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                // A sale pays 60 percent of BaseValue, cut to an int. A BaseValue of 1234, for
                // example, gives 740.4, so 740 credits. Fuel capacity falls by 30, used cargo
                // falls by the tank's Mass, and the shop's stock rises by one.
                Assert.Equal(credits + (int)(g_SalesDataLibrary.GET.UpgradesData[e_UpgradeType.FUELSMALL].BaseValue * 0.6f), Player.GET.Credits);
                Assert.Equal(0, Player.GET.GetUpgradeQuantity(e_UpgradeType.FUELSMALL));
                Assert.Equal(fuel - 30, Player.GET.MyShip.Data.FuelMax);
                Assert.Equal(cargo - g_SalesDataLibrary.GET.UpgradesData[e_UpgradeType.FUELSMALL].Mass, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.Equal(stock + 1, Stock(FuelSmall));
            });
        }
    }
}
