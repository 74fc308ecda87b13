// New game, saving, loading, the settings file Save.dat and the storage device, behind the trial check.
using System;
using System.IO;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Project_Universe.Source;
using Project_Universe.Source.Save_and_load_system;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.UI;
using Xunit;
using Zombies.Awards;

namespace Tests
{
    /// <summary>
    /// Drives the game through the shared fixture to check new games, saving and loading, the
    /// Save.dat settings file and re-selecting the storage device. Each test either calls the save,
    /// award and window managers inside Fixture.On or presses pad buttons so the menus act, then
    /// asserts on the player, the open window and the files on disk. ChangePlayer gives the player
    /// credits, cargo, upgrades and a position that a fresh game lacks, so a reset or a reload
    /// shows up in the asserts. Trial mode is switched off only inside try/finally blocks that set
    /// it back to true, because tests in the "Game" collection share one fixture and run one after
    /// another.
    /// </summary>
    [Collection("Game")]
    public class SaveTests
    {
        /// <summary>
        /// The one fixture shared by the "Game" collection, so state from earlier tests stays; each
        /// test therefore starts with NewGame.
        /// </summary>
        readonly GameFixture Fixture;

        public SaveTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>
        /// The folder is PU_STORAGE_DIR/ProjectDelta; if the variable is unset,
        /// GetEnvironmentVariable returns null and Path.Combine throws ArgumentNullException.
        /// </summary>
        static string Container { get { return Path.Combine(Environment.GetEnvironmentVariable("PU_STORAGE_DIR"), "ProjectDelta"); } }
        static string SaveFile { get { return Path.Combine(Container, "ProjectDeltaSave.sav"); } }

        // Credits, cargo, an upgrade and a place that no new game has.
        static void ChangePlayer()
        {
            Player.GET.Credits = 12345;
            Player.GET.CargoHold[2].StockType = e_MarketItemType.CRYSTAL;
            Player.GET.CargoHold[2].Ammount = 30;
            // Used cargo space is set to match the 30 crystals, so the hold and the ship's count
            // agree once the game is saved and loaded.
            Player.GET.MyShip.Data.UsedCargoSpace = 30;
            Player.GET.MyShip.UpgradeAfterBurner = 2;
            Player.GET.MyShip.UpgradeReactor = 1;
            Player.GET.MyShip.Body.Position = new Vector2(1500, -800);
            // Velocity is zeroed so the ship stays at (1500, -800) while frames run before the
            // position is saved or checked.
            Player.GET.MyShip.Body.LinearVelocity = Vector2.Zero;
        }

