// Enemies, boarding a disabled ship and the player's death in play.
using System.Linq;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.Enemy;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.ProjectDelta;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests and FlightTests,
    /// also in "Game", never step the game at the same time.
    /// </summary>
    [Collection("Game")]
    public class EnemyTests
    {
        /// <summary>
        /// Every test here begins with NewGame, then makes its changes and checks inside On
        /// callbacks.
        /// </summary>
        readonly GameFixture Fixture;
        /// <summary>
        /// Lines written here appear with the test's result, so positions, speeds and credits are
        /// on hand when an assertion fails.
        /// </summary>
        readonly ITestOutputHelper Output;

        public EnemyTests(GameFixture fixture, ITestOutputHelper output)
        {
            Fixture = fixture;
            Output = output;
        }

        [Fact]
        public void WarpInEnemiesArriveWithTheirShipDataAndFlyUnderPirateMind()
        {
            Fixture.NewGame();
            // All enemies are killed first, so any enemy alive after the three-frame wait below
            // must have warped in since.
            Fixture.On(() => g_EnemyManager.GET.KillEnemys());
            Assert.True(Fixture.FramesUntil(() => g_EnemyManager.GET.TotalGameEnemys() > 0, 3));
            BaseEnemy enemy = null;
            Vector2 start = Vector2.Zero, destination = Vector2.Zero;
            Fixture.On(() =>
            {
                // Each living arrival is checked: its faction matches its ship's, its maximum
                // hull, maximum shield and acceleration are positive, and its ship has a non-empty
                // name.
                foreach (BaseEnemy each in g_EnemyManager.GET.EnemiesArray.Where(e => e.IsAlive))
                {
                    Output.WriteLine($"{each.Ship.Data.ShipFaction} {each.Ship.Data.ShipType} hull {each.Ship.Data.HullMax} at {each.Ship.Body.Position}");
                    Assert.Equal(each.GetFaction, each.Ship.Data.ShipFaction);
                    Assert.True(each.Ship.Data.HullMax > 0f && each.Ship.Data.ShieldMax > 0f && each.Ship.Data.Acceleration > 0f);
                    Assert.NotEqual(string.Empty, g_EnumTranslator.GetShipName(each.Ship.Data.ShipFaction, each.Ship.Data.ShipType));
                }
                // The first living enemy's position and AI destination are recorded before the
                // game steps, so the heading can be compared two frames later.
                enemy = FlightTests.FirstEnemy();
                start = enemy.Ship.Body.Position;
                destination = enemy.AIData.Destination;
            });
            Fixture.Frames(2);
            Fixture.On(() =>
            {
                Output.WriteLine($"velocity {enemy.Ship.Body.LinearVelocity} towards {destination - start}");
                // A positive dot product means the velocity points broadly toward the destination.
                // For example, from (0,0) toward (100,0), a velocity of (3,-1) gives 300 > 0 and
                // passes, while (-3,1) gives -300 and fails.
                Assert.True(Vector2.Dot(enemy.Ship.Body.LinearVelocity, destination - start) > 0f);
            });
        }

        [Fact]
        public void ShootingAnEnemyToLowHullDisablesIt()
        {
            Fixture.NewGame();
            BaseEnemy enemy = null;
            Fixture.On(() =>
            {
                enemy = FlightTests.FirstEnemy();
                // Hull is set to a tenth of its maximum, for example 20 of 200, and TimeToDisable
                // to half a second, so the cannon fire below should leave the enemy disabled.
                enemy.Ship.Data.Hull = enemy.Ship.Data.HullMax * 0.1f;
                enemy.TimeToDisable = 0.5f;
                // Off the origin: an attacker drops a target whose position reads zero.
                Player.GET.MyShip.Body.Position = new Vector2(500f, 500f);
            });
            Assert.True(FlightTests.FireAt(Fixture, enemy, () => enemy.Ship.IsShipDisabled));
            // Being disabled does not kill the enemy: it must still be alive and attacking the
            // player.
            Fixture.On(() => Assert.True(enemy.IsAlive && enemy.Ship.AmIAttacking));
        }

        [Fact]
        public void ShootingAnEnemyBelowZeroHullKillsItWithTheHistoryEntry()
        {
            Fixture.NewGame();
            BaseEnemy enemy = null;
            Fixture.On(() =>
            {
                enemy = FlightTests.FirstEnemy();
                // With shields already below zero and hull at 1, little damage is needed to take
                // the hull below zero, which the test name says kills the enemy.
                enemy.Ship.Data.Shields = -5f;
                enemy.Ship.Data.Hull = 1f;
            });
            // A dead enemy's slot may be taken by a new warp-in in the same frame, so the kill is read from the history.
            Assert.True(FlightTests.FireAt(Fixture, enemy, () => Player.GET.PlayerActions.Last().Action.StartsWith("Killed a ")));
        }

        [Fact]
        public void PressingAOnADisabledEnemyPiratesItForItsValue()
        {
            Fixture.NewGame();
            BaseEnemy enemy = null;
            int credits = 0, boarded = 0;
            Fixture.On(() =>
            {
                enemy = FlightTests.FirstEnemy();
                // The enemy is marked disabled with its shields below zero, the state in which the
                // A press below must board it.
                enemy.Ship.IsShipDisabled = true;
                enemy.Ship.Data.Shields = -1f;
                // The enemy is placed 32 units per unit of its scale to the player's right, for
                // example 48 units at scale 1.5. Its velocity is matched to the player's so it
                // stays there until the press.
                enemy.Ship.Body.Position = Player.GET.MyShip.Body.Position + new Vector2(enemy.Ship.Data.Scale * 32f, 0f);
                enemy.Ship.Body.LinearVelocity = Player.GET.MyShip.Body.LinearVelocity;
                // Credits and ships boarded are read before the press, so the changes can be
                // measured after it.
                credits = Player.GET.Credits;
                boarded = Player.GET.AwardData.ShipsBoarded;
            });
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Output.WriteLine($"credits {credits} -> {Player.GET.Credits} boarded {boarded} -> {Player.GET.AwardData.ShipsBoarded} {string.Join(" | ", Player.GET.PlayerActions.Select(a => a.Action))}");
                Assert.True(Player.GET.Credits > credits);
                // Boarding must add a whole multiple of 100 credits: 1200 to 1500 passes, while
                // 1200 to 1250 fails.
                Assert.Equal(0, (Player.GET.Credits - credits) % 100);
                Assert.Equal(boarded + 1, Player.GET.AwardData.ShipsBoarded);
                Assert.StartsWith("Boarded a ", Player.GET.PlayerActions.Last().Action);
            });
        }

        [Fact]
        public void PressingAOnAnEnemyThatIsNotDisabledTakesNothing()
        {
            Fixture.NewGame();
            BaseEnemy enemy = null;
            int credits = 0;
            Fixture.On(() =>
            {
                enemy = FlightTests.FirstEnemy();
                // The enemy gets the same placement as in the boarding test but is left not
                // disabled, so only that state can explain why nothing is taken.
                enemy.Ship.Body.Position = Player.GET.MyShip.Body.Position + new Vector2(enemy.Ship.Data.Scale * 32f, 0f);
                credits = Player.GET.Credits;
            });
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                // Credits must be unchanged and the enemy still alive after the press.
                Assert.Equal(credits, Player.GET.Credits);
                Assert.True(enemy.IsAlive);
            });
        }

        [Fact]
        public void HullBelowZeroKillsThePlayerAndTheDeathWindowLeadsToThePauseMenu()
        {
            Fixture.NewGame();
            // Hull is set below zero on the player's ship, and within ten frames the servo menu
            // window must open.
            Fixture.On(() => Player.GET.MyShip.Data.Hull = -1f);
            Assert.True(Fixture.FramesUntil(() => g_WindowManager.GET.WhoIsOpen() == e_WindowType.SERVOMENU, 10));
            Fixture.On(() =>
            {
                Assert.True(Player.GET.ISTHEPLAYERDEAD);
                Assert.Equal("You died", Player.GET.PlayerActions.Last().Action);
            });
            // The A press comes twenty frames after the death window opened. It must then leave
            // the pause menu open.
            Fixture.Frames(20);
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PAUSEMENU, Fixture.Open());
            // A new game must clear the dead flag, so the death does not carry over into the next
            // test's game.
            Fixture.NewGame();
            Fixture.On(() => Assert.False(Player.GET.ISTHEPLAYERDEAD));
        }
    }
}
