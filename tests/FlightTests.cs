// Flying, firing, targeting and quick mods in play.
using System;
using System.Collections.Generic;
using System.Reflection;
using Library.Galaxy_Stuff;
using Library.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.Enemy;
using Project_Universe_XNA.Interface;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SpaceCraft;
using Project_Universe_XNA.UI;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    /// <summary>
    /// These tests share the "Game" collection with EnemyTests, so they never step the game at the
    /// same time as those.
    /// </summary>
    [Collection("Game")]
    public class FlightTests
    {
        readonly GameFixture Fixture;
        readonly ITestOutputHelper Output;

        public FlightTests(GameFixture fixture, ITestOutputHelper output)
        {
            Fixture = fixture;
            Output = output;
        }

        /// <summary>
        /// The right stick is at rest and no buttons are held. For example, Pad(Vector2.Zero, 0f,
        /// 1f) holds only the right trigger fully down, as FireAt uses it.
        /// </summary>
        static GamePadState Pad(Vector2 leftStick, float leftTrigger = 0f, float rightTrigger = 0f)
        {
            return new GamePadState(leftStick, Vector2.Zero, leftTrigger, rightTrigger, new Buttons[0]);
        }

        /// <summary>
        /// Enemies are searched in array order, and the first living one is returned. The tests
        /// that use the result dereference it at once, so they need a new game to start with at
        /// least one living enemy.
        /// </summary>
        internal static BaseEnemy FirstEnemy()
        {
            foreach (BaseEnemy enemy in g_EnemyManager.GET.EnemiesArray)
                if (enemy.IsAlive)
                    return enemy;
            return null;
        }

        /// <summary>Holds the right trigger, the enemy kept in the cannon's line just ahead (so each shot touches it at once), until the condition holds.</summary>
        internal static bool FireAt(GameFixture fixture, BaseEnemy enemy, Func<bool> until)
        {
            // The right trigger is set as held before the frames start, and stays so until the
            // release below.
            fixture.On(() => g_Controller.Get.currentGamePadState = Pad(Vector2.Zero, 0f, 1f));
            bool met = fixture.FramesUntil(() =>
            {
                Ship ship = Player.GET.MyShip;
                if (enemy.IsAlive)
                {
                    // The enemy is moved every frame to a point one 32-unit scale length from the
                    // ship, in the direction AngleRadians minus a quarter turn. Its velocity is
                    // copied from the player's, so it stays in the line of fire however the
                    // player's ship turns or drifts. A dead enemy is not moved.
                    enemy.Ship.Body.Position = ship.Body.Position + g_Math.GET.GetOffset(ship.Data.AngleRadians - MathHelper.PiOver2, enemy.Ship.Data.Scale * 32f);
                    enemy.Ship.Body.LinearVelocity = ship.Body.LinearVelocity;
                }
                return until();
            }, 300);
            // A default pad state with nothing held is sent afterwards, replacing the held trigger
            // so it does not carry into the caller's next steps.
            fixture.Press(new GamePadState());
            return met;
        }

        /// <summary>One frame: with no pad connected the game never moves the pad state to previousGamePadState, so a longer hold is several taps.</summary>
        void Tap(Buttons button)
        {
            // The single frame is the second argument to Press.
            Fixture.Press(new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, button), 1);
        }

        [Fact]
        public void LeftStickTurnsAndThrustsTheShipAndBurnsFuel()
        {
            Fixture.NewGame();
            Vector2 start = Vector2.Zero;
            float fuel = 0f;
            Fixture.On(() =>
            {
                start = Player.GET.MyShip.Body.Position;
                fuel = Player.GET.MyShip.Data.CurrentFuel;
                // A stick Y of 1 is up on a pad, while screen Y grows downward. So after thirty
                // frames the ship's Y must have fallen by more than 20 units.
                g_Controller.Get.currentGamePadState = Pad(new Vector2(0f, 1f));
            });
            Fixture.Frames(30);
            Fixture.On(() =>
            {
                g_Controller.Get.currentGamePadState = new GamePadState();
                Ship ship = Player.GET.MyShip;
                Output.WriteLine($"moved {ship.Body.Position - start} angle {ship.Data.AngleRadians} fuel {fuel} -> {ship.Data.CurrentFuel}");
                Assert.True(ship.Body.Position.Y < start.Y - 20f, "the ship flies up the screen");
                // Holding the stick must also turn the ship away from angle 0. Data.Position must
                // equal the body's position once the frames are done.
                Assert.NotEqual(0f, ship.Data.AngleRadians);
                Assert.True(ship.Data.CurrentFuel < fuel);
                Assert.Equal(ship.Data.Position, ship.Body.Position);
            });
        }

        /// <summary>The arrow keys push the ship as the left stick does while the pad's stick is at rest (the keys MonoGame reads are set as its window would).</summary>
        [Fact]
        public void ArrowKeysSteerTheShipWhenThePadStickRests()
        {
            Fixture.NewGame();
            // MonoGame keeps the keys its window reports in this private static list. The test
            // adds to it directly and relies on Keyboard.GetState reading the key as held.
            var keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Vector2 start = Vector2.Zero;
            Fixture.On(() => { start = Player.GET.MyShip.Body.Position; keys.Add(Keys.Up); });
            // The key is removed in finally, so even a failure while stepping leaves Up released
            // for the tests that follow.
            try
            {
                Fixture.Frames(30);
            }
            finally
            {
                Fixture.On(() => keys.Remove(Keys.Up));
            }
            Fixture.On(() =>
            {
                Ship ship = Player.GET.MyShip;
                Output.WriteLine($"moved {ship.Body.Position - start} fuel {ship.Data.CurrentFuel} of {ship.Data.FuelMax}");
                Assert.True(ship.Body.Position.Y < start.Y - 20f, "the ship flies up the screen");
                // For example, with a FuelMax of 100, the fuel must still be above 90 after the
                // thirty frames.
                Assert.True(ship.Data.CurrentFuel > ship.Data.FuelMax * 0.9f, "a key burns fuel as a full stick does");
            });
        }

        [Fact]
        public void WithNoFuelLeftTheShipCrawlsAndTheFuelTutorialShows()
        {
            Fixture.NewGame();
            float fullSpeed = 0f;
            Fixture.On(() =>
            {
                Ship ship = Player.GET.MyShip;
                // A reference speed is derived from the ship's data. For example, an acceleration
                // of 50 and a maximum speed of 2 give 50 × 0.04 / 2 = 1, and the final check then
                // needs an X velocity between 0 and 0.5.
                fullSpeed = ship.Data.Acceleration * 0.04f / ship.Data.MaxSpeed;
                // Fuel is set just above zero, so it should run out within the first frames of
                // thrust. TutFuel is cleared so the test can see the fuel tutorial set it again.
                ship.Data.CurrentFuel = 0.01f;
                Player.GET.TutFuel = false;
                g_Controller.Get.currentGamePadState = Pad(new Vector2(1f, 0f));
            });
            Fixture.Frames(100);
            Fixture.On(() =>
            {
                g_Controller.Get.currentGamePadState = new GamePadState();
                Ship ship = Player.GET.MyShip;
                Output.WriteLine($"fuel {ship.Data.CurrentFuel} speed {ship.Body.LinearVelocity} full {fullSpeed}");
                Assert.True(ship.Data.CurrentFuel <= 0f);
                Assert.True(Player.GET.TutFuel);
                Assert.True(ship.Body.LinearVelocity.X > 0f && ship.Body.LinearVelocity.X < fullSpeed / 2f);
            });
        }

        [Fact]
        public void RightTriggerFiresTheCannonIntoAnEnemy()
        {
            Fixture.NewGame();
            BaseEnemy enemy = null;
            float shields = 0f, hull = 0f;
            Fixture.On(() =>
            {
                enemy = FirstEnemy();
                shields = enemy.Ship.Data.Shields;
                hull = enemy.Ship.Data.Hull;
            });
            // Any drop in either shields or hull counts as a hit, since a shot may land on either
            // one.
            Assert.True(FireAt(Fixture, enemy, () => enemy.Ship.Data.Shields < shields || enemy.Ship.Data.Hull < hull));
            // After the hit, the enemy must be flagged as under attack or as attacking.
            Fixture.On(() => Assert.True(enemy.Ship.AmIUnderAttack || enemy.Ship.AmIAttacking));
        }

        [Fact]
        public void BumpersLockTheNearestEnemyThenTheNextAndBClears()
        {
            Fixture.NewGame();
            // The index of the 400-unit enemy in EnemiesArray is kept, because the HUD reports its
            // target as an index into that array.
            int nearest = -1;
            Fixture.On(() =>
            {
                BaseEnemy enemy = FirstEnemy();
                nearest = Array.IndexOf(g_EnemyManager.GET.EnemiesArray, enemy);
                enemy.Ship.Body.Position = Player.GET.MyShip.Body.Position + new Vector2(400f, 0f);
                // A second enemy further out, in the first free slot, which SpawnEnemy fills.
                BaseEnemy second = Array.Find(g_EnemyManager.GET.EnemiesArray, e => !e.IsAlive);
                Assert.True(g_EnemyManager.GET.SpawnEnemy(e_ShipFaction.PIRATE, e_ShipType.FIGHTER, Player.GET.MyShip.Body.Position + new Vector2(800f, 0f)));
                // Both held still (a disabled ship does not thrust), so the nearest stays the nearest between the taps.
                foreach (BaseEnemy held in new[] { enemy, second })
                {
                    // Each ship is disabled and its velocity zeroed.
                    held.Ship.IsShipDisabled = true;
                    held.Ship.Body.LinearVelocity = Vector2.Zero;
                }
            });
            // The first left bumper tap must enter TARGETATTACK with the closer enemy, at 400
            // units, as the target.
            Tap(Buttons.LeftShoulder);
            Fixture.On(() =>
            {
                Assert.Equal(e_InterfaceState.TARGETATTACK, g_Hud.GET.InterfaceState);
                Assert.Equal(nearest, g_Hud.GET.CurrentTargetedShip);
            });
            // A second tap must move the lock off that enemy.
            Tap(Buttons.LeftShoulder);
            Fixture.On(() => Assert.NotEqual(nearest, g_Hud.GET.CurrentTargetedShip));
            // B must drop the lock and return the HUD to EMPTYSPACE.
            Tap(Buttons.B);
            Fixture.On(() => Assert.Equal(e_InterfaceState.EMPTYSPACE, g_Hud.GET.InterfaceState));
        }

        /// <summary>
        /// The speed returned is the X velocity after 150 frames of full right stick. Each call
        /// starts a new game, so readings for different tap counts start from the same state.
        /// </summary>
        float TopSpeedAfterX(int presses)
        {
            Fixture.NewGame();
            // The quick mod is reset to Nuetral before tapping, so the number of X taps alone sets
            // the state.
            Fixture.On(() => Player.GET.QuickModState = e_QuickModState.Nuetral);
            for (int i = 0; i < presses; i++)
                Tap(Buttons.X);
            float speed = 0f;
            Fixture.On(() => g_Controller.Get.currentGamePadState = Pad(new Vector2(1f, 0f)));
            Fixture.Frames(150);
            Fixture.On(() =>
            {
                speed = Player.GET.MyShip.Body.LinearVelocity.X;
                g_Controller.Get.currentGamePadState = new GamePadState();
            });
            return speed;
        }

        [Fact]
        public void XSwitchesToEnginesWhichAccelerateMoreThanBalanced()
        {
            float balanced = TopSpeedAfterX(0);
            float engines = TopSpeedAfterX(1);
            Fixture.On(() => Assert.Equal(e_QuickModState.Engine, Player.GET.QuickModState));
            Output.WriteLine($"balanced {balanced} engines {engines}");
            // Engines must be at least 30% faster than balanced. For example, a balanced speed of
            // 10 needs an engines speed above 13.
            Assert.True(engines > balanced * 1.3f);
            // With the state at Engine after one tap, a further X tap must move it on to Shield.
            Tap(Buttons.X);
            Fixture.On(() => Assert.Equal(e_QuickModState.Shield, Player.GET.QuickModState));
        }
    }
}
