// Runs the real game on a thread of its own and steps it frame by frame for the tests.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Project_Universe.Source;
using Project_Universe_XNA.Source.Main;
using Xunit;

namespace Tests
{
    public sealed class GameFixture : IDisposable
    {
        readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        public ProjectUniverse Game;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("PU_STORAGE_DIR", Path.Combine(Path.GetTempPath(), "pu-tests-" + Environment.ProcessId));
            new Thread(() => { foreach (Action action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            On(() => Game = new ProjectUniverse());
        }

        /// <summary>Runs the action on the game's thread and waits for it.</summary>
        public void On(Action action)
        {
            var done = new TaskCompletionSource();
            Work.Add(() => { try { action(); done.SetResult(); } catch (Exception e) { done.SetException(e); } });
            done.Task.GetAwaiter().GetResult();
        }

        // Game.Run's loop also runs the work other threads queue for this one (the loading thread's
        // graphics calls); RunOneFrame alone does not, so each frame does it here.
        static readonly MethodInfo RunQueuedWork = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.Static | BindingFlags.NonPublic);

        // The game times itself by whole milliseconds of elapsed time (weapon reloads, orbits, button
        // heat), so a frame lasts at least one of the original's 60 a second.
        readonly Stopwatch FrameClock = Stopwatch.StartNew();

        void Frame()
        {
            while (FrameClock.ElapsedMilliseconds < 16)
                Thread.Sleep(1);
            FrameClock.Restart();
            Game.RunOneFrame();
            RunQueuedWork.Invoke(null, null);
        }

        public void Frames(int count)
        {
            On(() => { for (int i = 0; i < count; i++) Frame(); });
        }

        /// <summary>Steps frames until the condition holds, at most the given count.</summary>
        public bool FramesUntil(Func<bool> condition, int count)
        {
            bool met = false;
            On(() => { for (int i = 0; i < count && !(met = condition()); i++) Frame(); });
            return met;
        }

        /// <summary>Holds the pad state for some frames, one by default as a held button repeats once a slow frame passes 200 ms, then lets go for some frames (with no pad connected the game keeps what is set).</summary>
        public void Press(GamePadState state, int holdFrames = 1, int releaseFrames = 4)
        {
            On(() => g_Controller.Get.currentGamePadState = state);
            Frames(holdFrames);
            On(() => g_Controller.Get.currentGamePadState = new GamePadState());
            Frames(releaseFrames);
        }

        public void Press(params Buttons[] buttons)
        {
            Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons));
        }

        /// <summary>From start-up through the intro and the loading screen into play.</summary>
        public void StartPlaying()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
                return;
            // A skips the intro and, once loading is done, continues into play.
            On(() => g_Controller.Get.currentGamePadState = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.A));
            Assert.True(FramesUntil(() => g_GameStateManager.GET.Get_GameState != e_GameStates.INTRO && g_GameStateManager.GET.Get_GameState != e_GameStates.LOADING, 20000));
            On(() => g_Controller.Get.currentGamePadState = new GamePadState());
            Frames(10);
        }

        /// <summary>Into play, every window closed, and a new game as the pause menu's New Game makes it.</summary>
        public void NewGame()
        {
            StartPlaying();
            On(() =>
            {
                g_WindowManager.GET.CloseAllWindows();
                g_WindowManager.GET.ErrorBox.CleanWindow();
                g_WindowManager.GET.CloseMenu();
                g_SaveState.GET.NewGame();
            });
            Frames(2);
        }

        /// <summary>A new game with these credits landed on Terra (the window the ship's landing opens), then Shops.</summary>
        internal void OpenTerraShops(int credits = 20000)
        {
            NewGame();
            On(() =>
            {
                Player.GET.Credits = credits;
                g_WindowManager.GET.OpenPlanetMenu(ref g_GalaxyManager.GET.SolarSystem.MyPlanets[7].PlanetInfo);
            });
            Frames(2);
            Press(Buttons.DPadDown);
            Press(Buttons.A);
            Assert.Equal(e_WindowType.SHOPSMENU, Open());
        }

        internal e_WindowType Open()
        {
            e_WindowType open = e_WindowType.UNSET;
            On(() => open = g_WindowManager.GET.WhoIsOpen());
            return open;
        }

        /// <summary>The text of the alert box when it shows, else null.</summary>
        internal static string Alert()
        {
            object text = typeof(ErrorBox).GetField("ErrorText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g_WindowManager.GET.ErrorBox);
            return g_WindowManager.GET.ErrorBox.IsActive ? ((TextBox)text).TextOriginal : null;
        }

        public void Dispose()
        {
            On(() => Game.Dispose());
            Work.CompleteAdding();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
