// Domus and its planets, landing on a planet, and the planet and shops windows.
using System;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Interface;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests Domus and its planets in the live game. It checks the planets' names and shop lists,
    /// their orbits and faction choice, and landing on Terra through the HUD's lock. It also covers
    /// the planet window's refuel, history, shops and leave rows. LandOnTerra is the shared way
    /// into a planet window. It starts a new game, waits out the landing heat, keeps parking the
    /// ship on the orbiting Terra and taps the right bumper until the HUD locks Terra, then presses
    /// A. Tests that change planet data or influence put it back, because every test shares one
    /// game.
    /// </summary>
    [Collection("Game")]
    public class PlanetTests
    {
        readonly GameFixture Fixture;

        public PlanetTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>
        /// Terra's index in Domus's planet array, also used by the fixture's OpenTerraShops.
        /// </summary>
        const int Terra = 7;

        /// <summary>A new game, the ship parked still on Terra, Terra locked by tapping the right bumper, then A: the game's own landing.</summary>
        internal static void LandOnTerra(GameFixture fixture)
        {
            // Waits until landing is allowed. The result isn't checked, because the PLANETLAND
            // assertion at the end catches a landing that could not happen.
            fixture.NewGame();
            fixture.FramesUntil(() => Player.GET.PlanetLandingHeat <= 0, 300);
            // Terra moves every frame, so the ship is parked on its current position again before
            // each press.
            Action park = () => fixture.On(() =>
            {
                Player.GET.MyShip.Body.Position = g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].Position;
                Player.GET.MyShip.Body.LinearVelocity = Vector2.Zero;
            });
            bool locked = false;
            // Each right bumper tap moves the HUD lock to another target. It stops once the HUD is
            // in planet targeting with Terra selected, after at most 16 tries.
            for (int i = 0; i < 16 && !locked; i++)
            {
                park();
                fixture.Press(Buttons.RightShoulder);
                fixture.On(() => locked = g_Hud.GET.InterfaceState == e_InterfaceState.TARGETPLANET && g_Hud.GET.CurrentTargetedPlanet == Terra);
            }
            park();
            fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PLANETLAND, fixture.Open());
        }

        [Fact]
        public unsafe void DomusLoadsFourteenPlanetsWithTheirItemsAndTheyOrbit()
        {
            // Only needs the game in play, not a new game.
            Fixture.StartPlaying();
            Vector2 terraBefore = Vector2.Zero;
            Fixture.On(() =>
            {
                Assert.Equal("Domus", g_GalaxyManager.GET.Get_CurrentSystemName());
                for (int i = 0; i < 14; i++)
                    Assert.False(string.IsNullOrEmpty(g_GalaxyManager.GET.SolarSystem.MyPlanets[i].PlanetInfo.PlanetName));
                PlanetInfo terra = g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].PlanetInfo;
                // In a new game Terra sells crystal at a positive price in its first market row,
                // and its tenth row is empty.
                Assert.Equal(e_MarketItemType.CRYSTAL, terra.MarketItems.GetMarketItem(0)->Get_Type());
                Assert.True(terra.MarketItems.GetMarketItem(0)->Get_PricePerTonne() > 0 && terra.MarketItems.GetMarketItem(0)->AmountToSell > 0);
                Assert.Equal(e_MarketItemType.NONE, terra.MarketItems.GetMarketItem(9)->Get_Type());
                Assert.Equal(e_WeaponType.Blaster1, terra.WeaponItems.GetWeaponItem(0)->MyType);
                Assert.Equal(e_ShipFaction.FEDERATION, terra.ShipItems.GetShipItem(1)->MyData.ShipFaction);
                Assert.Equal(e_UpgradeType.FUELSMALL, terra.UpgradeItems.GetUpgradeItem(0)->MyType);
                terraBefore = g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].Position;
            });
            // Ten frames of orbit must move Terra.
            Fixture.Frames(10);
            Fixture.On(() => Assert.NotEqual(terraBefore, g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].Position));
        }

        /// <summary>A planet's faction is the one of most influence: pirates over an empire that has more than the traders.</summary>
        [Fact]
        public void APlanetsFactionIsTheOneWithTheMostInfluence()
        {
            Fixture.StartPlaying();
            Fixture.On(() =>
            {
                PlanetInfo terra = g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].PlanetInfo;
                // Saved first and put back before the assertion, so the shared game keeps Terra's
                // real influence even if the check fails.
                int[] before = { terra.InfluenceFederation, terra.InfluenceGEA, terra.InfluencePirates, terra.InfluenceTraders, terra.InfluenceEmpire };
                // With 50 for the pirates, 20 for the empire and 0 for the rest, the pirates have
                // the most influence.
                terra.InfluenceFederation = terra.InfluenceGEA = terra.InfluenceTraders = 0;
                terra.InfluencePirates = 50;
                terra.InfluenceEmpire = 20;
                string faction = g_GalaxyManager.GET.GetStats(Terra).Faction;
                terra.InfluenceFederation = before[0]; terra.InfluenceGEA = before[1]; terra.InfluencePirates = before[2]; terra.InfluenceTraders = before[3]; terra.InfluenceEmpire = before[4];
                Assert.Equal("Pirate", faction);
            });
        }

        /// <summary>The daily update of a planet's gun, upgrade and ship lists prices each item, the last of the 24 too, at the normal price its stock was set with.</summary>
        [Fact]
        public unsafe void TheDailyUpdatePricesEveryShopItemAtItsNormalPrice()
        {
            // Standalone shop lists, not the game's. They are updated once empty, the last slot
            // (index 23 of 24) is stocked, and they are updated again. The price each one reports
            // must equal the last SetStocks argument.
            var guns = new str_WeaponShopItems();
            var upgrades = new str_UpgradeShopItems();
            var ships = new str_ShipShopItems();
            guns.Update(); upgrades.Update(); ships.Update();
            guns.GetWeaponItem(23)->SetStocks(e_WeaponType.Blaster1, 4, 4, 1, 9000);
            upgrades.GetUpgradeItem(23)->SetStocks(e_UpgradeType.FUELSMALL, 4, 4, 1, 2000);
            ships.GetShipItem(23)->SetStocks(e_ShipFaction.TRADE, 2, 2, 1, 48000);
            guns.Update(); upgrades.Update(); ships.Update();
            Assert.Equal(9000, guns.GetWeaponItem(23)->Get_PricePerWeapon());
            Assert.Equal(2000, upgrades.GetUpgradeItem(23)->Get_PricePerTonne());
            Assert.Equal(48000, ships.GetShipItem(23)->Get_PricePerShip());
        }

        [Fact]
        public void LandingOnTerraOpensThePlanetWindow()
        {
            int planetsBefore = 0;
            // Read before landing, because landing must raise the planets counter.
            Fixture.On(() => planetsBefore = Player.GET.AwardData.Planets);
            LandOnTerra(Fixture);
            Fixture.On(() =>
            {
                Assert.Equal(e_GameStates.MENU, g_GameStateManager.GET.Get_GameState);
                Assert.Equal("Terra", g_WindowManager.GET.CurrentPlanetData.Get_PlanetName());
                Assert.Equal("Landed on Terra", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
                Assert.True(Player.GET.AwardData.Planets > planetsBefore);
            });
        }

        [Fact]
        public void LandingNeedsALockAndASlowShip()
        {
            Fixture.NewGame();
            Fixture.FramesUntil(() => Player.GET.PlanetLandingHeat <= 0, 300);
            Fixture.On(() =>
            {
                // Clears any lock, so a still ship parked on Terra still cannot land, and A opens
                // no window.
                g_Hud.GET.ResetInterface();
                Player.GET.MyShip.Body.Position = g_GalaxyManager.GET.SolarSystem.MyPlanets[Terra].Position;
                Player.GET.MyShip.Body.LinearVelocity = Vector2.Zero;
            });
            Fixture.Press(Buttons.A);
            Fixture.On(() => Assert.False(g_WindowManager.GET.AnyWindowsOpen()));
        }

        [Fact]
        public void RefuelFillsTheTankAndTakesCredits()
        {
            LandOnTerra(Fixture);
            float fuelMax = 0;
            Fixture.On(() =>
            {
                fuelMax = Player.GET.MyShip.Data.FuelMax;
                Player.GET.MyShip.Data.CurrentFuel = fuelMax - 10;
            });
            // Three steps down reach Refuel.
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal(fuelMax, Player.GET.MyShip.Data.CurrentFuel);
                // Filling 10 units cost 300 credits, which is 30 a unit.
                Assert.Equal(20000 - 300, Player.GET.Credits);
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);
            });
            // A dismisses the alert and leaves the planet window open.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PLANETLAND, Fixture.Open());
        }

        [Fact]
        public void ServoAndRepairChargeWhatTheCreditsBuyAndRefuseWithNone()
        {
            LandOnTerra(Fixture);
            Fixture.On(() =>
            {
                float fuelMax = Player.GET.MyShip.Data.FuelMax;
                Player.GET.MyShip.Data.CurrentFuel = fuelMax - 10;
                // At 30 a unit, 150 credits buy 5 of the 10 missing units. With 0 credits a second
                // refuel is refused and the fuel stays put. Comparisons use three decimal places
                // because fuel is a float.
                Player.GET.Credits = 150;
                Assert.True(Player.GET.ReFuel());
                Assert.Equal(fuelMax - 5, Player.GET.MyShip.Data.CurrentFuel, 3);
                Assert.Equal(0, Player.GET.Credits);
                Assert.False(Player.GET.ReFuel());
                Assert.Equal(fuelMax - 5, Player.GET.MyShip.Data.CurrentFuel, 3);

                float hullMax = Player.GET.MyShip.Data.HullMax;
                Player.GET.MyShip.Data.Hull = hullMax - 10;
                // Repair works the same way at 20 a unit: 100 credits mend 5 of the 10 missing
                // hull points.
                Player.GET.Credits = 100;
                Assert.True(Player.GET.Repair());
                Assert.Equal(hullMax - 5, Player.GET.MyShip.Data.Hull, 3);
                Assert.Equal(0, Player.GET.Credits);
                Assert.False(Player.GET.Repair());
                Assert.Equal(hullMax - 5, Player.GET.MyShip.Data.Hull, 3);
            });
        }

        [Fact]
        public void HistoryShowsAndReturnsToThePlanetWindow()
        {
            LandOnTerra(Fixture);
            // A on the planet window's first row opens the history text, and B returns.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.EXTENDEDDESCRIPTION, Fixture.Open());
            Fixture.Press(Buttons.B);
            Assert.Equal(e_WindowType.PLANETLAND, Fixture.Open());
        }

        [Fact]
        public void ShopsMenuOpensTheMarketAndLeaveReturnsToThePlanet()
        {
            LandOnTerra(Fixture);
            // One step down and A open Shops, and there one step down and A open Market. Each B
            // goes back one window.
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.SHOPSMENU, Fixture.Open());
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.MARKET, Fixture.Open());
            Fixture.Press(Buttons.B);
            Assert.Equal(e_WindowType.SHOPSMENU, Fixture.Open());
            Fixture.Press(Buttons.B);
            Assert.Equal(e_WindowType.PLANETLAND, Fixture.Open());
        }

        [Fact]
        public void ShopsMenuGreysOutTheShopsAPlanetLacks()
        {
            LandOnTerra(Fixture);
            Fixture.On(() =>
            {
                // With the gun shop and market switched off, A on the shops menu's first row must
                // leave the shops menu open. Both flags are set back for later tests.
                g_WindowManager.GET.CurrentPlanetData.HasGunShop = false;
                g_WindowManager.GET.CurrentPlanetData.HasMarket = false;
            });
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal(e_WindowType.SHOPSMENU, g_WindowManager.GET.WhoIsOpen());
                g_WindowManager.GET.CurrentPlanetData.HasGunShop = true;
                g_WindowManager.GET.CurrentPlanetData.HasMarket = true;
            });
        }

        [Fact]
        public void LeaveReturnsToSpace()
        {
            LandOnTerra(Fixture);
            // One step up from the first row reaches Leave, which closes every window and returns
            // to play.
            Fixture.Press(Buttons.DPadUp);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.False(g_WindowManager.GET.AnyWindowsOpen());
                Assert.Equal(e_GameStates.GAME, g_GameStateManager.GET.Get_GameState);
            });
        }
    }
}
