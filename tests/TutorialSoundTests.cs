// Tutorial banners and sound cues: the tutorial through the game's intro, HUD tweak and landing windows; every cue from its bank.
using System;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the test classes that share the "Game" collection one after another, never in
    /// parallel. Each class gets the same GameFixture through its constructor, so the player,
    /// window and audio singletons these tests change are shared across classes.
    /// </summary>
    [Collection("Game")]
    public class TutorialSoundTests
    {
        readonly GameFixture Fixture;

        public TutorialSoundTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        [Fact]
        public void ANewPlayerIsSentToTerraAndLandingThereCuesTheNextBanner()
        {
            Fixture.NewGame();
            Fixture.On(() =>
            {
                // Every public bool field of Player whose name starts with "Tut" is cleared
                // through reflection. The tutorial then starts from its first stage, whatever an
                // earlier test in the collection left set.
                foreach (FieldInfo field in typeof(Player).GetFields())
                    if (field.Name.StartsWith("Tut") && field.FieldType == typeof(bool))
                        field.SetValue(Player.GET, false);
                // With the ship at planet 7's position and PlanetLandingHeat at zero, the third A
                // press below is expected to land and open PLANETLAND.
                Player.GET.MyShip.Body.Position = g_GalaxyManager.GET.GetPlanetPos(7);
                Player.GET.PlanetLandingHeat = 0;
                // The intro window, as loading opens it for a player without a save.
                g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.BARMENU);
            });
            // Two frames pass before the first press, so the intro window is up when A arrives.
            Fixture.Frames(2);
            // The first A leaves the intro for the HUD tweak menu. The second A closes that menu,
            // which must leave the tutorial at its landing stage, with the landing banner shown
            // and Terra targeted on the HUD.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.TWEAKMENU, Fixture.Open());
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.True(Player.GET.TutLand);
                Assert.Equal("You should Land on the planet Terra", g_Textor.GET.TutorialMessage1);
                Assert.Equal("Terra", g_GalaxyManager.GET.GetPlanetName(g_Hud.GET.CurrentTargetedPlanet));
            });
            // Landing moves the tutorial on to the market banner and stops the background sound.
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.PLANETLAND, Fixture.Open());
            Fixture.On(() =>
            {
                Assert.True(Player.GET.TutStockBuy);
                Assert.Equal("Buy some cheap Crystal from the Market", g_Textor.GET.TutorialMessage1);
                Assert.True(g_AudioWrapper.GET.BackgroundSound.IsStopped);
            });
        }

        [Fact]
        public void EveryCueComesFromTheBankOfItsGroupAndTheSpaceMusicRestarts()
        {
            // For the menu, music and explosion groups, every member except MAX_SOUNDS is played,
            // all within one call, and each Play3DCue must return a cue.
            Fixture.NewGame();
            Fixture.On(() =>
            {
                AudioManager audio = g_AudioWrapper.GET.AudioManager;
                foreach (e_SoundsMenu cue in Enum.GetValues<e_SoundsMenu>())
                    if (cue != e_SoundsMenu.MAX_SOUNDS)
                        Assert.NotNull(audio.Play3DCue(cue));
                foreach (e_SoundsMusic cue in Enum.GetValues<e_SoundsMusic>())
                    if (cue != e_SoundsMusic.MAX_SOUNDS)
                        Assert.NotNull(audio.Play3DCue(cue));
                foreach (e_SoundsExplosion cue in Enum.GetValues<e_SoundsExplosion>())
                    if (cue != e_SoundsExplosion.MAX_SOUNDS)
                        Assert.NotNull(audio.Play3DCue(cue));
            });
            // Ship and weapon cues play one a frame.
            foreach (e_SoundsShip cue in Enum.GetValues<e_SoundsShip>())
                if (cue != e_SoundsShip.MAX_SOUNDS)
                    Fixture.On(() => { g_AudioWrapper.GET.AudioManager.Update(new Microsoft.Xna.Framework.GameTime()); Assert.NotNull(g_AudioWrapper.GET.AudioManager.Play3DCue(cue)); });
            // Each iteration captures its own cue in the lambda, because a foreach variable is
            // fresh per iteration. Update runs with a zero GameTime before each play.
            foreach (e_SoundsWeapon cue in Enum.GetValues<e_SoundsWeapon>())
                if (cue != e_SoundsWeapon.MAX_SOUNDS)
                    Fixture.On(() => { g_AudioWrapper.GET.AudioManager.Update(new Microsoft.Xna.Framework.GameTime()); Assert.NotNull(g_AudioWrapper.GET.AudioManager.Play3DCue(cue)); });
            // Holds the background cue so it can be stopped here and compared by reference after
            // it is replaced.
            Cue space = null;
            Fixture.On(() =>
            {
                space = g_AudioWrapper.GET.BackgroundSound;
                // After an immediate stop and two frames, the background sound must be a different
                // Cue object. Restarting the music means creating a new cue, not reusing the
                // stopped one.
                space.Stop(AudioStopOptions.Immediate);
            });
            Fixture.Frames(2);
            Fixture.On(() => Assert.NotSame(space, g_AudioWrapper.GET.BackgroundSound));
        }
    }
}
