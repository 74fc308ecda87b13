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
            Fixture.StartPlaying();
            Fixture.On(() =>
            {
                Assert.NotEqual(e_GameStates.LOADING, g_GameStateManager.GET.Get_GameState);
                Assert.Equal(20000, Player.GET.Credits);
                for (int i = 0; i < 14; i++)
                    Assert.NotNull(g_GalaxyManager.GET.SolarSystem.MyPlanets[i]);
                Assert.Equal("Terra", g_GalaxyManager.GET.GetPlanetName(7));
            });
        }
    }
}
