/*
 * Runs a loading screen as a single shared instance. Initialize fetches three splash sprites and
 * starts a background thread that runs the game's startup calls in a fixed order. Update reads the
 * controller each frame and sets the quit flag while Back is held. Render draws the spinner until
 * the worker has both cleared the thread field and set ThreadLoadingCompleted. After that it fades
 * in the splash, pulses the A prompt, and switches to the in-game state when any pad presses A.
 */
using System.Threading;
using Project_Universe.Source;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.BasePropFactory;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Weapons;
using Project_Universe_XNA.Spritebooks;
using Zombies.Awards;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.UI;

namespace Project_Universe_XNA.Source.Main
{
    class LoadingMain
    {
        #region Vars

        /// <summary>
        /// Seconds taken from the millisecond part of the frame's real elapsed time.
        /// </summary>
        double time;
        Texture2D AButton;
        Texture2D Spinner;
        Texture2D LoadingImage;
        /// <summary>
        /// Spinner angle, which grows by a little every loading frame.
        /// </summary>
        float SpinRot = 0.0f;
        /// <summary>
        /// Alpha of the splash image, which rises from 0 to 1 and is then held at 1.
        /// </summary>
        float Fadein = 0.0f;
        /// <summary>
        /// Alpha of the A prompt, which moves between 0 and 1 once Fadein reaches 1.
        /// </summary>
        float AFade = 0.0f;
        /// <summary>
        /// Direction of the prompt pulse: true raises AFade and false lowers it. It starts true, so
        /// the prompt fades in first.
        /// </summary>
        bool AFadeB = true;

        /// <summary>
        /// Handle to the worker. The worker's own lambda uses it and sets it back to null when it
        /// finishes.
        /// </summary>
        Thread LoadingContentThread;
        /// <summary>
        /// Written only by the worker, as its last step. Render reads it.
        /// </summary>
        bool ThreadLoadingCompleted;
        /// <summary>
        /// Created once, when the type is initialised, and shared through GET.
        /// </summary>
        private static readonly LoadingMain instance = new LoadingMain();
        public static LoadingMain GET { get { return instance; } }
        

        #endregion

        #region Init

        /// <summary>
        /// Gets the splash sprites and starts loading the game data.
        /// </summary>
        public bool Initialize()
        {
            // All three sprites come from the MENU sprite type. Render needs them once loading
            // finishes (LoadingImage, AButton) or while it runs (Spinner).
            LoadingImage = g_ContentLoader.GET.GetASprite(Project_Universe_XNA.Spritebooks.e_SpriteTypes.MENU, "Controllersplash");
            AButton = g_ContentLoader.GET.GetASprite(Project_Universe_XNA.Spritebooks.e_SpriteTypes.MENU, "ButtonA", "Splash");
            Spinner = g_ContentLoader.GET.GetASprite(Project_Universe_XNA.Spritebooks.e_SpriteTypes.MENU, "Spinner", "Splash");
            // Returns straight away. The work runs on the thread, and Initialize always reports
            // true.
            StartLoadingContent();
            return true;
        }

        #endregion

        #region Update

        /// <summary>
        /// This is called when the game should update itself.
        /// </summary>
        public void Update(GameTime in_GameTime)
        {
            // The controller is refreshed first, so the BACK check below sees this frame's input.
            g_Controller.Get.Update();

            // Only a held Back sets the flag. A single press does nothing here.
            if (g_Controller.Get.BACK == ButtonPressed.Held)
            {
                Cameras.g_Camera.GET.ShouldGameDie = true;
            }

            time = in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
        }

        #endregion

        #region Draw

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        public void Render(GameTime in_GameTime)
        {          
            g_Camera.GET.Graphics.GraphicsDevice.Clear(Color.Black);

            // if threading is complete, draw press start
            if (LoadingContentThread == null && ThreadLoadingCompleted)
            {
                // Each of the four pads is polled directly, plus the controller's cached state.
                // Any A press starts play. Several matches in one frame each call SetInGameState,
                // and the drawing below still runs this frame.
                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                {
                    g_GameStateManager.GET.SetInGameState();
                }

                if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                {
                    g_GameStateManager.GET.SetInGameState();
                }

                if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed)
                {
                    g_GameStateManager.GET.SetInGameState();
                }

                if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)
                {
                    g_GameStateManager.GET.SetInGameState();
                }

                if (g_Controller.Get.currentGamePadState.Buttons.A == ButtonState.Pressed)
                {
                    g_GameStateManager.GET.SetInGameState();
                }

