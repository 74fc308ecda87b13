// Start-up: the intro and the loading screen lead into Domus with a new game.
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture Fixture;

        public StartTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        [Fact]
        public void IntroAndLoadingLeadIntoDomusWithANewGame()
        {
            Fixture.NewGame();
            Fixture.On(() =>
            {
                Assert.NotEqual(e_GameStates.LOADING, g_GameStateManager.GET.Get_GameState);
                Assert.Equal(20000, Player.GET.Credits);
                for (int i = 0; i < 14; i++)
                    Assert.NotNull(g_GalaxyManager.GET.SolarSystem.MyPlanets[i]);
                Assert.Equal("Terra", g_GalaxyManager.GET.GetPlanetName(7));
                // Every font the game loads has the glyphs its text is drawn with, larger as the name says.
                SpriteFont[] fonts = new[] { g_Camera.GET.TextMediumArial, g_Camera.GET.TextMedPU, g_Camera.GET.TextLargePU }.Concat(g_Camera.GET.Font.Take(15)).ToArray();
                Assert.All(fonts, font => Assert.True(font.MeasureString("Domus $20000").X > 0));
                Assert.True(g_Camera.GET.Font[14].MeasureString("Domus").Y > g_Camera.GET.Font[0].MeasureString("Domus").Y);
            });
        }
    }
}
