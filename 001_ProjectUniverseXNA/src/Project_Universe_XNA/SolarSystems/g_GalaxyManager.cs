/*
 * Keeps the one shared record of which solar system is loaded and drives it each frame. Startup
 * loads the Domus system and its fourteen bodies from XML content, seeds the animated sun layers,
 * then calls ChangeSystem. ChangeSystem rebuilds the asteroid pool, removes enemies after the
 * first change, and derives the faction spawn timers and the system tint from summed planet
 * influence. Update runs only in the GAME state; it drifts the sun layer alphas and passes the
 * frame on to the solar system. RenderPlanets and RenderSuns draw through the camera's
 * SpriteBatch, and the getters read bodies by slot index from SolarSystem.MyPlanets, returning
 * fixed fallback values for empty slots. Outside code reaches the single instance through GET,
 * since the constructor is private.
 */
namespace Project_Universe_XNA.SolarSystems
{
    using Library;
    using Library.Constants;
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Library.Source.Galaxy_Stuff;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using Project_Universe_XNA.Cameras;
    using Project_Universe_XNA.ContentLoader;
    using Project_Universe_XNA.Enemies;
    using Project_Universe_XNA.GameManager;
    using Project_Universe_XNA.Physicss;
    using Project_Universe_XNA.Players;

    /// <summary>
    /// The g_ galaxy manager.
    /// </summary>
    internal class g_GalaxyManager
    {
        /// <summary>
        ///  Global game instance
        /// </summary>
        private static readonly g_GalaxyManager Instance = new g_GalaxyManager();

        /// <summary>
        ///  Global solar seting
        /// </summary>
        [ContentSerializerIgnore]
        public SolarSystem SolarSystem; // This is the currently set solar system

        /// <summary>
        ///  Current in use system
        /// </summary>
        [ContentSerializerIgnore]
        private int CurrentSystem; // Number of current system

        /// <summary>
        ///  System set to warp towards - Manages when the system is changed over
        /// </summary>
        [ContentSerializerIgnore]
        private int SystemToChangeTo; // This simply manages when the system is changed over

        /// <summary>
        ///  System set to warp towards - Manages when the system is changed over
        /// </summary>
        [ContentSerializerIgnore]
        private string SystemToChangeToName; // This simply manages when the system is changed over

        /// <summary>
        ///  A timer for using hyperspace when jumping between systems.
        /// </summary>
        [ContentSerializerIgnore]
        private float HyperSpaceTimer; // This handles the timer for hyper space jumps

        /// <summary>
        ///  If the game has just started - Does not spawn enemys if true and sets a variable to false
        /// </summary>
        [ContentSerializerIgnore]
        public bool HasGameJustStarted; // this is set to false when the first system is set (start game)

        /// <summary>
        ///  Constant influence setting for the Federation - Used to calculate how long to spawn between ships
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenSpawnsADVFED;

        /// <summary>
        ///  Gets set to total advantage and is used when needing to spawn new enemys.
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenNextSpawnFED;

        /// <summary>
        ///  Constant influence setting for the GEA - Used to calculate how long to spawn between ships
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenSpawnsADVREB;

        /// <summary>
        ///  Gets set to total advantage and is used when needing to spawn new enemys.
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenNextSpawnREB;

        /// <summary>
        ///  Constant influence setting for the Pirates - Used to calculate how long to spawn between ships
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenSpawnsADVPIR;

        /// <summary>
        ///  Gets set to total advantage and is used when needing to spawn new enemys.
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenNextSpawnPIR;

        /// <summary>
        ///  Constant influence setting for the Traders - Used to calculate how long to spawn between ships
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenSpawnsADVTRA;

        /// <summary>
        ///  Gets set to total advantage and is used when needing to spawn new enemys.
        /// </summary>
        [ContentSerializerIgnore]
        private float TimeBetweenNextSpawnTRA;

        /// <summary>
        /// The sun textures.
        /// </summary>
        [ContentSerializerIgnore]
        private Rectangle[] SunTextures; // size 10

        /// <summary>
        /// The sun texture alphas.
        /// </summary>
        [ContentSerializerIgnore]
        private float[] SunTextureAlphas; // size 10

        /// <summary>
        /// The sun textures ab.
        /// </summary>
        [ContentSerializerIgnore]
        private bool[] SunTexturesAB; // size 10

        /// <summary>
        /// The sun textures rotations.
        /// </summary>
        [ContentSerializerIgnore]
        private float[] SunTexturesRotations; // size 10

        /// <summary>
        /// The _ game data.
        /// </summary>
        private GalaxyData GalaxyData;

        /// <summary>
        /// The get_ current system index.
        /// </summary>
        /// <returns>
        /// </returns>
        public int Get_CurrentSystemIndex()
        {
            // CurrentSystem starts at 0, and in this class it is only reassigned when
            // GoToOtherSystem completes a jump and copies SystemToChangeTo into it.
            return this.CurrentSystem;
        }