                // Deferred sorting draws in the order given: the splash, then the button and prompt over it.
                g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                // Half of 1280x720 gives (640, 360). The splash's alpha is Fadein.
                g_Camera.GET.HudRenderSpriteScaledColored(LoadingImage, new Vector2(1280f, 720f) / 2f, Vector2.One, new Color(1f, 1f, 1f, Fadein));
                g_Camera.GET.HudRenderSpriteScaledColored(AButton, new Vector2(640f, 530f), Vector2.One, new Color(1f, 1f, 1f, AFade));
                g_Camera.GET.HudRenderText("Press A to continue",new Vector2(520f, 530f), new Color(1f, 1f, 1f, AFade), 48f);
                // The fade is advanced after drawing, so the first ready frame shows the splash at
                // alpha 0.
                if (Fadein < 1f)
                {
                    // A step is the elapsed milliseconds over 2000, plus 0.0005 so it still moves
                    // on a zero-length frame. At 16 ms a step is 0.008 + 0.0005 = 0.0085, so
                    // reaching 1 takes about 118 frames, roughly 2 s.
                    Fadein += in_GameTime.ElapsedGameTime.Milliseconds / 2000f;
                    Fadein += 0.0005f;
                }
                else
                {
                    // The value is set exactly to 1 so an overshoot does not tint the splash. Only
                    // from this point does the prompt start to pulse.
                    Fadein = 1f;
                    if (AFadeB)
                    {
                        // This uses the same step as the splash fade, so one rise or fall of the
                        // prompt also takes about 2 s at 60 fps.
                        AFade += in_GameTime.ElapsedGameTime.Milliseconds / 2000f;
                        AFade += 0.0005f;
                    }
                    else
                    {
                        AFade -= in_GameTime.ElapsedGameTime.Milliseconds / 2000f;
                        AFade -= 0.0005f;
                    }
                    // The direction turns only after AFade passes a bound, so AFade can go
                    // slightly below 0 or above 1 before it turns back.
                    if (AFade <= 0f)
                    {
                        AFadeB = true;
                    }
                    if (AFade >= 1f)
                    {
                        AFadeB = false;
                    }
                }
                g_Camera.GET.SpriteBatch.End();

                
            }
            else // else draw Loading...
            {
                g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Texture, BlendState.AlphaBlend);
                // This uses the same step as the fades: 0.0085 per 16 ms frame.
                SpinRot += in_GameTime.ElapsedGameTime.Milliseconds / 2000f;
                SpinRot += 0.0005f;
                g_Camera.GET.HudRenderSpriteRotated(Spinner, new Vector2(640f, 420f), SpinRot);
                g_Camera.GET.HudRenderText("Loading Please Wait", new Vector2(520f, 160f), Color.White, 24f);
                g_Camera.GET.SpriteBatch.End();
            }
        }

        #endregion

        #region StartLoadingContent

        /// <summary>
        /// This starts loading all the data in a new thread.
        /// </summary>
        public void StartLoadingContent()
        {
            // The lambda reads LoadingContentThread. The field is assigned before Start, so the
            // thread finds its own handle.
            LoadingContentThread = new Thread(() =>
            {
                // The startup calls run in this order on this thread. A later call may rely on
                // state set up by an earlier one.
                g_BasePropFactory.GET.Startup();
                g_WindowManager.GET.Startup();
                g_EnemyManager.GET.StartUp();
                g_AsteroidsManager.GET.Startup();
                g_GalaxyManager.GET.Startup();
                GameMain.GET.Initialize();
                // An instance is constructed before StartupPics is reached through GET.
                new g_Award();
                Zombies.Awards.g_Award.GET.StartupPics();                
                g_Stars.GET.StartUpStars();
                g_NebulaeManager.GET.StartUp();


                //for some reason the weapons have to be manually loaded here..
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.BlackHole.ToString());
                // Each weapon sprite is loaded by its e_WeaponType name under BULLET, before
                // g_BulletManager starts up.
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Blizzard.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Bullets.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Crushed.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Earthquake.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Flamethrower.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Freeze.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Gas.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Hologram.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Ice.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Inferno.ToString());
                
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Lightning.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.LightningBolt.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Particle.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Planet.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.PlanetDebris.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.ProccessingW.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Quantum.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Radiation.ToString());
                g_ContentLoader.GET.LoadASprite(e_SpriteTypes.BULLET, e_WeaponType.Railgun.ToString());

                Source.Textors.g_Textor.GET.StartUp();

                g_BulletManager.GET.StartUp();
                g_SaveState.GET.Startup();
                Player.GET.Startup();
                // A new hud instance replaces GET, and Startup is then called on that new
                // instance.
                g_Hud.GET = new g_Hud();
                Project_Universe_XNA.UI.g_Hud.GET.Startup();
                g_ParticleManager.GET.StartUp();
                g_ParticleEmitterManager.GET.StartUp();

                g_SaveState.GET.Startup();

                // The field is cleared before the flag is set. Render waits for both, so it does
                // not change over while this write is still pending.
                LoadingContentThread = null;
                ThreadLoadingCompleted = true;
            });
            LoadingContentThread.Name = "Loading Thread";
            // Raised priority helps the loading work compete with the drawing thread.
            LoadingContentThread.Priority = ThreadPriority.AboveNormal;
            LoadingContentThread.Start();
        }

        #endregion
    }
}
