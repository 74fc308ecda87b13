// Asteroid belts, splitting by bullet hits, harvesting fragments into the cargo hold, and the cargo window.
using System.Linq;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Weapon;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Weapons;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Checks mining in the live game. This covers the Domus asteroid belts and their motion, a
    /// cannon hit splitting a rock, and flying over a small fragment to harvest it. It also covers
    /// the cargo window dumping stock. Each test starts a new game and reaches into the asteroid
    /// manager's array on the game thread. There it moves rocks or the ship, steps frames and then
    /// compares the hold, used cargo space, award counters and the action log.
    /// </summary>
    [Collection("Game")]
    public class MiningTests
    {
        readonly GameFixture Fixture;

        public MiningTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>
        /// Counts only live entries of the manager's array. Call it on the game thread.
        /// </summary>
        static int Alive()
        {
            return g_AsteroidsManager.GET.GameAsteroids.Count(a => a.IsAlive);
        }

        [Fact]
        public void DomusBeltsOrbitAndABulletHitSplitsAnAsteroid()
        {
            Fixture.NewGame();
            Asteroid rock = null;
            int before = 0;
            Fixture.On(() =>
            {
                Asteroid[] all = g_AsteroidsManager.GET.GameAsteroids;
                // A new game fills the belts with 40 live crystal and 40 live ore asteroids.
                Assert.Equal(40, all.Count(a => a.IsAlive && a.Type == e_AsteroidTypes.CRYSTAL));
                Assert.Equal(40, all.Count(a => a.IsAlive && a.Type == e_AsteroidTypes.ORE));
                // Takes a rock larger than the 0.5 size the harvesting test uses for a fragment.
                rock = all.First(a => a.IsAlive && a.SpriteSize > 0.5f);
                before = Alive();
            });
            Vector2 start = Vector2.Zero;
            Fixture.On(() => start = rock.Body.Position);
            // Five frames are enough for the belt's orbit to move the rock.
            Fixture.Frames(5);
            Fixture.On(() => Assert.NotEqual(start, rock.Body.Position));
            // The cannon fires on the right trigger at the rock, held in front of the ship.
            Fixture.On(() => g_Controller.Get.currentGamePadState = new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 1f, new Buttons[0]));
            // The rock orbits away, so before each frame it is put back 120 units ahead of the
            // ship. Subtracting PiOver2 turns the ship's angle into its facing for GetOffset. The
            // trigger stays held, because Frames never resets the pad, and the rock has up to 300
            // frames to die.
            Assert.True(Fixture.FramesUntil(() =>
            {
                if (rock.IsAlive)
                    rock.Body.Position = Player.GET.MyShip.Body.Position + g_Math.GET.GetOffset(Player.GET.MyShip.Data.AngleRadians - MathHelper.PiOver2, 120f);
                return !rock.IsAlive;
            }, 300));
            // Releases the trigger: an empty state for one frame, then four release frames.
            Fixture.Press(new GamePadState());
            Fixture.On(() =>
            {
                // The rock is gone and two or three pieces took its place.
                Assert.True(Alive() > before);
                // An unfixed step can last under a millisecond: the drifting pieces stay where they can be drawn.
                foreach (Asteroid each in g_AsteroidsManager.GET.GameAsteroids)
                    each.Update(new GameTime());
            });
            // Two real frames after the manual update, no live piece may have a NaN position.
            Fixture.Frames(2);
            Fixture.On(() => Assert.All(g_AsteroidsManager.GET.GameAsteroids.Where(a => a.IsAlive), a => Assert.False(float.IsNaN(a.Body.Position.X))));
        }

        [Fact]
        public void FlyingOverASmallFragmentAddsItsGoodToTheCargoHold()
        {
            Fixture.NewGame();
            Asteroid fragment = null;
            Fixture.On(() =>
            {
                // Cleared so the last assertion shows that harvesting sets it.
                Player.GET.TutGoHarvestSell = false;
                // Out past the belts and planets, so nothing else is harvested.
                Vector2 at = new Vector2(20000f, 20000f);
                // The ship sits still at the same point as the new uranium fragment of size 0.5,
                // far from anything else that could be harvested.
                Player.GET.MyShip.Body.Position = at;
                Player.GET.MyShip.Body.LinearVelocity = Vector2.Zero;
                g_AsteroidsManager.GET.AddNewAsteroid(at, Vector2.Zero, Vector2.Zero, 0.5f, e_AsteroidTypes.URANIUM);
                // Found again by type and exact position, since the fragment has not moved yet.
                fragment = g_AsteroidsManager.GET.GameAsteroids.First(a => a.IsAlive && a.Type == e_AsteroidTypes.URANIUM && a.Body.Position == at);
            });
            int roidsBefore = 0, used = 0;
            Fixture.On(() =>
            {
                roidsBefore = Player.GET.AwardData.TonnesOfRoids;
                used = Player.GET.MyShip.Data.UsedCargoSpace;
            });
            // Overlapping the ship, the fragment must be harvested within ten frames.
            Assert.True(Fixture.FramesUntil(() => !fragment.IsAlive, 10));
            Fixture.On(() =>
            {
                int tonnes = Player.GET.CheckStock(e_MarketItemType.URANIUM);
                Assert.True(tonnes > 0);
                // Whatever tonnage the fragment gave must be added both to the award counter and
                // to used cargo space.
                Assert.Equal(roidsBefore + tonnes, Player.GET.AwardData.TonnesOfRoids);
                Assert.Equal(used + tonnes, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.True(Player.GET.TutGoHarvestSell);
            });
        }

        [Fact]
        public void BackOpensTheCargoWindowAndXDumpsTheSelectedStock()
        {
            Fixture.NewGame();
            int used = 0;
            Fixture.On(() =>
            {
                used = Player.GET.MyShip.Data.UsedCargoSpace;
                // Puts 7 tonnes of crystal straight into the hold.
                Player.GET.AddStockFromAsteroids(e_MarketItemType.CRYSTAL, 7);
            });
            // Back during play opens the cargo window. X dumps the selected row, which must
            // already be the crystal because the test moves nothing. Used space returns to its
            // value before the 7 tonnes.
            Fixture.Press(Buttons.Back);
            Assert.Equal(e_WindowType.CARGOWINDOW, Fixture.Open());
            Fixture.Press(Buttons.X);
            Fixture.On(() =>
            {
                Assert.Equal(0, Player.GET.CheckStock(e_MarketItemType.CRYSTAL));
                Assert.Equal(used, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.StartsWith("Dumped 7", Player.GET.PlayerActions[Player.GET.PlayerActions.Count - 1].Action);
                Assert.True(g_WindowManager.GET.ErrorBox.Get_Active);
            });
        }
    }
}