        // With no pad connected the game keeps no previous pad state, so a D-pad step is held one frame.
        void Down(int presses)
        {
            // Each pass takes one frame, so presses equals the number of items moved down.
            for (int i = 0; i < presses; i++)
                Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, Buttons.DPadDown), 1);
        }

        /// <summary>
        /// Opens the pause menu with Start, moves down downPresses items and picks one with A. In
        /// these tests 1 starts a new game, 2 loads and 3 opens the options.
        /// </summary>
        void PauseMenuItem(int downPresses)
        {
            Fixture.Press(Buttons.Start);
            // Checking that the pause menu is open stops a lost Start press from sending the later
            // presses to the game instead.
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
            Down(downPresses);
            Fixture.Press(Buttons.A);
        }

        [Fact]
        public void NewGameFromThePauseMenuResetsThePlayer()
        {
            Fixture.NewGame();
            Fixture.On(ChangePlayer);
            PauseMenuItem(1);
            Fixture.On(() =>
            {
                Assert.False(g_WindowManager.GET.AnyWindowsOpen());
                // 20000 credits and a PLAYER Kestrel are the new-game defaults; every value
                // ChangePlayer set has to be back to them.
                Assert.Equal(20000, Player.GET.Credits);
                Assert.Equal(e_MarketItemType.NONE, Player.GET.CargoHold[2].StockType);
                Assert.Equal(0, Player.GET.MyShip.UpgradeAfterBurner);
                Assert.Equal(e_ShipType.Kestrel, Player.GET.MyShip.Data.ShipType);
                Assert.Equal(e_ShipFaction.PLAYER, Player.GET.MyShip.Data.ShipFaction);
                Assert.Equal("Started a new game", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
            });
        }

        [Fact]
        public void WithoutASaveTheWelcomeWindowLeadsToTheHudTweakWhichWritesSaveDatThenTheShipFlies()
        {
            Fixture.NewGame();
            Fixture.On(() =>
            {
                // With both the save and Save.dat removed, Startup and LoadGame take the no-save
                // path: LoadGame still returns true and the welcome window (BARMENU) opens.
                File.Delete(SaveFile);
                File.Delete(Path.Combine(Container, "Save.dat"));
                g_SaveState.GET.Startup();
                Assert.True(g_SaveState.GET.LoadGame());
                Assert.Equal(e_WindowType.BARMENU, g_WindowManager.GET.WhoIsOpen());
            });
            Fixture.Frames(2);
            Fixture.Press(Buttons.A);
            // A on the welcome window opens the HUD tweak menu. DPadRight then moves the HUD, and
            // A closes the menu and writes Save.dat.
            Assert.Equal(e_WindowType.TWEAKMENU, Fixture.Open());
            Fixture.Press(Buttons.DPadRight);
            Fixture.Press(Buttons.A);
            Vector2 start = Vector2.Zero;
            Fixture.On(() =>
            {
                Assert.False(g_WindowManager.GET.AnyWindowsOpen());
                string[] lines = File.ReadAllLines(Path.Combine(Container, "Save.dat"));
                // Line index 13 of Save.dat must hold the HUD offset's X as a whole number.
                Assert.Equal(((int)g_Hud.GET.HudOffset.X).ToString(), lines[13]);
                start = Player.GET.MyShip.Body.Position;
                // Setting the controller state directly holds the left stick full right for the
                // following frames. The start position is taken first so the movement can be
                // measured against it.
                g_Controller.Get.currentGamePadState = new GamePadState(new Vector2(1f, 0f), Vector2.Zero, 0f, 0f, new Buttons[0]);
            });
            // The welcome window's clean-up near the origin spares the player's ship: the left stick flies it.
            Assert.True(Fixture.FramesUntil(() => Vector2.Distance(start, Player.GET.MyShip.Body.Position) > 50f, 120));
            // A default GamePadState releases the stick, so it does not keep pushing the ship in
            // later tests.
            Fixture.Press(new GamePadState());
        }

        [Fact]
        public void SaveDatRoundTripsTheHudOffsetAndTheAwards()
        {
            Fixture.NewGame();
            Fixture.On(() =>
            {
                // The values are saved, changed, then loaded. The asserts pass only if LoadAwards
                // reads them back from Save.dat: offset (42, -17), award 3 got and award 4 not.
                g_Hud.GET.HudOffset = new Vector2(42, -17);
                g_Award.GET.AwardsToGet[3].HasGot = true;
                g_Award.GET.AwardsToGet[4].HasGot = false;
                g_Award.GET.SaveAwards();
                g_Hud.GET.HudOffset = Vector2.Zero;
                g_Award.GET.AwardsToGet[3].HasGot = false;
                g_Award.GET.AwardsToGet[4].HasGot = true;
                g_Award.GET.LoadAwards();
                Assert.Equal(new Vector2(42, -17), g_Hud.GET.HudOffset);
                Assert.True(g_Award.GET.AwardsToGet[3].HasGot);
                Assert.False(g_Award.GET.AwardsToGet[4].HasGot);
                // Award 3 is cleared and saved again so Save.dat does not carry it into later
                // tests.
                g_Award.GET.AwardsToGet[3].HasGot = false;
                g_Award.GET.SaveAwards();
            });
        }

        [Fact]
        public void ASavedGameLoadsBackFromThePauseMenu()
        {
            Fixture.NewGame();
            try
            {
                Fixture.On(() =>
                {
                    // Trial mode is turned off first; the trial test below shows that SaveGame
                    // writes no file while it is on.
                    Guide.IsTrialMode = false;
                    ChangePlayer();
                    g_SaveState.GET.SaveGame();
                    Assert.True(File.Exists(SaveFile));
                    // NewGame puts the defaults back, so the values asserted after loading can
                    // only come from the save file.
                    g_SaveState.GET.NewGame();
                    Assert.Equal(20000, Player.GET.Credits);
                });
                PauseMenuItem(2);
                Fixture.On(() =>
                {
                    Assert.Equal(12345, Player.GET.Credits);
                    Assert.Equal(e_MarketItemType.CRYSTAL, Player.GET.CargoHold[2].StockType);
                    Assert.Equal(30, Player.GET.CargoHold[2].Ammount);
                    Assert.Equal(30, Player.GET.MyShip.Data.UsedCargoSpace);
                    Assert.Equal(2, Player.GET.MyShip.UpgradeAfterBurner);
                    Assert.Equal(1, Player.GET.MyShip.UpgradeReactor);
                    Assert.Equal(e_ShipType.Kestrel, Player.GET.MyShip.Data.ShipType);
                    // The position is compared to zero decimal places.
                    Assert.Equal(1500, Player.GET.MyShip.Body.Position.X, 0);
                    Assert.Equal(-800, Player.GET.MyShip.Body.Position.Y, 0);
                    Assert.Equal("Loaded Game", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
                });
            }
            finally
            {
                // Trial mode is restored even when an assert above fails.
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void InTrialModeSavingWritesNothingAndASaveIsNotApplied()
        {
            Fixture.NewGame();
            Fixture.On(() =>
            {
                // The file is deleted first, so the failed Exists check can only come from this
                // trial-mode SaveGame.
                File.Delete(SaveFile);
                ChangePlayer();
                g_SaveState.GET.SaveGame();
                Assert.False(File.Exists(SaveFile));

                // A real save is then written with trial mode off, so a file exists for the load
                // below to find.
                Guide.IsTrialMode = false;
                try
                {
                    g_SaveState.GET.SaveGame();
                }
                finally
                {
                    Guide.IsTrialMode = true;
                }
                // Back in trial mode, LoadGame reports success, yet the defaults remain: 20000
                // credits and no afterburner upgrade.
                g_SaveState.GET.NewGame();
                Assert.True(g_SaveState.GET.LoadGame());
                Assert.Equal(20000, Player.GET.Credits);
                Assert.Equal(0, Player.GET.MyShip.UpgradeAfterBurner);
            });
        }

        [Fact]
        public void OptionsStorageDeviceSelectsTheDeviceAgain()
        {
            Fixture.NewGame();
            Microsoft.Xna.Framework.Storage.StorageDevice before = null;
            // The device is read inside On, on a game frame, and kept to compare with the one
            // chosen later.
            Fixture.On(() => before = StorageDeviceManager.GetDevice);
            Assert.NotNull(before);
            PauseMenuItem(3);
            Assert.Equal(e_WindowType.OPTIONSMENU, Fixture.Open());
            // Five steps down from the top of the options menu reach the storage device item.
            Down(5);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.NotNull(StorageDeviceManager.GetDevice);
                // NotSame requires a new device object, not the one read before.
                Assert.NotSame(before, StorageDeviceManager.GetDevice);
                // Windows and the menu are closed so later tests do not start with the options
                // open.
                g_WindowManager.GET.CloseAllWindows();
                g_WindowManager.GET.CloseMenu();
            });
        }
    }
}
