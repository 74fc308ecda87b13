// Statistics pages and awards: the carousel from the cargo window, the side panel, and the awards with Save.dat.
using System;
using System.IO;
using System.Reflection;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Weapons;
using Zombies.Awards;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    /// <summary>
    /// Checks the statistics windows, the side panel and the Multi-Pass award, using pad presses
    /// and reading the private ValueBox fields of windows through reflection. Turn presses one
    /// button, waits ten frames and returns the open window. With it, the carousel test goes from
    /// CARGOWINDOW through each page and back, then closes with B. The award tests clear
    /// Multi-Pass, delete Save.dat and set the visited-planet count to 11, then compare the outcome
    /// with trial mode on and off.
    /// </summary>
    [Collection("Game")]
    public class StatisticsTests
    {
        readonly GameFixture Fixture;
        /// <summary>
        /// Test output, used to log labels and the award start-up flag.
        /// </summary>
        readonly ITestOutputHelper Out;

        public StatisticsTests(GameFixture fixture, ITestOutputHelper output)
        {
            Fixture = fixture;
            Out = output;
        }

        /// <summary>A new game with no alert left showing.</summary>
        void NewGame()
        {
            Fixture.NewGame();
            // Clears any alert left from an earlier test, so it is not showing while the windows
            // are checked.
            Fixture.On(() => g_WindowManager.GET.ErrorBox.CleanWindow());
        }

        /// <summary>Presses the button for one frame (with no pad connected the previous pad state stays released) and lets the carousel's HackTimer run out.</summary>
        e_WindowType Turn(Buttons button)
        {
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, button), 1);
            Fixture.Frames(10);
            return Fixture.Open();
        }

        [Fact]
        public void TheCarouselReachesEveryPageFromTheCargoWindowAndBack()
        {
            NewGame();
            Assert.Equal(e_WindowType.CARGOWINDOW, Turn(Buttons.Back));
            Assert.Equal(e_WindowType.ACHIEVEMENTSWINDOW, Turn(Buttons.RightShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW1, Turn(Buttons.RightShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW2, Turn(Buttons.RightShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW3, Turn(Buttons.RightShoulder));
            Assert.Equal(e_WindowType.PLAYERHISTORY, Turn(Buttons.RightShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW3, Turn(Buttons.LeftShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW2, Turn(Buttons.LeftShoulder));
            Assert.Equal(e_WindowType.PLAYERSTATSWINDOW1, Turn(Buttons.LeftShoulder));
            Assert.Equal(e_WindowType.ACHIEVEMENTSWINDOW, Turn(Buttons.LeftShoulder));
            Assert.Equal(e_WindowType.CARGOWINDOW, Turn(Buttons.LeftShoulder));
            // B closes the carousel, leaving no window open (UNSET) and the game state back at
            // GAME.
            Assert.Equal(e_WindowType.UNSET, Turn(Buttons.B));
            Fixture.On(() => Assert.Equal(e_GameStates.GAME, g_GameStateManager.GET.Get_GameState));
        }

        [Fact]
        public void TheShipDetailsPageShowsTheShipsRealFigures()
        {
            NewGame();
            Fixture.On(() =>
            {
                // Setting the hull to 123, below its maximum, makes the "123 / HullMax" label show
                // that the page reads the current hull.
                Player.GET.MyShip.Data.Hull = 123;
                // ChangeWindow opens the page directly from the game loop, without going through
                // the carousel.
                g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.PLAYERSTATSWINDOW2);
                Window details = g_WindowManager.GET.GetWindow(e_WindowType.PLAYERSTATSWINDOW2);
                // Reads the SecondaryLabel of a private instance field by name. If the field is
                // renamed, GetField returns null and the call throws NullReferenceException.
                string Label(string box) => ((ValueBox)details.GetType().GetField(box, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(details)).SecondaryLabel;
                Out.WriteLine(Label("HullMax") + " | " + Label("SlotsTurret") + " | " + Label("CargoSpace") + " | " + Label("SheildsMax"));
                Assert.Equal("123 / " + Player.GET.MyShip.Data.HullMax, Label("HullMax"));
                Assert.Equal(Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Turret) + " / " + Player.GET.MyShip.Weapons.CenterSlots, Label("SlotsTurret"));
                // The page appends " p/s" or " m/s" to the raw values.
                Assert.Equal(Player.GET.MyShip.Data.ShieldChargeRate + " p/s", Label("SheildChargeRate"));
                Assert.Equal(Player.GET.MyShip.Data.TurnSpeed + " m/s", Label("MaxTurnSpeed"));
                Assert.Equal(Player.GET.MyShip.Data.Acceleration + " m/s", Label("MaxAcceleration"));
            });
        }

        /// <summary>A second cannon and a second turret gun, each two copies, mounted beside the new ship's lasers: the weapons page lists a row for every copy.</summary>
        [Fact]
        public void TheWeaponsPageListsARowForEachMountedCopy()
        {
            NewGame();
            Fixture.On(() =>
            {
                WeaponGroup weapons = Player.GET.MyShip.Weapons;
                // With four slots per side, the two added chainguns take slots 2 and 3 beside the
                // laser in slot 1, and slot 4 shows "UNSET".
                weapons.RightSlots = weapons.CenterSlots = 4;
                foreach (e_WeaponLocation location in new[] { e_WeaponLocation.Right, e_WeaponLocation.Turret })
                    for (int copy = 0; copy < 2; copy++)
                        Assert.True(weapons.AddWeapon(e_WeaponType.MachineGun1, true, location));
                g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.PLAYERSTATSWINDOW3);
                Window page = g_WindowManager.GET.GetWindow(e_WindowType.PLAYERSTATSWINDOW3);
                string Row(string box) => ((ValueBox)page.GetType().GetField(box, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).PrimaryLabel;
                foreach (string row in new[] { "Cannon", "Turret" })
                    Assert.Equal(new[] { "Small Laser", "7.62mm Chaingun", "7.62mm Chaingun", "UNSET" }, new[] { Row(row + "1"), Row(row + "2"), Row(row + "3"), Row(row + "4") });
            });
        }

        [Fact]
        public void TheSidePanelShowsTheShipBesideTheMenus()
        {
            NewGame();
            // 45000 credits must show on the panel as ": 45K".
            Fixture.On(() => Player.GET.Credits = 45000);
            Assert.Equal(e_WindowType.CARGOWINDOW, Turn(Buttons.Back));
            Fixture.On(() =>
            {
                Assert.True(g_WindowManager.GET.PlayerStats.IsActive);
                FieldInfo credits = g_WindowManager.GET.PlayerStats.GetType().GetField("Credits", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(": 45K", ((ValueBox)credits.GetValue(g_WindowManager.GET.PlayerStats)).SecondaryLabel);
            });
            Turn(Buttons.B);
            // Closing the cargo window with B also hides the side panel.
            Fixture.On(() => Assert.False(g_WindowManager.GET.PlayerStats.IsActive));
        }

        /// <summary>
        /// The same Save.dat that SaveTests reads, under PU_STORAGE_DIR/ProjectDelta.
        /// </summary>
        static string SaveDat => Path.Combine(Environment.GetEnvironmentVariable("PU_STORAGE_DIR"), "ProjectDelta", "Save.dat");

        /// <summary>A new game with the Multi-Pass award not yet got, then more than ten planets visited.</summary>
        void VisitElevenPlanets()
        {
            NewGame();
            Fixture.On(() =>
            {
                Out.WriteLine("started " + g_Award.GET.HasStartedUp);
                // The award is cleared both as got and as trial-unlocked, so either flag being set
                // afterwards can only come from this visit count.
                g_Award.GET.AwardsToGet[(int)AwardName.MultiPass].HasGot = false;
                g_Award.GET.TrialAwardsUnlocked[(int)AwardName.MultiPass] = false;
                // Save.dat is deleted so the Exists check later shows whether this award wrote it.
                File.Delete(SaveDat);
                Player.GET.AwardData.Planets = 11;
            });
            // Three frames give the award check time to run on the new planet count.
            Fixture.Frames(3);
        }

        [Fact]
        public void InTrialAMetAwardIsNotedButNotSaved()
        {
            VisitElevenPlanets();
            Fixture.On(() =>
            {
                // In trial mode the award counts only in TrialAwardsUnlocked: HasGot stays false
                // and no Save.dat is written.
                Assert.True(g_Award.GET.TrialAwardsUnlocked[(int)AwardName.MultiPass]);
                Assert.False(g_Award.GET.AwardsToGet[(int)AwardName.MultiPass].HasGot);
                Assert.False(File.Exists(SaveDat));
            });
        }

        [Fact]
        public void WithTrialOffAMetAwardIsSavedToSaveDat()
        {
            try
            {
                // Trial mode is switched off before the visits, so the award check runs with it
                // off.
                Fixture.On(() => Guide.IsTrialMode = false);
                VisitElevenPlanets();
                Fixture.On(() =>
                {
                    Assert.True(g_Award.GET.AwardsToGet[(int)AwardName.MultiPass].HasGot);
                    // The Save.dat line at the award's enum index must read "1".
                    Assert.Equal("1", File.ReadAllLines(SaveDat)[(int)AwardName.MultiPass]);
                });
                // Pause → Awards (the fifth item) shows them.
                Turn(Buttons.Start);
                // Four steps down from the first item reach the fifth.
                for (int i = 0; i < 4; i++)
                    Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.DPadDown), 1);
                // A opens the standalone awards window, and Turn returns it after ten frames.
                Assert.Equal(e_WindowType.ACHIEVEMENTSLONEWINDOW, Turn(Buttons.A));
            }
            finally
            {
                // Trial mode is restored even if an assert fails, so later tests start in trial
                // mode.
                Fixture.On(() => Guide.IsTrialMode = true);
            }
        }
    }
}
