using System;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Physicss;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Weapons;
using Project_Universe_XNA.Players;
using Library.Constants;
using Project_Universe_XNA.Enemies;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Source.Textors;
using Zombies.Awards;
using Project_Universe_XNA.UI;
using Project_Universe_XNA.Audios;
using Library.Helper;
using Project_Universe.Source;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace Project_Universe_XNA.Source.Main
{
    public class GameMain
    {
        #region Singleton
        private static readonly GameMain instance = new GameMain();
        public static GameMain GET
        {
            get { return instance; }
        }
        #endregion

        #region Main Methods

        //Items 1
        public GameConstants MainConstants;
        private double Elapsed;
        private int iFrames, iFPS;

        private RenderTarget2D MainTargetResolve;
        private RenderTarget2D WarpTarget;
        private RenderTarget2D ScreenFinalTarget;

        private Texture2D ResolvedWarpTarget;
        private Texture2D ResolvedWarpedScreen;

        public Texture2D WarpShieldSprite, WarpAnimateSprite, FullScreenWarp1, FullScreenWarp2, SmallWarp1;
        private Effect ShaderWarp, ShaderRadialBlur;

        private readonly ShaderParam[] RadialBlurParams = new ShaderParam[2];
        private int Fullscreenmode = 5;
        private bool FullScreenWarpEffect = true;
        private int hackedNewGame = 0;
        private float BlackBackAlpha = 0.0f;

        ///MAIN GAME INITIALISE
        /// <summary>Main Game Loop Initialization Procedure.</summary>
        public bool Initialize()
        {
            GameConstants.GET.debugModeOn = false;
            GameConstants.GET.primitiveOn = false;
            GameConstants.GET.colDebugModeOns = false;

            WarpTarget = new RenderTarget2D(
                    g_Camera.GET.Graphics.GraphicsDevice,
                    GameConstants.ScreenWidth,
                    GameConstants.ScreenHeight,
                    false,
                    SurfaceFormat.Color, DepthFormat.None);
            ScreenFinalTarget = new RenderTarget2D(
                    g_Camera.GET.Graphics.GraphicsDevice,
                    GameConstants.ScreenWidth,
                    GameConstants.ScreenHeight,
                    false,
                    SurfaceFormat.Color, DepthFormat.None);

            MainTargetResolve = new RenderTarget2D(
                    g_Camera.GET.Graphics.GraphicsDevice,
                    GameConstants.ScreenWidth,
                    GameConstants.ScreenHeight,
                    false,
                    SurfaceFormat.Color, DepthFormat.None);

            WarpShieldSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/WarpParticleOverlay");
            WarpAnimateSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/WarpAnimate");

            FullScreenWarp1 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/FullScreenWarp1");
            FullScreenWarp2 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/FullScreenWarp2");
            SmallWarp1 = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/HudWarp");

            ShaderWarp = g_ContentLoader.GET.SpriteContentManager.Load<Effect>("Shaders/ScreenWarp");
            ShaderRadialBlur = g_ContentLoader.GET.SpriteContentManager.Load<Effect>("Shaders/RadialBlur");
            
            GameConstants.GET.TBabyLightMyFireAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement001");
            GameConstants.GET.TKnowThyEnemyAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement005");
            GameConstants.GET.TMassacreAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement007");
            GameConstants.GET.TMasterOfTheGunAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement003");
            GameConstants.GET.TMineYourStepAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement006");
            GameConstants.GET.TPerseverenceAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement014");
            GameConstants.GET.TRoundEmUpAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement004");
            GameConstants.GET.TShinyBaseIsShinyAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement002");
            GameConstants.GET.TSupremeDefenderAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement013");
            GameConstants.GET.TWinningWithStyleAchievment = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Achievements/Achievement012");

            g_Textor.GET.AwardBackPlate = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/FullScreenWarp2");
            g_Textor.GET.BackPlate = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("WarpParticles/FullScreenWarp2");

            g_AudioWrapper.GET.BackgroundSound = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMusic.Space);

            return true;
        }

        /// <summary>Main Game Update Cycle.</summary>
        public void Update(GameTime in_GameTime)
        {
            #region // Sound
            if (g_AudioWrapper.GET.BackgroundSound != null)
                if (g_AudioWrapper.GET.BackgroundSound.IsStopped)
                    g_AudioWrapper.GET.BackgroundSound = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMusic.Space);
            #endregion

            if (g_Award.GET.HasStartedUp)
                g_Award.GET.Update(in_GameTime);

            if (hackedNewGame == 10)
            {
                if (!g_SaveState.GET.hasLoaded)
                    g_SaveState.GET.NewGame();

                hackedNewGame = 50;
            }
            else if (hackedNewGame < 11)
                hackedNewGame++;

            // Update Controllers and Timing Variables
            g_Controller.Get.UpdateRumble(in_GameTime);

            using (g_Hud.GET.UpdateTimer.Measure())
            {
                using (g_Hud.GET.PhysicsUpdateTimer.Measure())
                {
                    g_Physics.GET.Update(in_GameTime);
                }

                using (g_Hud.GET.EnemyUpdateTimer.Measure())
                {
                    // Update Enemies
                    g_EnemyManager.GET.Update(in_GameTime);
                    
                    g_Controller.Get.Update(); // force update controller no mater what

                    // Random Enemy Spawner (spawns one to five warp-in enemies when fewer than three are left)
                    if (g_EnemyManager.GET.TotalGameEnemys() < 3)
                    {
                        int spawnCount = g_Math.GET.GameRandom.Next(1, 6);

                        for (int ikyle = 0; ikyle < spawnCount; ikyle++)
                        {
                            g_EnemyManager.GET.SpawnWarpInEnemy((e_ShipFaction)g_Math.GET.GameRandom.Next(1, 5));
                        }
                    }

                    // FrameRate
                    FrameRateUpdate(in_GameTime);

                    //Update the position of the listener
                    g_AudioWrapper.GET.AudioManager.Listener.Position = new Vector3(0.0f, 0.0f, 0.0f);
                    g_AudioWrapper.GET.AudioManager.Listener.Forward = Vector3.Forward;
                    g_AudioWrapper.GET.AudioManager.Listener.Up = Vector3.Up;
                    g_AudioWrapper.GET.AudioManager.Listener.Velocity = Vector3.Zero;

                    // Check others
                    if (g_Controller.Get.START == ButtonPressed.Pressed)
                    {
                        g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.PAUSEMENU);
                    }

                    if (g_Controller.Get.BACK == ButtonPressed.Pressed)
                    {
                        g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.CARGOWINDOW);
                    }

                    Player.GET.Update(in_GameTime);
                }

                using (g_Hud.GET.AsteroidUpdateTimer.Measure())
                {
                    g_AsteroidsManager.GET.Update(in_GameTime);
                    g_AudioWrapper.GET.Update(in_GameTime);
                }

                using (g_Hud.GET.ParticleUpdateTimer.Measure())
                {
                    g_ParticleManager.GET.Update(in_GameTime);
                    g_ParticleEmitterManager.GET.Update(in_GameTime);
                    g_BulletManager.GET.Update(in_GameTime);
                }

                using (g_Hud.GET.SolarSystemUpdateTimer.Measure())
                {
                    g_GalaxyManager.GET.Update(in_GameTime);
                }

                using (g_Hud.GET.MenuUpdateTimer.Measure())
                {
                    g_WindowManager.GET.Update(in_GameTime);
                    g_Controller.Get.Update(in_GameTime);
                    g_Textor.GET.Update(in_GameTime);
                    g_Hud.GET.Update(in_GameTime);
                }
            } // End of the Using Statement

            // Clear the screen
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x00, 0x00, 0x00));

            Vector2 pos = g_Controller.Get.RightStick;
            pos.X = -pos.X;
            g_Camera.GET.SetPosition(-Player.GET.MyShip.Body.Position, (g_Camera.GET.MiniMapScale / 10), 1.0f, in_GameTime);
        }

        /// <summary>Main Game Rendering Cycle for The Three bloom targets.</summary>
        public void RenderBloom(GameTime in_GameTime)
        {
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(MainTargetResolve);
            using (g_Hud.GET.RenderTimer.Measure())
            {
                using (g_Hud.GET.BloomTimer.Measure())
                {
                }

                // Render Glow Sprites without Bloom
                g_Camera.GET.BeginDraw();

                using (g_Hud.GET.StarRenderTimer.Measure())
                {
                    // Render Stars
                    g_Stars.GET.RenderStars();
                    // Render Nebulae
                    g_NebulaeManager.GET.RenderNebulae();
                }
                g_Camera.GET.SpriteBatch.End();

                using (g_Hud.GET.SolarSystemRenderTimer.Measure())
                {
                    g_GalaxyManager.GET.RenderSuns();
                }
            }
        }

        /// <summary>Main Game Rendering Cycle.</summary>
        public void Render(GameTime in_GameTime)
        {
            RenderMainGameParts();

            // Resolve To Main target (no need for mess about effect in 3.1
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(null);

            // Render Warp Particles and Fog around Hostile Units, resolve to warp target:
            RenderInGameWarpParticlesAndShields();

            // Resolve Warp Target
            ResolvedWarpTarget = WarpTarget;

            // Apply the Warp Effect to the screen
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(ScreenFinalTarget);
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x00, 0x00, 0x00, 0xFF));
            RenderSpriteWithShader(ShaderWarp, new Rectangle(0, 0, GameConstants.ScreenWidth, GameConstants.ScreenHeight), MainTargetResolve, ResolvedWarpTarget, WarpAnimateSprite, new Vector2((float)in_GameTime.TotalGameTime.TotalMilliseconds / 10000.0f, (float)in_GameTime.TotalGameTime.TotalMilliseconds / 10000.0f));

            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(null);
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x00, 0x00, 0x00, 0xFF));
            // OK, kinda deprecated, but faster than doing a second render target copy.
            ResolvedWarpedScreen = ScreenFinalTarget;

            
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(MainTargetResolve);
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x00, 0x00, 0x00, 0xFF));

            // Render Post Processing Blur
            RadialBlurParams[0] = new ShaderParam("Strength", Math.Abs((Player.GET.MyShip.Body.LinearVelocity.Length() / 2.5f)) - 1.0f);
            RadialBlurParams[1] = new ShaderParam("Distance", 0.2f);
            RenderSpriteWithShader(ShaderRadialBlur, new Rectangle(0, 0, GameConstants.ScreenWidth, GameConstants.ScreenHeight), ResolvedWarpedScreen, Color.White, RadialBlurParams);

            // Check if a Window is Open,
            if (g_WindowManager.GET.AnyWindowsOpen())
            {
                // Fog Over The game 
                g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                g_Camera.GET.SpriteBatch.Draw(ResolvedWarpedScreen, new Rectangle(0, 0, GameConstants.ScreenWidth, GameConstants.ScreenHeight), new Color(0.0f, 0.0f, 0.0f, BlackBackAlpha));
                g_Camera.GET.SpriteBatch.End();
                g_Math.GET.TweenTowards(ref BlackBackAlpha, 0.9f, 0.005f);
            }
            else
            {
                // Fog Over The game 
                g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                g_Camera.GET.SpriteBatch.Draw(ResolvedWarpedScreen, new Rectangle(0, 0, GameConstants.ScreenWidth, GameConstants.ScreenHeight), new Color(0.0f, 0.0f, 0.0f, BlackBackAlpha));
                g_Camera.GET.SpriteBatch.End();
                g_Math.GET.TweenTowards(ref BlackBackAlpha, 0.0f, 0.015f);
            }

            // Render "Hud" (Height 720, Width 1280)
            RenderHud(in_GameTime);
            
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(null);

            // Use Fill Screen Graphic to Fill any Spaces needed
            DoFullscreenWarpEffect();

            // Resolve:
            ResolvedWarpTarget = WarpTarget;
            
            // Render the Warp Graphics
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x00, 0x00, 0x00, 0xFF));
            RenderSpriteWithShader(ShaderWarp, new Rectangle(0, 0, GameConstants.ScreenWidth, GameConstants.ScreenHeight), MainTargetResolve, ResolvedWarpTarget, WarpAnimateSprite, new Vector2((float)in_GameTime.TotalGameTime.TotalMilliseconds / 10000.0f, (float)in_GameTime.TotalGameTime.TotalMilliseconds / 10000.0f));
        }
        
        #endregion

        #region Parts

        /// <summary> Render the main game, all the parts you want to be affected by the warp, everything in the game not menu, not particles, just the game.
        /// </summary>
        private void RenderMainGameParts()
        {
            g_Camera.GET.BeginDraw();

            // Render Planets and other similar objects
            using (g_Hud.GET.SolarSystemRenderTimer.Measure())
            {
                // Render System
                g_GalaxyManager.GET.RenderPlanets();
            }

            using (g_Hud.GET.BulletRenderTimer.Measure())
            {
                // Render Bullets
                g_BulletManager.GET.Render();
            }

            using (g_Hud.GET.SolarSystemRenderTimer.Measure())
            {
                // Render Asteroids
                g_AsteroidsManager.GET.Render();
            }

            using (g_Hud.GET.EnemyRenderTimer.Measure())
            {
                // Render Enemies
                g_EnemyManager.GET.Render();
            }

            // Render Player
            Player.GET.Render();

            g_Camera.GET.SpriteBatch.End();
            g_Camera.GET.BeginDrawAdditive();

            using (g_Hud.GET.EnemyRenderTimer.Measure())
            {
                // Render Shields for enemies
                g_EnemyManager.GET.RenderShields();
            }

            Player.GET.RenderShields();

            using (g_Hud.GET.ParticleRenderTimer.Measure())
            {
                g_ParticleManager.GET.RenderExplosions();
                g_ParticleManager.GET.Render();
                
                g_Camera.GET.SpriteBatch.End();

                g_Camera.GET.BeginDraw();
            }

            g_Hud.GET.RenderSelection();

            if (GameConstants.GET.colDebugModeOns)
                g_Physics.GET.Render();

            g_Camera.GET.SpriteBatch.End();
        }

        /// <summary> Render In Game Warp Particles, and other inside game stuff (to another texture, not antialialed)
        /// </summary>
        private void RenderInGameWarpParticlesAndShields()
        {
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(WarpTarget);
            g_Camera.GET.BeginDraw();
            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x7F, 0x7F, 0x00, 0xFF));

            // Render the Shields:
            for (int i = 0; i < g_EnemyManager.GET.EnemiesArray.Length; i++)
            {
                if (g_EnemyManager.GET.EnemiesArray[i].IsAlive)
                {
                    g_EnemyManager.GET.EnemiesArray[i].Ship.RenderShieldWarp();
                }
            }

            Player.GET.MyShip.RenderShieldWarp();

            //Render Warp Particles
            g_ParticleManager.GET.RenderExplosionWarps();
            g_ParticleManager.GET.RenderParticleWarps();

            g_Camera.GET.SpriteBatch.End();

            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(null);
        }

        /// <summary> Warp enemy area fog.
        /// </summary>
        private void DoFullscreenWarpEffect()
        {
#if !(WINDOWS_PHONE)
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(WarpTarget);
            g_Camera.GET.SpriteBatch.Begin();

            g_Camera.GET.Graphics.GraphicsDevice.Clear(new Color(0x7F, 0x7F, 0x00, 0xFF));
            g_Hud.GET.RenderEnemiesAndPlanetWarpPane(1.0f / (Player.GET.MyShip.UpgradeSensorBoostHigh + 1));
            switch (Fullscreenmode)
            {
                default:
                    break;
                case 0: // all big warp crap
                    for (int i = 0; i < 10; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.2f));
                    }
                    for (int i = 0; i < 10; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp2, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.2f));
                    }
                    break;
                case 1:
                    for (int i = 0; i < 0; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.3f));
                    }
                    for (int i = 0; i < 10; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp2, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.3f));
                    }
                    break;
                case 2:
                    for (int i = 0; i < 10; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.3f));
                    }
                    for (int i = 0; i < 0; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp2, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 0.3f));
                    }
                    break;
                case 3:
                    for (int i = 0; i < 5; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    }
                    for (int i = 0; i < 0; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp2, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    }
                    break;
                case 4:
                    for (int i = 0; i < 0; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    }
                    for (int i = 0; i < 5; i++) // This sorta works, but not perfect
                    {
                        g_Camera.GET.SpriteBatch.Draw(FullScreenWarp2, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, 1.0f));
                    }
                    break;
                case 5:
                    if (g_Camera.GET.isShakeing)
                    {
                        float xBig = g_Camera.GET.ShakeTimer * 2.0f + 0.5f;
                        float xSmall = g_Camera.GET.ShakeTimer * 0.5f;

                        for (int i = 0; i < Player.GET.MyShip.UpgradeSensorBoostHigh; i++)
                        {
                            xBig = xBig / 2;
                            xSmall = xSmall / 2;
                        }

                        for (int i = 0; i < xBig; i++) // This sorta works, but not perfect
                        {
                            g_Camera.GET.SpriteBatch.Draw(FullScreenWarp1, new Vector2(g_Math.GET.GetRandomFloat(-200.0f, 200.0f), g_Math.GET.GetRandomFloat(-200.0f, 200.0f)), new Color(1.0f, 1.0f, 1.0f, xSmall));
                        }
                    }
                    break;
            }

            g_Camera.GET.SpriteBatch.End();
            g_Camera.GET.Graphics.GraphicsDevice.SetRenderTarget(null);