        /// <summary>
        ///     Gets the game instance
        /// </summary>
        public static g_GalaxyManager GET
        {
            // The instance is built once during type initialization, so every caller of GET shares
            // the same manager and all of its state.
            get
            {
                return Instance;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="g_GalaxyManager"/> class from being created. 
        ///     Initializes a new instance of the <see cref="g_GalaxyManager"/> class.
        /// </summary>
        private g_GalaxyManager()
        {
            // Gives SolarSystem a non-null value from construction, so IsCurrentSystemReal returns
            // true even before Startup replaces this object with the loaded Domus data.
            this.SolarSystem = new SolarSystem(); // make solar system data makere
        }

        /// <summary>
        /// Startup this instance.
        /// </summary>
        /// <returns></returns>
        public void Startup()
        {
            // Set before the ChangeSystem call at the end of Startup, so that first change skips
            // removing enemies; ChangeSystem clears the flag again.
            this.HasGameJustStarted = true;
            // This load replaces the empty system made in the constructor. The bodies are then
            // written into fixed slots 0 to 13, so MyPlanets on the loaded system must already
            // hold at least fourteen entries, or the later assignments throw.
            this.SolarSystem = g_ContentLoader.GET.XMLContentManager.Load<SolarSystem>("Systems//Domus//Domus");

            // Slots 0 to 3 take moons, 4 to 12 planets and 13 the sun. RenderPlanets, the
            // influence sums and the index-based getters all address bodies by these slot numbers,
            // so reordering these lines changes which body a given planet number returns.
            this.SolarSystem.MyPlanets[0] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Moo_Veritas");
            this.SolarSystem.MyPlanets[1] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Moo_Meritptah");
            this.SolarSystem.MyPlanets[2] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Moo_Menae");
            this.SolarSystem.MyPlanets[3] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Moo_Hesyra");
            this.SolarSystem.MyPlanets[4] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Stilbon");
            this.SolarSystem.MyPlanets[5] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Hesperus");
            this.SolarSystem.MyPlanets[6] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Arakis");
            this.SolarSystem.MyPlanets[7] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Terra");
            this.SolarSystem.MyPlanets[8] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Geb");
            this.SolarSystem.MyPlanets[9] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Imotep");
            this.SolarSystem.MyPlanets[10] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Phaethon");
            this.SolarSystem.MyPlanets[11] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Phaenon");
            this.SolarSystem.MyPlanets[12] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Pla_Tartarus");
            // The sun sits in slot 13; RenderPlanets leaves it out by checking its type, not its
            // slot number.
            this.SolarSystem.MyPlanets[13] = g_ContentLoader.GET.XMLContentManager.Load<Planet>("Systems//Domus//Sun_Domus");

            g_Physics.GET.ForceUpdate2();
            // The four sun arrays run in parallel. Index i in each one describes the same sun
            // layer: its source rectangle, its alpha, whether that alpha is rising, and its
            // rotation. Update and RenderSuns index them with the fixed values 0 to 9, so all four
            // must keep a length of ten.
            this.SunTextures = new Rectangle[10];
            this.SunTextureAlphas = new float[10];
            this.SunTexturesAB = new bool[10];
            this.SunTexturesRotations = new float[10];
            for (int i = 0; i < this.SunTextureAlphas.Length; i++)
            {
                // Each layer starts at a random alpha between 0 and 1. A second draw acts as a
                // coin flip that picks whether Update first fades the layer in (true) or out
                // (false).
                this.SunTextureAlphas[i] = g_Math.GET.GetRandomFloat(0.0f, 1.0f);
                if (g_Math.GET.GetRandomFloat(0.0f, 1.0f) > 0.5f)
                {
                    this.SunTexturesAB[i] = true;
                }
                else
                {
                    this.SunTexturesAB[i] = false;
                }
            }

            // Start rotations span 0 to 6.29 radians, just above a full turn of 2π ≈ 6.283. Update
            // later forces layers 0, 1, 8 and 9 back to zero.
            for (int i = 0; i < this.SunTexturesRotations.Length; i++)
            {
                this.SunTexturesRotations[i] = g_Math.GET.GetRandomFloat(0.0f, 6.29f);
            }

            // Layer i takes the sprite named by the number i + 1, so layers 0 to 9 use the sprite
            // sheet entries "1" through "10".
            for (int i = 0; i < this.SunTextures.Length; i++)
            {
                this.SunTextures[i] = g_ContentLoader.GET.PlanetSprites.SourceRectangle((i + 1).ToString());
            }

            // Runs after the sun arrays exist and after HasGameJustStarted is set. The first
            // change therefore builds the asteroid pool, spawn timers and tint from the Domus data
            // just loaded, without removing enemies.
            this.ChangeSystem("Sol");
            // Overrides the 0 that ChangeSystem just wrote, leaving the timer at -1. If
            // GoToOtherSystem then ticks, -1 minus a 16 ms frame gives -1.016, still inside its
            // (-10, 0) window, so the switch would apply on that tick.
            this.HyperSpaceTimer = -1;
        }

        /// <summary>
        /// Updates the specified in_GameTime.
        /// </summary>
        /// <param name="in_GameTime">The in_GameTime.</param>
        public void Update(GameTime in_GameTime)
        {
            // Outside the GAME state the sun animation, the enemy check and the solar system
            // update all pause, because nothing below this return runs.
            if (g_GameStateManager.GET.Get_GameState != e_GameStates.GAME)
            {
                return;
            }

            float Elapsedtime = in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;

            // Fake sun effects
            this.SunTextureAlphas[0] = 1.0f;
            // Layers 0 and 1 are pinned fully opaque every frame, overriding the random alphas
            // Startup gave them.
            this.SunTextureAlphas[1] = 1.0f;
            // Only layers 2 to 7 animate. Each alpha walks by a random step of up to 0.002 per
            // frame toward 1 or 0 and turns around at either end. At the average step of 0.001, a
            // sweep from 0 to 1 takes about 1000 frames, roughly 17 seconds at 60 frames per
            // second. The step is per frame and not scaled by elapsed time, so the speed follows
            // the frame rate.
            for (int i = 2; i < 8; i++)
            {
                if (this.SunTexturesAB[i])
                {
                    this.SunTextureAlphas[i] += g_Math.GET.GetRandomFloat(0.0f, 2.0f / 1000.0f);
                    // The alpha can pass 1 by up to one step before the flag flips, for example
                    // 0.9995 + 0.0015 = 1.001. RenderSuns multiplies that by 254 and casts to
                    // byte, which gives 254.
                    if (this.SunTextureAlphas[i] >= 1.0f)
                    {
                        this.SunTexturesAB[i] = false;
                    }
                }
                else
                {
                    this.SunTextureAlphas[i] -= g_Math.GET.GetRandomFloat(0.0f, 2.0f / 1000.0f);
                    // At the bottom of a fade the layer gets a fresh rotation between 0 and 6.30
                    // radians, so each time it brightens again it appears at a new angle.
                    if (this.SunTextureAlphas[i] <= 0.0f)
                    {
                        this.SunTexturesAB[i] = true;
                        this.SunTexturesRotations[i] = g_Math.GET.GetRandomFloat(0, 6.30f);
                    }
                }
            }

            // Layers 8 and 9 are held faint at fixed alphas of 0.10 and 0.15, which RenderSuns
            // turns into byte alphas of 25 and 38.
            this.SunTextureAlphas[8] = 0.10f;
            this.SunTextureAlphas[9] = 0.15f;

            // Layers 0, 1, 8 and 9 never rotate. These writes repeat every frame, so the random
            // rotations Startup gave them never show.
            this.SunTexturesRotations[0] = 0.0f;
            this.SunTexturesRotations[1] = 0.0f;
            this.SunTexturesRotations[8] = 0.0f;
            this.SunTexturesRotations[9] = 0.0f;

            // The enemy spawn check runs before the solar system advances by this frame's time.
            this.CheckEnemyNumbersAndSpawn(in_GameTime);
            this.SolarSystem.Update(in_GameTime);
        }

        /// <summary>
        /// The check enemy numbers and spawn.
        /// </summary>
        /// <param name="in_GameTime">
        /// The in_ game time.
        /// </param>
        public void CheckEnemyNumbersAndSpawn(GameTime in_GameTime)
        {
        }

        /// <summary>
        /// The spawn random ship.
        /// </summary>
        public void SpawnRandomShip()
        {
            // Random.Next excludes its upper bound, so the draw is 0 to 3 and each of the four
            // factions has an equal one-in-four chance.
            switch (g_Math.GET.GameRandom.Next(0, 4))
            {
                case 0:
                    g_EnemyManager.GET.SpawnWarpInEnemy(e_ShipFaction.FEDERATION);
                    break;
                case 1:
                    g_EnemyManager.GET.SpawnWarpInEnemy(e_ShipFaction.GEA);
                    break;
                case 2:
                    g_EnemyManager.GET.SpawnWarpInEnemy(e_ShipFaction.PIRATE);
                    break;
                case 3:
                    g_EnemyManager.GET.SpawnWarpInEnemy(e_ShipFaction.TRADE);
                    break;
            }
        }

        /// <summary>
        /// The render planets.
        /// </summary>
        public void RenderPlanets()
        {
            // Prefix and the shadow flag are reset for each body inside the loop. A type with no
            // matching case then gets an empty prefix and no shadow, instead of carrying over the
            // previous body's values.
            string Prefix = string.Empty;
            bool bShowShadow = false;
            Rectangle PlanetRect;
            Vector2 SpriteOrigin;
            // Slots run from 0 to c_MaxPlanets - 1. Every draw goes to the camera's SpriteBatch
            // without beginning it here, so the caller must already have begun that batch, as
            // XNA's SpriteBatch.Draw requires.
            for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
            {
                // Empty slots are skipped, so a system with fewer bodies than c_MaxPlanets still
                // draws without touching a null entry.
                if (this.SolarSystem.MyPlanets[i] == null)
                {
                    continue;
                }

                // Suns are left out of this pass; RenderSuns draws the separate sun layers.
                if (this.SolarSystem.MyPlanets[i].PlanetInfo.MyType == e_PlanetType.SUN)
                {
                    continue;
                }

                Prefix = string.Empty;
                bShowShadow = false;

                // The body type picks the sprite-name prefix and whether the shadow overlay is
                // added: planets and moons get a shadow, while stations and black holes do not.
                switch (this.SolarSystem.MyPlanets[i].PlanetInfo.MyType)
                {
                    case e_PlanetType.PLANET:
                        {
                            Prefix = "Pla_";
                            bShowShadow = true;
                            break;
                        }

                    case e_PlanetType.MOON:
                        {
                            Prefix = "Moo_";
                            bShowShadow = true;
                            break;
                        }

                    case e_PlanetType.SUN:
                        {
                            Prefix = "Sun_";
                            break;
                        }

                    case e_PlanetType.SPACESTATION:
                        {
                            Prefix = "Spa_";
                            break;
                        }

                    case e_PlanetType.BLACKHOLE:
                        {
                            Prefix = "Bla_";
                            break;
                        }
                }

                // The sprite is looked up by prefix plus planet name. A planet named Terra, for
                // example, looks up "Pla_Terra", the same form as the names Startup loads, so a
                // body whose name has no sprite entry depends on how SourceRectangle handles a
                // missing key.
                PlanetRect = g_ContentLoader.GET.PlanetSprites.SourceRectangle(Prefix + this.SolarSystem.MyPlanets[i].PlanetInfo.PlanetName);
                // The origin is the rectangle's centre in source pixels, using integer division,
                // so a 101 by 64 rectangle gives (50, 32). The sprite is then centred on the
                // planet's position and scaled by PlanetSize about that point.
                SpriteOrigin = new Vector2(PlanetRect.Width / 2, PlanetRect.Height / 2);
                // The body itself is drawn untinted, unrotated and at layer depth 0.5.
                g_Camera.GET.SpriteBatch.Draw(
                    g_ContentLoader.GET.PlanetSprites.Texture, 
                    this.SolarSystem.MyPlanets[i].Position, 
                    PlanetRect, 
                    Color.White, 
                    0, 
                    SpriteOrigin, 
                    this.SolarSystem.MyPlanets[i].PlanetInfo.PlanetSize, 
                    SpriteEffects.None, 
                    0.5f);
                // The shared "Pla_Shadow" sprite is laid over the body at the same position, scale
                // and depth. It is rotated by the angle g_Math.AngleFromVectorRadians derives from
                // the planet's position, so its orientation changes with where the planet sits.
                if (bShowShadow)
                {
                    PlanetRect = g_ContentLoader.GET.PlanetSprites.SourceRectangle("Pla_Shadow");
                    SpriteOrigin = new Vector2(PlanetRect.Width / 2, PlanetRect.Height / 2);
                    g_Camera.GET.SpriteBatch.Draw(
                        g_ContentLoader.GET.PlanetSprites.Texture, 
                        this.SolarSystem.MyPlanets[i].Position, 
                        PlanetRect, 
                        Color.White, 
                        g_Math.GET.AngleFromVectorRadians(this.SolarSystem.MyPlanets[i].Position), 
                        SpriteOrigin, 
                        this.SolarSystem.MyPlanets[i].PlanetInfo.PlanetSize, 
                        SpriteEffects.None, 
                        0.5f);
                }

                // Planet name labels are drawn only in debug mode; otherwise the continue moves
                // straight on to the next slot.
                if (!GameConstants.GET.debugModeOn)
                {
                    continue;
                }

                g_Camera.GET.CamRenderText(
                    this.SolarSystem.MyPlanets[i].PlanetInfo.PlanetName, this.SolarSystem.MyPlanets[i].Position, Color.White, 0.7f);
            }
        }

        /// <summary>
        /// The render suns.
        /// </summary>
        public void RenderSuns()
        {
            // Every sun layer is drawn at Vector2.Zero with origin (256, 256) and scale 1. The
            // pixel at (256, 256) of each source rectangle therefore lands on the world origin,
            // and each rotation turns about that point.
            float Scale = 1.0f;
            Vector2 rotOrigin = new Vector2(256, 256);

            // DEEP BACKGROUND (SQUARES)
            Color SunTextureColor = Color.White;
            byte alpha;

            // Base layer 0 is drawn in its own batch, opened by BeginDraw and closed by
            // SpriteBatch.End. Each later block opens an additive batch, and every batch is ended
            // before the next begins, since a SpriteBatch cannot be begun twice.
            g_Camera.GET.BeginDraw();
            SunTextureColor.A = 255;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[0], 
                SunTextureColor, 
                this.SunTexturesRotations[0], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);
            g_Camera.GET.SpriteBatch.End();

            g_Camera.GET.BeginDrawAdditive();
            // An alpha between 0 and 1 becomes a byte by multiplying by 254 and truncating, so 0.5
            // gives 127. Only the alpha channel of the white colour changes. Layers 2 to 5 share
            // this additive batch, each with its own animated alpha and rotation.
            alpha = (byte)(this.SunTextureAlphas[2] * 254);
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[2], 
                SunTextureColor, 
                this.SunTexturesRotations[2], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);
            // Layer 3 reuses the same colour value, so its alpha must be rewritten before this
            // draw; otherwise it would inherit layer 2's alpha.
            alpha = (byte)(this.SunTextureAlphas[3] * 254);
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[3], 
                SunTextureColor, 
                this.SunTexturesRotations[3], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);
            alpha = (byte)(this.SunTextureAlphas[4] * 254);
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[4], 
                SunTextureColor, 
                this.SunTexturesRotations[4], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);
            alpha = (byte)(this.SunTextureAlphas[5] * 254);
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[5], 
                SunTextureColor, 
                this.SunTexturesRotations[5], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);
            // Ends the first additive batch; layers 7, 8 and 9 follow in a second additive batch.
            g_Camera.GET.SpriteBatch.End();

            // Inner Stars
            g_Camera.GET.BeginDrawAdditive();
            // Layer 7 is the last of the layers Update animates, so its alpha drifts just like
            // those of layers 2 to 5.
            alpha = (byte)(this.SunTextureAlphas[7] * 254);
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[7], 
                SunTextureColor, 
                this.SunTexturesRotations[7], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);

            // Geo Spikes
            alpha = (byte)(this.SunTextureAlphas[8] * 254);
            // Layer 8's alpha is fixed at 0.10 by Update, so it is always drawn at byte alpha 25
            // with no rotation.
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[8], 
                SunTextureColor, 
                this.SunTexturesRotations[8], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);

            // SUN
            alpha = (byte)(this.SunTextureAlphas[9] * 254);
            // Layer 9 is fixed at alpha 0.15, giving byte 38, and is the last draw in this batch.
            SunTextureColor.A = alpha;
            g_Camera.GET.SpriteBatch.Draw(
                g_ContentLoader.GET.PlanetSprites.Texture, 
                Vector2.Zero, 
                this.SunTextures[9], 
                SunTextureColor, 
                this.SunTexturesRotations[9], 
                rotOrigin, 
                Scale, 
                SpriteEffects.None, 
                0.5f);

            // Ends the second additive batch, so this method leaves no batch of its own open for
            // the caller.
            g_Camera.GET.SpriteBatch.End();
        }

        /// <summary>
        /// The shutdown system.
        /// </summary>
        /// <param name="SystemIndex">
        /// The system index.
        /// </param>
        public void ShutdownSystem(int SystemIndex)
        {
            // Clears every asteroid first, then disables the physics body of each loaded body. The
            // slots themselves stay filled, so MyPlanets still holds the Planet objects after
            // shutdown.
            g_AsteroidsManager.GET.KillAll();
            for (int i = 0; i < GameConstants.c_MaxPlanets + 1; i++)
            {
                if (this.SolarSystem.MyPlanets[i] == null)
                {
                    continue;
                }
                // Only each body's physics is switched off; the Planet object and its data are
                // kept.
                this.SolarSystem.MyPlanets[i].Body.Enabled = false;
            }
        }

        /// <summary>
        /// The get_ current system name.
        /// </summary>
        /// <returns>
        /// </returns>
        public string Get_CurrentSystemName()
        {
            // Reads the name stored in the loaded SolarSystem data.
            return this.SolarSystem.SolarSystemName;
        }

        /// <summary>
        /// The get system name.
        /// </summary>
        /// <param name="SystemNumber">
        /// The system number.
        /// </param>
        /// <returns>
        /// </returns>
        public string GetSystemName(int SystemNumber)
        {
            // Returns the loaded system's name whatever SystemNumber is passed.
            return this.SolarSystem.SolarSystemName;
        }

        /// <summary>
        /// The get random planet pos.
        /// </summary>
        /// <returns>
        /// </returns>
        public Vector2 GetRandomPlanetPos()
        {
            // Both fallbacks return Vector2.Zero, the same point the sun layers are drawn on.
            if (this.IsCurrentSystemReal())
            {
                // Next excludes its upper bound, so rand can pick any slot of MyPlanets, including
                // empty ones. An empty pick returns Vector2.Zero rather than trying another slot.
                int rand = g_Math.GET.GameRandom.Next(0, this.SolarSystem.MyPlanets.Length);
                if (this.SolarSystem.MyPlanets[rand] != null)
                {
                    return this.SolarSystem.MyPlanets[rand].GetPosition;
                }

                return Vector2.Zero;
            }

            return Vector2.Zero;
        }

        /// <summary>
        /// The get planet pos.
        /// </summary>
        /// <param name="PlanetNumber">
        /// The planet number.
        /// </param>
        /// <returns>
        /// </returns>
        public Vector2 GetPlanetPos(int PlanetNumber)
        {
            if (this.IsCurrentSystemReal())
            {
                // PlanetNumber must be a valid MyPlanets index. Only an empty slot or a null
                // system is turned into Vector2.Zero.
                if (this.SolarSystem.MyPlanets[PlanetNumber] != null)
                {
                    return this.SolarSystem.MyPlanets[PlanetNumber].GetPosition;
                }

                return Vector2.Zero;
            }

            return Vector2.Zero;
        }

        /// <summary>
        /// The get planet scale.
        /// </summary>
        /// <param name="PlanetNumber">
        /// The planet number.
        /// </param>
        /// <returns>
        /// </returns>
        public float GetPlanetScale(int PlanetNumber)
        {
            if (this.IsCurrentSystemReal())
            {
                // An empty slot or a null system gives a neutral scale of 1.0.
                if (this.SolarSystem.MyPlanets[PlanetNumber] != null)
                {
                    return this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.PlanetSize;
                }

                return 1.0f;
            }

            return 1.0f;
        }

        /// <summary>
        /// The get planet name.
        /// </summary>
        /// <param name="PlanetNumber">
        /// The planet number.
        /// </param>
        /// <returns>
        /// </returns>
        public string GetPlanetName(int PlanetNumber)
        {
            if (this.IsCurrentSystemReal())
            {
                // An empty slot yields "ERROR", while a null system yields a different message, so
                // the two cases return different text.
                if (this.SolarSystem.MyPlanets[PlanetNumber] != null)
                {
                    return this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.PlanetName;
                }

                return "ERROR";
            }

            return "SYSTEM IS NOT REAL. run and contact game developers.";
        }

        /// <summary>
        /// The get stats.
        /// </summary>
        /// <param name="PlanetNumber">
        /// The planet number.
        /// </param>
        /// <returns>
        /// </returns>
        public e_PlanetStats GetStats(int PlanetNumber)
        {
            e_PlanetStats OutStats;
            OutStats = new e_PlanetStats();

            // ErrorStats is the shared fallback, with its economy and tech values set to 100. It
            // is returned for out-of-range numbers, empty slots, and bodies that are neither
            // planets nor moons.
            e_PlanetStats ErrorStats;
            ErrorStats = new e_PlanetStats();
            ErrorStats.Faction = "Theres been an error";
            ErrorStats.Economy = 100;
            ErrorStats.ShipTech = 100;
            ErrorStats.WeaponTech = 100;

            // The range check accepts numbers from 0 through c_MaxPlanets inclusive.
            if (PlanetNumber < 0 || PlanetNumber > GameConstants.c_MaxPlanets)
            {
                return ErrorStats;
            }

            if (this.SolarSystem.MyPlanets[PlanetNumber] != null)
            {
                // The faction is the label GetPlanetFaction computes from this one body's
                // influence values, not a stored field.
                OutStats.Faction = this.GetPlanetFaction(PlanetNumber);
                OutStats.ShipTech = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.ShipLevel;
                OutStats.WeaponTech = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.WeaponLevel;
                OutStats.Economy = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.EconomicLevel;
                OutStats.PlanetName = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.PlanetName;
                OutStats.SubDirectory = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.SubDirectory;
                OutStats.MyType = this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.MyType;

                // Stats are filled for every body type first, but only moons and planets get them
                // back; suns, stations and black holes receive ErrorStats.
                if (OutStats.MyType == e_PlanetType.MOON || OutStats.MyType == e_PlanetType.PLANET)
                {
                    return OutStats;
                }
                return ErrorStats;
            }

            return ErrorStats;
        }

        /// <summary>
        /// The is current system real.
        /// </summary>
        /// <returns>
        /// </returns>
        public bool IsCurrentSystemReal()
        {
            // SolarSystem is a public field, so code outside the constructor and Startup can
            // replace it, even with null. The getters use this check to return their fallback
            // values in that case.
            if (this.SolarSystem != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The change system.
        /// </summary>
        /// <param name="in_SystemName">
        /// The in_ system name.
        /// </param>
        /// <returns>
        /// </returns>
        public bool ChangeSystem(string in_SystemName)
        {
            // StartupSystem runs first and rebuilds the asteroid pool from whatever SolarSystem
            // holds now. This method loads no system data itself, so SolarSystem must already
            // contain the target system before it is called, or the asteroids, spawn timers and
            // tint will come from the old one.
            this.StartupSystem();

            // The pending jump index is set to 0 and the target name is stored. GoToOtherSystem
            // later copies both into CurrentSystem and the player.
            this.SystemToChangeTo = 0;

            this.SystemToChangeToName = in_SystemName;

            // The first change after Startup leaves enemies alone; every later change removes
            // them.
            if (!this.HasGameJustStarted)
            {
                g_EnemyManager.GET.RemoveEnemys();
            }

            // Each faction's spawn interval is the sum of that faction's influence over the loaded
            // bodies, and each countdown starts at that full interval. Planets with federation
            // influence 2, 3 and 0, for example, give a federation interval of 5. The REB fields
            // take the summed InfluenceEmpire values.
            this.TimeBetweenSpawnsADVFED = this.GetSystemInfluenceFED(in_SystemName);
            this.TimeBetweenSpawnsADVREB = this.GetSystemInfluenceREB(in_SystemName);
            this.TimeBetweenSpawnsADVPIR = this.GetSystemInfluencePIR(in_SystemName);
            this.TimeBetweenSpawnsADVTRA = this.GetSystemInfluenceTRA(in_SystemName);
            this.TimeBetweenNextSpawnFED = this.TimeBetweenSpawnsADVFED;
            this.TimeBetweenNextSpawnREB = this.TimeBetweenSpawnsADVREB;
            this.TimeBetweenNextSpawnPIR = this.TimeBetweenSpawnsADVPIR;
            this.TimeBetweenNextSpawnTRA = this.TimeBetweenSpawnsADVTRA;

            // GET returns this same instance, so the tint is set on the system the influence sums
            // were just read from.
            GET.SolarSystem.myColor = this.GetSystemColor(in_SystemName);

            // Cleared only after the enemy check above, so only the first call after Startup skips
            // enemy removal.
            this.HasGameJustStarted = false;
            // With the timer at 0, the first GoToOtherSystem tick takes it just below 0, inside
            // the (-10, 0) window, so the pending switch applies on that tick.
            this.HyperSpaceTimer = 0.0f;
            // Always reports success; no path in this method returns false.
            return true;
        }

        /// <summary>
        /// The go to other system.
        /// </summary>
        /// <param name="in_GameTime">
        /// The in_ game time.
        /// </param>
        private void GoToOtherSystem(GameTime in_GameTime)
        {
            // Subtracts the frame time in seconds, taken from the Milliseconds component of
            // ElapsedGameTime divided by 1000.
            this.HyperSpaceTimer -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            // The switch happens once, on the tick that first takes the timer below 0. Setting the
            // timer to -9000 puts it far below -10, so later ticks only keep lowering it. For
            // example, 0.01 minus a 16 ms frame gives -0.006, the system switches, and the timer
            // jumps to -9000.
            if (this.HyperSpaceTimer < 0 && this.HyperSpaceTimer > -10.0f)
            {
                this.HyperSpaceTimer = -9000.0f;
                // CurrentSystem, the player's system name and the player's system index are all
                // updated together from the pending values that ChangeSystem stored.
                this.CurrentSystem = this.SystemToChangeTo;
                Player.GET.CurrentSystemName = this.SystemToChangeToName;
                Player.GET.CurrentSystemIndex = this.CurrentSystem;
            }
        }

        /// <summary>
        /// The get system id.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        private int GetSystemID(string in_Name)
        {
            // Every pass compares the same GET.SolarSystem, so the result is 0 when the loaded
            // system's name equals in_Name and 99999 otherwise. The string comparison is ordinal
            // and case-sensitive, so "sol" does not match "Sol".
            for (int i = 0; i < GameConstants.c_MaxSolarSystems; i++)
            {
                if (GET.SolarSystem == null)
                {
                    continue;
                }

                if (GET.SolarSystem.SolarSystemName == in_Name)
                {
                    return i;
                }
            }

            return 99999;
        }

        /// <summary>
        /// The startup system.
        /// </summary>
        public void StartupSystem()
        {
            // Asteroids are rebuilt before the loaded system's StartedUpSystem flag is set.
            this.StartupAsteroids();

            this.SolarSystem.StartedUpSystem = true;
        }

        /// <summary>
        /// The get system influence fed.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        public float GetSystemInfluenceFED(string in_Name)
        {
            // The sum always comes from the loaded SolarSystem, whatever in_Name is.
            int SystemNumber = this.GetSystemID(in_Name);
            float TotalInfluence = 0.0f;

            if (this.SolarSystem != null)
            {
                for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                {
                    // A slot counts only if it holds a body and its PlanetNames entry is neither
                    // empty nor the text "Null". A null system, or one with no counted slot, gives
                    // 0.
                    if (this.SolarSystem.MyPlanets[i] == null || this.SolarSystem.PlanetNames[i] == string.Empty
                        || this.SolarSystem.PlanetNames[i] == "Null")
                    {
                        continue;
                    }

                    TotalInfluence += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceFederation;
                }
            }

            return TotalInfluence;
        }

        /// <summary>
        /// The get system influence reb.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        public float GetSystemInfluenceREB(string in_Name)
        {
            int SystemNumber = this.GetSystemID(in_Name);
            float TotalInfluence = 0.0f;

            if (this.SolarSystem != null)
            {
                for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                {
                    if (this.SolarSystem.MyPlanets[i] == null || this.SolarSystem.PlanetNames[i] == string.Empty
                        || this.SolarSystem.PlanetNames[i] == "Null")
                    {
                        continue;
                    }

                    // Sums InfluenceEmpire over the counted slots; ChangeSystem stores this total
                    // in the REB spawn fields.
                    TotalInfluence += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceEmpire;
                }
            }

            return TotalInfluence;
        }

        /// <summary>
        /// The get system influence pir.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        public float GetSystemInfluencePIR(string in_Name)
        {
            int SystemNumber = this.GetSystemID(in_Name);
            float TotalInfluence = 0.0f;

            if (this.SolarSystem != null)
            {
                for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                {
                    if (this.SolarSystem.MyPlanets[i] == null || this.SolarSystem.PlanetNames[i] == string.Empty
                        || this.SolarSystem.PlanetNames[i] == "Null")
                    {
                        continue;
                    }

                    // Sums pirate influence over the same counted slots as the other influence
                    // totals.
                    TotalInfluence += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluencePirates;
                }
            }

            return TotalInfluence;
        }

        /// <summary>
        /// The get system influence tra.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        public float GetSystemInfluenceTRA(string in_Name)
        {
            int SystemNumber = this.GetSystemID(in_Name);
            float TotalInfluence = 0.0f;

            if (this.SolarSystem != null)
            {
                for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                {
                    if (this.SolarSystem.MyPlanets[i] == null || this.SolarSystem.PlanetNames[i] == string.Empty
                        || this.SolarSystem.PlanetNames[i] == "Null")
                    {
                        continue;
                    }

                    // Sums trader influence over the counted slots; ChangeSystem stores the result
                    // in the TRA spawn fields.
                    TotalInfluence += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceTraders;
                }
            }

            return TotalInfluence;
        }

        /// <summary>
        /// The get system color.
        /// </summary>
        /// <param name="in_Name">
        /// The in_ name.
        /// </param>
        /// <returns>
        /// </returns>
        public Color GetSystemColor(string in_Name)
        {
            int SystemNumber = this.GetSystemID(in_Name);
            int InfluenceCalcPIR = 0;
            int InfluenceCalcTRA = 0;
            int InfluenceCalcEMP = 0;
            int InfluenceCalcROB = 0;
            int InfluenceCalcGEA = 0;
            int InfluenceCalcFED = 0;
            int InfluenceCalcPLA = 0;

            // Seven integer influence totals are built over the same counted slots the influence
            // methods use; a null system leaves them all at 0.
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
                {
                    if (this.SolarSystem.MyPlanets[i] == null || this.SolarSystem.PlanetNames[i] == string.Empty
                        || this.SolarSystem.PlanetNames[i] == "Null")
                    {
                        continue;
                    }

                    InfluenceCalcPIR += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluencePirates;
                    InfluenceCalcTRA += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceTraders;
                    InfluenceCalcEMP += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceEmpire;
                    InfluenceCalcROB += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceMachines;
                    InfluenceCalcGEA += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceGEA;
                    InfluenceCalcFED += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluenceFederation;
                    InfluenceCalcPLA += this.SolarSystem.MyPlanets[i].PlanetInfo.InfluencePlayer;
                }
            }

            // The strongest faction is found by a running maximum, checked in the fixed order PIR,
            // TRA, EMP, ROB, GEA, FED, PLA with a strict greater-than, so a tie keeps the earlier
            // faction. With PIR 4, FED 7 and PLA 7, FED wins because PLA's 7 is not greater.
            int InfluenceFaction = InfluenceCalcPIR;
            string faction = "PIR";
            if (InfluenceCalcTRA > InfluenceCalcPIR)
            {
                InfluenceFaction = InfluenceCalcTRA;
                faction = "TRA";
            }

            if (InfluenceCalcEMP > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcEMP;
                faction = "EMP";
            }

            if (InfluenceCalcROB > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcROB;
                faction = "ROB";
            }

            if (InfluenceCalcGEA > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcGEA;
                faction = "GEA";
            }

            if (InfluenceCalcFED > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcFED;
                faction = "FED";
            }

            if (InfluenceCalcPLA > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcPLA;
                faction = "PLA";
            }

            // Each faction label maps to one fixed opaque colour, and White is the starting value.
            Color RetColor = Color.White;
            if (faction == "PIR")
            {
                RetColor = new Color(0, 12, 255, 255);
            }

            if (faction == "TRA")
            {
                RetColor = new Color(255, 0, 222, 255);
            }

            if (faction == "EMP")
            {
                RetColor = new Color(41, 210, 0, 255);
            }

            if (faction == "ROB")
            {
                RetColor = new Color(69, 56, 24, 255);
            }

            if (faction == "GEA")
            {
                RetColor = new Color(255, 255, 0, 255);
            }

            if (faction == "FED")
            {
                RetColor = new Color(255, 0, 0, 255);
            }

            if (faction == "PLA")
            {
                RetColor = new Color(255, 162, 0, 255);
            }

            // A winning total of 0, as when no slot counts or every total is 0, gives White
            // instead of the pirate colour the PIR default would otherwise select.
            if (InfluenceFaction == 0)
            {
                return Color.White;
            }
            return RetColor;
        }

        /// <summary>
        /// The get planet faction.
        /// </summary>
        /// <param name="PlanetNumber">
        /// The planet number.
        /// </param>
        /// <returns>
        /// </returns>
        public string GetPlanetFaction(int PlanetNumber)
        {
            int InfluenceCalcPIR = 0;
            int InfluenceCalcTRA = 0;
            int InfluenceCalcEMP = 0;
            int InfluenceCalcROB = 0;
            int InfluenceCalcGEA = 0;
            int InfluenceCalcFED = 0;
            int InfluenceCalcPLA = 0;

            // PlanetNumber must be a valid MyPlanets index. Unlike the system-wide sums, this
            // filter reads the body's GetMyName rather than its PlanetNames entry.
            if (this.SolarSystem.MyPlanets[PlanetNumber] != null
                && string.Empty != this.SolarSystem.MyPlanets[PlanetNumber].GetMyName
                && "Null" != this.SolarSystem.MyPlanets[PlanetNumber].GetMyName)
            {
                InfluenceCalcPIR += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluencePirates;
                InfluenceCalcTRA += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluenceTraders;
                InfluenceCalcEMP += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluenceEmpire;
                InfluenceCalcROB += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluenceMachines;
                InfluenceCalcGEA += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluenceGEA;
                InfluenceCalcFED += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluenceFederation;
                InfluenceCalcPLA += this.SolarSystem.MyPlanets[PlanetNumber].PlanetInfo.InfluencePlayer;
            }

            // Uses the same ordered, strict running maximum as GetSystemColor, with longer labels
            // for several factions. There is no zero check, so an empty slot or a body with no
            // influence yields "Pirate".
            int InfluenceFaction = InfluenceCalcPIR;
            string faction = "Pirate";
            if (InfluenceCalcTRA > InfluenceCalcPIR)
            {
                InfluenceFaction = InfluenceCalcTRA;
                faction = "Trade";
            }

            if (InfluenceCalcEMP > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcEMP;
                faction = "Empire";
            }

            if (InfluenceCalcROB > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcROB;
                faction = "ROB";
            }

            if (InfluenceCalcGEA > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcGEA;
                faction = "GEA";
            }

            if (InfluenceCalcFED > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcFED;
                faction = "Federation";
            }

            if (InfluenceCalcPLA > InfluenceFaction)
            {
                InfluenceFaction = InfluenceCalcPLA;
                faction = "PLA";
            }

            // GetStats stores this label as the planet's Faction.
            return faction;
        }

        /// <summary>
        /// The startup asteroids.
        /// </summary>
        private void StartupAsteroids()
        {
            // RunningNumOfAsts is the next free slot in GameAsteroids and is shared by all ten
            // asteroid types. Types are therefore placed in the order below, and earlier types
            // claim slots first.
            int RunningNumOfAsts = 0;

            // Kill all Asteroids
            g_AsteroidsManager.GET.KillAll();
            // Asteroids are killed first, so any slot not reset below stays as KillAll left it,
            // and a null system leaves the whole pool cleared.
            if (this.SolarSystem != null)
            {
                // Seting Crystals
                for (int i = 0; i < this.SolarSystem.AsteroidCrystal; i++)
                {
                    // Once the count reaches c_MaxAsteroids, further asteroids are skipped, though
                    // the counter still rises. If the pool had 100 slots and the system asked for
                    // 60 crystal and 60 ore, slots 0 to 59 would get crystal, 60 to 99 ore, and
                    // the last 20 ore would not be placed.
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    // Each asteroid gets its slot index, a random start angle between 0 and 2π,
                    // and the system's shared distance, band width, speed and scale, so every type
                    // orbits in the same band.
                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.CRYSTAL);
                    RunningNumOfAsts++;
                }
            }

            if (this.SolarSystem != null)
            {
                // Seting Ore
                for (int i = 0; i < this.SolarSystem.AsteroidOre; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.ORE);
                    RunningNumOfAsts++;
                }
            }

            // ARALDYTE
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < this.SolarSystem.AsteroidAraldyteOre; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.ARALDYTE);
                    RunningNumOfAsts++;
                }
            }

            // URANIUM
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < this.SolarSystem.AsteroidUranium; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.URANIUM);
                    RunningNumOfAsts++;
                }
            }

            // TRINIUM
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < this.SolarSystem.AsteroidTrinium; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.TRINIUM);
                    RunningNumOfAsts++;
                }
            }

            // ADAMANTUM
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < this.SolarSystem.AsteroidAdamantum; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.ADAMANTUM);
                    RunningNumOfAsts++;
                }
            }

            // RAW FUEL
            if (this.SolarSystem != null)
            {
                // The system's raw fuel count creates FUEL_TANK asteroids.
                for (int i = 0; i < this.SolarSystem.AsteroidRawFuel; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.FUEL_TANK);
                    RunningNumOfAsts++;
                }
            }

            // LARGE
            if (this.SolarSystem != null)
            {
                // The size-only types come after every resource type, so they are the first to be
                // dropped when the pool runs out of slots.
                for (int i = 0; i < this.SolarSystem.AsteroidLarge; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.LARGE);
                    RunningNumOfAsts++;
                }
            }

            // MEDIUM
            if (this.SolarSystem != null)
            {
                for (int i = 0; i < this.SolarSystem.AsteroidMedium; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.MEDIUM);
                    RunningNumOfAsts++;
                }
            }

            // SMALL
            if (this.SolarSystem != null)
            {
                // Small asteroids are placed last. After this loop RunningNumOfAsts equals the
                // total number requested, which may exceed c_MaxAsteroids.
                for (int i = 0; i < this.SolarSystem.AsteroidSmall; i++)
                {
                    if (RunningNumOfAsts >= GameConstants.c_MaxAsteroids)
                    {
                        RunningNumOfAsts++;
                        continue;
                    }

                    g_AsteroidsManager.GET.GameAsteroids[RunningNumOfAsts].ResetMe(
                        RunningNumOfAsts, 
                        g_Math.GET.GetRandomFloat(0, MathHelper.TwoPi), 
                        this.SolarSystem.AsteroidDistance, 
                        this.SolarSystem.AsteroidBandWidth, 
                        this.SolarSystem.AsteroidSpeed, 
                        this.SolarSystem.AsteroidScale, 
                        e_AsteroidTypes.SMALL);
                    RunningNumOfAsts++;
                }
            }
        }
    }
}
