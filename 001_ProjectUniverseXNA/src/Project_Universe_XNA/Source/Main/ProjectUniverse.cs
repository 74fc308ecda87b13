/*
 * Runs the game itself: it wires the global singletons together and drives each frame according to
 * the current game state. The constructor creates the graphics device manager, audio manager,
 * gamer services, bloom, codes manager and storage device manager, registering components and
 * sign-in and storage events. Initialize then loads fonts, starts physics, the state manager,
 * batches, the content loader, sales data and the intro, and finally enters the intro state.
 * Update and Draw branch on the state manager's current state (INTRO, LOADING, GAME, MENU) and
 * route to IntroMain, LoadingMain or GameMain. The static GET exposes the running instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.ContentLoader;
using Project_Universe;

using Microsoft.Xna.Framework.GamerServices;

using g_GameStateManager = Project_Universe_XNA.GameManager.g_GameStateManager;
using g_AudioWrapper = Project_Universe_XNA.Audio.g_AudioWrapper;
using g_CodesManager = CodesManager.g_CodesManager;
using g_Camera = Project_Universe_XNA.Cameras.g_Camera;
using g_Physics = Project_Universe_XNA.Physicss.g_Physics;
using g_ContentLoader = Project_Universe_XNA.ContentLoader.g_ContentLoader;
using g_SalesDataLibrary = Library.SalesDataLibrary.g_SalesDataLibrary;
using g_SaveState = Project_Universe.Source.g_SaveState;
using BloomPostprocess;
using Project_Universe.Source.Save_and_load_system;


namespace Project_Universe_XNA.Source.Main
{
    public class ProjectUniverse : Microsoft.Xna.Framework.Game
    {
        public Library.Constants.GameConstants MainConstants;

        private Vector3 cameraPosition = new Vector3(0, 512, 0);
        private Vector3 cameraForward = Vector3.Forward;
        private Vector3 cameraUp = Vector3.Up;
        private Vector3 cameraVelocity = Vector3.Zero;

        /// <summary>
        /// Registered in Components, so base.Draw runs it; Draw resets its settings to preset 0 on
        /// every GAME or MENU frame.
        /// </summary>
        private readonly BloomComponent Bloom;
     
        /// <summary>
        /// Assigned in the constructor, so it stays null until a ProjectUniverse is constructed.
        /// </summary>
        public static ProjectUniverse GET;

        /// <summary>
        /// Static and created in the constructor; Draw calls PromptForDevice on it once loading
        /// switches the state to GAME.
        /// </summary>
        private static StorageDeviceManager deviceManager;
        public static StorageDeviceManager GetStorageManager
        {
            get { return deviceManager; }
        }

        public ProjectUniverse()
        {
            GET = this;
            MainConstants = new Library.Constants.GameConstants();

            // XNA requires the GraphicsDeviceManager to be created in the Game constructor; it is
            // stored on the camera singleton, and every later graphics access here goes through
            // it.
            g_Camera.GET.Graphics = new GraphicsDeviceManager(this);
            g_Camera.GET.Startup(this);

            // Hooked before the device is created, so the handler can choose the profile and depth
            // format.
            g_Camera.GET.Graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs> (this.graphics_PreparingDeviceSettings);

            // Assigned before Initialise, because the wrapper's Initialise calls straight into the
            // manager; the manager is added to Components further down so it updates with them.
            g_AudioWrapper.GET.AudioManager = new AudioManager(this);
            g_AudioWrapper.GET.Initialise();

            // Gamer services back the Guide.IsVisible checks in Update and Draw and the
            // SignedInGamer events below.
            GamerServicesComponent gamer = new GamerServicesComponent(this);
            Components.Add(gamer);

            //more inits
            //This is where we setup our new BloomPostprocess component
            Bloom = new BloomComponent(this);
            //Then as always we need to add it to the Components
            Components.Add(Bloom);

            // The instance is not kept here; the next two lines read g_CodesManager.GET, so this
            // call must come before them.
            new g_CodesManager();
            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(g_CodesManager.GET.OnPlayerSignIn);
            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(g_CodesManager.GET.OnPlayerSignOut);
            Components.Add(g_AudioWrapper.GET.AudioManager);

            deviceManager = new StorageDeviceManager(this);
            Components.Add(deviceManager);

            // A disconnect is answered with Force; see the handler below.
            deviceManager.DeviceDisconnected += new EventHandler<StorageDeviceEventArgs>(DeviceDisconnected);

            // Update turns fixed stepping off when LOADING is reached, and this class never sets
            // it back to true.
            IsFixedTimeStep = true;

            Content.RootDirectory = "Content";

            // In full screen the HUD base X becomes ScreenWidth - 365 and the score sits 40 to its
            // right; for example, a width of 1280 gives 915 and 955.
            if (MainConstants.FullScreen)
            {
                MainConstants.BaseHudPositionX = 365;
                MainConstants.BaseHudPositionX = Library.Constants.GameConstants.ScreenWidth - MainConstants.BaseHudPositionX;

                MainConstants.scorePositionX = MainConstants.BaseHudPositionX + 40;
                MainConstants.scorePositionY = 22;

                g_Camera.GET.Graphics.IsFullScreen = true;
            }

            // The back buffer size comes from the constants in both windowed and full-screen mode.
            g_Camera.GET.Graphics.PreferredBackBufferWidth = Library.Constants.GameConstants.ScreenWidth;
            g_Camera.GET.Graphics.PreferredBackBufferHeight = Library.Constants.GameConstants.ScreenHeight;
        }

        protected override void Initialize()
        {
            LoadFonts();

            g_Physics.GET.Startup(new Vector2(0f, 0f));
            g_GameStateManager.GET.StartUp();

            // The graphics device exists by the time Initialize runs, unlike in the constructor,
            // so batches and textures are created here.
            g_Camera.GET.SpriteBatch = new SpriteBatch(g_Camera.GET.Graphics.GraphicsDevice);
            g_Camera.GET.PrimitiveBatch = new PrimitiveBatch(g_Camera.GET.Graphics.GraphicsDevice);

            g_Camera.GET.WhiteBox = Content.Load<Texture2D>(@"Debug\StarDot2by2");
            // This is the centre of the preferred back buffer; for example, 1280x720 gives (640,
            // 360). Integer division truncates odd sizes before the Vector2 is built.
            g_Camera.GET.ScreenOffset = new Vector2(g_Camera.GET.Graphics.PreferredBackBufferWidth / 2, g_Camera.GET.Graphics.PreferredBackBufferHeight / 2);

            g_ContentLoader.GET.Startup(Content.ServiceProvider);
            g_SalesDataLibrary.GET.Startup();

            // A false return from the intro's Initialize stops start-up with an exception.
            if (IntroMain.GET.Initialize() == false)
            {
                throw new NotImplementedException("Intro Main Init fail");
            }

            // The intro state is set only after every singleton has started. base.Initialize comes
            // last; XNA then initialises the registered components and calls LoadContent.
            g_GameStateManager.GET.SetIntroState();
            
            base.Initialize();
        }

        protected override void LoadContent()
        {
        }

        protected override void UnloadContent()
        {
            KiloWatt.Runtime.Support.Profile.Dump();
        }

        /// <summary>
        /// The state checks run one after another against the current state, so if IntroMain
        /// switches to LOADING, the loading branch runs in the same frame.
        /// </summary>
        protected override void Update(GameTime in_GameTime)
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.INTRO)
            {
                IntroMain.GET.Update(in_GameTime);
            }

            if (g_GameStateManager.GET.Get_GameState == e_GameStates.LOADING)
            {
                // Once loading begins, variable time steps are used for the rest of the run.
                IsFixedTimeStep = false;
                LoadingMain.GET.Update(in_GameTime);
            }
            // While the Guide is visible, game and menu logic, save-state polling and component
            // updates are skipped here. Outside GAME and MENU with the Guide hidden, base.Update
            // is not called, so registered components such as audio and bloom are not updated.
            if (!Guide.IsVisible)
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
                {
                    GameMain.GET.Update(in_GameTime);
                    g_SaveState.GET.Update();
                    base.Update(in_GameTime);
                }

            if (g_Camera.GET.ShouldGameDie)
            {
                Exit();
            }

            // While the Guide is shown, the components, including gamer services, are still
            // updated.
            if (Guide.IsVisible)
                base.Update(in_GameTime);

            // LoadGame is retried every frame until it returns true, and then the flag is cleared.
            if (g_Camera.GET.HASGAMESTARTED)
            {
                if (g_SaveState.GET.LoadGame())
                {
                    g_Camera.GET.HASGAMESTARTED = false;
                }
            }
        }

        protected override void Draw(GameTime in_GameTime)
        {
            // The intro draws and returns without calling base.Draw, so registered components do
            // not draw during INTRO.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.INTRO)
            {
                IntroMain.GET.Render(in_GameTime);
                return;
            }

            if (g_GameStateManager.GET.Get_GameState == e_GameStates.LOADING)
            {
                // If rendering the loading screen switches the state to GAME, the storage device
                // prompt is shown and the frame ends without drawing the game.
                LoadingMain.GET.Render(in_GameTime);
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
                {
                    deviceManager.PromptForDevice();
                    return;
                }
            }
            else
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME || g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
                {
                    // hack for guide
                    if (Guide.IsVisible)
                    {
                        // While the Guide is visible, the back buffer is cleared to black before
                        // the normal game draw.
                        g_Camera.GET.Graphics.GraphicsDevice.Clear(Color.Black);
                    }

                    Bloom.Settings = BloomSettings.PresetSettings[0];

                    // My render
                    GameMain.GET.RenderBloom(in_GameTime);

                    // GameMain.Render runs after base.Draw, so what it draws lands on top of
                    // whatever the components, including bloom, produced.
                    base.Draw(in_GameTime);

                    // My render
                    GameMain.GET.Render(in_GameTime);
                }
        }

        private void graphics_PreparingDeviceSettings(object in_Sender, PreparingDeviceSettingsEventArgs in_E)
        {
            // Adapters without HiDef fall back to Reach with multisampling turned off; HiDef
            // adapters keep their profile and get a depth-stencil format from RenderTargetHelper.
            if (!in_E.GraphicsDeviceInformation.Adapter.IsProfileSupported(GraphicsProfile.HiDef))
            {
                GraphicsDeviceInformation gdi = in_E.GraphicsDeviceInformation;
                gdi.GraphicsProfile = GraphicsProfile.Reach;
                gdi.PresentationParameters.MultiSampleCount = 0;
            }
            else
            {
                g_Camera.GET.Graphics.PreferredDepthStencilFormat = RenderTargetHelper.SelectStencilMode();
            }
        }

        private void LoadFonts()
        {
            g_Camera.GET.TextMediumArial = Content.Load<SpriteFont>("Fonts\\Arial");
            g_Camera.GET.TextMedPU = Content.Load<SpriteFont>("Fonts\\ProjectUniL");
            g_Camera.GET.TextLargePU = Content.Load<SpriteFont>("Fonts\\ProjectUniM");

            // Font[0..8] hold P8 to P16, so index = size - 8. Sizes above 16 skip values, so
            // indexes 9 to 14 are assigned one by one for P18 to P36.
            for (int i = 8; i <= 16; ++i)
            {
                g_Camera.GET.Font[i - 8] = Content.Load<SpriteFont>("Fonts\\P" + i);
            }
            g_Camera.GET.Font[9] = Content.Load<SpriteFont>("Fonts\\P18");
            g_Camera.GET.Font[10] = Content.Load<SpriteFont>("Fonts\\P20");
            g_Camera.GET.Font[11] = Content.Load<SpriteFont>("Fonts\\P22");
            g_Camera.GET.Font[12] = Content.Load<SpriteFont>("Fonts\\P24");
            g_Camera.GET.Font[13] = Content.Load<SpriteFont>("Fonts\\P28");
            g_Camera.GET.Font[14] = Content.Load<SpriteFont>("Fonts\\P36");
        }

        /// <summary>
        /// Subscribed in the constructor; it answers the storage manager's disconnect event with
        /// Force.
        /// </summary>
        private void DeviceDisconnected(object sender, StorageDeviceEventArgs e)
        {
            e.EventResponse = StorageDeviceSelectorEventResponse.Force;
        }

        private void DeviceSelectorCanceled(object sender, StorageDeviceEventArgs e)
        {
            e.EventResponse = StorageDeviceSelectorEventResponse.Force;
        }
    }
}
