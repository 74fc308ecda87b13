// Pause menu, options and their windows, driven with the pad through the game's own windows.
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Walks the pause menu with the pad, from Start through Resume, Options, the vsync toggle, the
    /// HUD tweak, the trial buy window and Exit. It checks the window that comes up and the setting
    /// each choice changes. The menu is driven only by presses: every slot change is one held frame
    /// followed by four released frames. Each test starts a new game first. Any setting that would
    /// end the shared game is put back before the test returns.
    /// </summary>
    [Collection("Game")]
    public class PauseTests
    {
        readonly GameFixture Fixture;

        public PauseTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>Start opens the pause menu, then the D-pad moves to the slot (one frame a step).</summary>
        void PauseAt(Buttons direction, int steps)
        {
            // Each step is a one-frame press of the direction, so a step moves the cursor exactly
            // one slot.
            Fixture.NewGame();
            Fixture.Press(Buttons.Start);
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
            for (int i = 0; i < steps; i++)
                Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, direction), 1);
        }

        [Fact]
        public void StartOpensThePauseMenuAndResumeClosesIt()
        {
            // Zero steps leave the cursor on the first slot, Resume, which A closes back into
            // play.
            PauseAt(Buttons.DPadDown, 0);
            Fixture.On(() => Assert.Equal(e_GameStates.MENU, g_GameStateManager.GET.Get_GameState));
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.UNSET, Fixture.Open());
            Fixture.On(() => Assert.Equal(e_GameStates.GAME, g_GameStateManager.GET.Get_GameState));
        }

        [Fact]
        public void OptionsVsyncFlipsTheSettingAndBackReturnsToPause()
        {
            // Three steps down reach Options.
            PauseAt(Buttons.DPadDown, 3);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.OPTIONSMENU, Fixture.Open());
            bool before = false;
            Fixture.On(() => before = g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace);
            // Two steps up from where the options menu opens land on the vsync row. Each A flips
            // the setting, so the second A puts it back.
            Fixture.Press(Buttons.DPadUp);
            Fixture.Press(Buttons.DPadUp);
            Fixture.Press(Buttons.A);
            Fixture.On(() => Assert.Equal(!before, g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace));
            Fixture.Press(Buttons.A);
            Fixture.On(() => Assert.Equal(before, g_Camera.GET.Graphics.SynchronizeWithVerticalRetrace));
            // One step down from vsync reaches the row that returns to the pause menu.
            Fixture.Press(Buttons.DPadDown);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
        }

        [Fact]
        public void HudTweakMovesTheOffsetWithinItsLimitsAndSavesItOnClose()
        {
            PauseAt(Buttons.DPadDown, 3);
            Fixture.Press(Buttons.A);
            // A on the options menu's first row opens the HUD tweak.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.TWEAKMENU, Fixture.Open());
            Fixture.On(() => g_Hud.GET.HudOffset = Vector2.Zero);
            // The offset moves one unit a frame. Five frames of stick right give X = 5, and one
            // frame of D-pad down gives Y = 1.
            Fixture.Press(new GamePadState(new Vector2(1, 0), Vector2.Zero, 0f, 0f, new Buttons[0]), 5);
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, Buttons.DPadDown), 1);
            Fixture.On(() => Assert.Equal(new Vector2(5, 1), g_Hud.GET.HudOffset));
            // Two hundred frames to the right stop at the X limit of 100.
            Fixture.Press(new GamePadState(new Vector2(1, 0), Vector2.Zero, 0f, 0f, new Buttons[0]), 200);
            Fixture.On(() => Assert.Equal(100, g_Hud.GET.HudOffset.X));
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.OPTIONSMENU, Fixture.Open());
            // Closing the tweak window writes the save file under the storage folder the fixture
            // set. Its fourteenth and fifteenth lines hold the offset's X and Y.
            string[] lines = File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("PU_STORAGE_DIR"), "ProjectDelta", "Save.dat"));
            Assert.Equal("100", lines[13]);
            Assert.Equal("1", lines[14]);
        }

        [Fact]
        public void InTrialTheBuyWindowBuysNothingAndTheGameStaysATrial()
        {
            // Four steps down reach the buy slot.
            PauseAt(Buttons.DPadDown, 4);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.BUYALPHA, Fixture.Open());
            Fixture.Press(Buttons.A);
            // In trial mode, A in the buy window leaves the game a trial and the window open, and
            // B goes back.
            Assert.True(Guide.IsTrialMode);
            Assert.Equal(e_WindowType.BUYALPHA, Fixture.Open());
            Fixture.Press(Buttons.B);
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
        }

        [Fact]
        public void ExitAsksFirstAndOkEndsTheGameLoop()
        {
            // One step up from Resume reaches Exit.
            PauseAt(Buttons.DPadUp, 1);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.CONFIRM, Fixture.Open());
            // A on the confirm window's first choice cancels back to the pause menu. Exit then
            // asks again, and D-pad left moves to OK before A.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.DPadLeft);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                // Put back at once so the shared game keeps running for the tests after this one.
                Assert.True(g_Camera.GET.ShouldGameDie);
                g_Camera.GET.ShouldGameDie = false;
            });
        }
    }
}