#endif
        }
        
        /// <summary>Render Hud (Height 720, Width 1280)
        /// </summary>
        private void RenderHud(GameTime in_GameTime)
        {
            g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Texture, BlendState.AlphaBlend);
            
            using (g_Hud.GET.HudTimer.Measure())
            {
                // Render Windows
                g_WindowManager.GET.Render();

                g_Hud.GET.RenderDebugText();

                float thrustTimer;

                thrustTimer = Player.GET.MyShip.Data.CurrentOffset.Length() * in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;

                g_Hud.GET.Render(in_GameTime);
            }

            g_Textor.GET.Render();
            g_Camera.GET.SpriteBatch.End();

            // Show Star Lines
            RenderStarMapLines();

            // Show Star markers and Control buttons
            g_Camera.GET.SpriteBatch.Begin();
            
            RenderStarMapCircles();

            // Renders The FPS and Timing data
            g_Hud.GET.RenderTimings(iFPS);

            g_Camera.GET.SpriteBatch.End();
        }

        #region shaderB
        /// <summary>Render the Scene with a Shader
        /// </summary>
        private void RenderSpriteWithShader(Effect in_Effect, Rectangle in_Rectangle, Texture2D in_Texture2D, Color in_Color)
        {
            g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            in_Effect.CurrentTechnique.Passes[0].Apply();
            g_Camera.GET.SpriteBatch.Draw(in_Texture2D, in_Rectangle, in_Color);
            g_Camera.GET.SpriteBatch.End();
        }

        private void RenderSpriteWithShader(Effect in_Effect, Rectangle in_Rectangle, Texture2D in_Texture2D, Color in_Color, ShaderParam[] in_Params)
        {
            g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            in_Effect.CurrentTechnique.Passes[0].Apply();

            for (int i = 0; i < in_Params.Length; i++)
            {
                switch (in_Params[i].Type)
                {
                    case ShaderParamType.FLOAT:
                        in_Effect.Parameters[in_Params[i].Name].SetValue(in_Params[i].FloatValue);
                        break;
                    case ShaderParamType.VECTOR2:
                        in_Effect.Parameters[in_Params[i].Name].SetValue(in_Params[i].Vector2Value);
                        break;
                    case ShaderParamType.TEXTURE:
                        in_Effect.Parameters[in_Params[i].Name].SetValue(in_Params[i].TexValue);
                        break;
                    default:
                        break;
                }
            }

            g_Camera.GET.SpriteBatch.Draw(in_Texture2D, in_Rectangle, in_Color);
            g_Camera.GET.SpriteBatch.End();
        }

        private void RenderSpriteWithShader(Effect in_Effect, Rectangle in_Rectangle, Texture2D in_Texture2D, Texture2D in_SecondTexture2D, Texture2D in_ThirdTexture2D, Vector2 offset)
        {
            g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            in_Effect.CurrentTechnique.Passes[0].Apply();

            in_Effect.Parameters["DisplacementScroll"].SetValue(offset);

            g_Camera.GET.Graphics.GraphicsDevice.Textures[1] = in_SecondTexture2D;
            g_Camera.GET.Graphics.GraphicsDevice.Textures[2] = in_ThirdTexture2D;

            g_Camera.GET.SpriteBatch.Draw(in_Texture2D, in_Rectangle, Color.White);
            g_Camera.GET.SpriteBatch.End();
        }
        #endregion
        #endregion

        #region Helper Methods
        /// <summary> Update every Elapsed time, FPS
        /// </summary>
        private void FrameRateUpdate(GameTime in_GameTime)
        {
            double Dt = in_GameTime.ElapsedGameTime.TotalSeconds;
            Elapsed += Dt;
            iFrames++;
            if (Elapsed >= 1)
            {
                iFPS = iFrames;
                iFrames = 0;
                Elapsed = 0;
            }
        }

        /// <summary> Render the Star Accelleraton and Deceleration Lines
        /// </summary>
        private void RenderStarMapLines()
        {
        }

        /// <summary> Render Star Circles
        /// </summary>
        private void RenderStarMapCircles()
        {
        }

        /// <summary> Gets the System Position of any given possie
        /// </summary>
        private Vector2 GetSystemPosition(int in_ID)
        {
            return Vector2.Zero;
        }

        /// <summary> Gets the System Position of any given possie
        /// </summary>
        private Vector2 GetSystemPosition(string in_Name)
        {
            Vector2 position = Vector2.Zero;

            for (int i = 0; i < GameConstants.c_MaxSolarSystems; i++)
                if (g_GalaxyManager.GET.SolarSystem != null && g_GalaxyManager.GET.SolarSystem.SolarSystemName == in_Name)
                {
                    position.X = g_GalaxyManager.GET.SolarSystem.SystemPositionX;
                    position.Y = g_GalaxyManager.GET.SolarSystem.SystemPositionY;
                }

            return position * 0.68817f;
        }
        #endregion
    }
}
