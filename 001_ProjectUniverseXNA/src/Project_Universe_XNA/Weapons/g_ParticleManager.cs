/*
 * Keeps fixed-size pools of particles and explosions that are allocated once and reused by slot
 * instead of being created per effect. The constructor sizes both arrays from GameConstants, and
 * StartUp fills them, so StartUp must run before any update, render or spawn. Each spawn call
 * claims the first inactive slot and returns false when the pool is full. Update advances the
 * effects, and the render methods draw them through the camera singleton, with separate warp
 * passes that redraw a sample of slots using the warp shield sprite.
 */
#region USINGZ
using Library;
using Library.Constants;
using Library.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Source.Main;
#endregion

namespace Project_Universe_XNA.Weapons {
    /// <summary>
    /// One pooled explosion animation of 16 frames, each 64x64 pixels, laid side by side along the
    /// top row of ExplosionSprite.
    /// </summary>
    public class Explosion {
        const int maxFrames = 16;
        /// <summary>
        /// The whole-number part picks the frame; the fraction carries progress between updates.
        /// </summary>
        float CurrentFrame;

        /// <summary>
        /// A countdown in seconds; the animation is frozen and hidden until it reaches zero or
        /// below.
        /// </summary>
        public float DelayExplosion;

        public bool Active;
        public float Speed;
        public float Scale;

        public Color ColorTint;
        public Vector2 Position;

        public Explosion() {
            Active = false;
            Speed = 1.0f;
            Scale = 1;
            ColorTint = Color.White;
            Position = Vector2.Zero;
            CurrentFrame = 0.0f;
        }

        /// <summary>
        /// Overwrites every setting and rewinds to frame 0, so a reused slot keeps nothing from its
        /// earlier explosion.
        /// </summary>
        public void Activate(float in_Speed, float in_Scale, Color in_Color, Vector2 in_Position, float in_DelayExplosion) {
            DelayExplosion = in_DelayExplosion;

            this.Active = true;
            this.Speed = in_Speed;
            this.Scale = in_Scale;
            this.ColorTint = in_Color;
            this.Position = in_Position;

            CurrentFrame = 0.0f;
        }

        /// <summary>
        /// While the delay is positive, only the countdown runs. After that the frame grows by 0.01
        /// * Speed for each elapsed millisecond: at 16 ms and Speed 1 that is 0.16 frames per
        /// update, so all 16 frames take about 100 updates, or 1.6 s. Only the Milliseconds part of
        /// ElapsedGameTime is used.
        /// </summary>
        public void Update(GameTime in_GameTime) {
            if (DelayExplosion > 0) {
                DelayExplosion -= in_GameTime.ElapsedGameTime.Milliseconds * 0.001f;
            } else {
                CurrentFrame += in_GameTime.ElapsedGameTime.Milliseconds * 0.01f * Speed;
            }

            if (CurrentFrame >= maxFrames) {
                Active = false;
            }
        }

        /// <summary>
        /// Picks the source rectangle at x = frame * 64, and the centered origin puts Position at
        /// the middle of the sprite. The layer depth is 0.5.
        /// </summary>
        public void Render() {
            if (DelayExplosion <= 0) { 
                int thisImage = (int)CurrentFrame;

                Rectangle rect = new Rectangle(thisImage * 64, 0, 64, 64);
                Vector2 cent = new Vector2(rect.Width / 2.0f, rect.Height / 2.0f);

                g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ExplosionSprite, Position, rect, ColorTint, 0.0f, cent, Scale, SpriteEffects.None, .5f);
            }
        }

        /// <summary>
        /// With percentage p from 0 to 1, alpha is 3 - 3p. The float Color constructor clamps this
        /// to 1, so the warp stays opaque until p reaches 2/3 and then fades to 0. Size grows from
        /// Scale/10 to Scale/10 + Scale/4; for Scale 1 that is 0.1 to 0.35.
        /// </summary>
        public void RenderWarp() {
            if (DelayExplosion <= 0) {
                float percentage = (CurrentFrame / maxFrames); //0.0->1.0f


                g_Camera.GET.CamRenderSpriteScaledRotatedColored(GameMain.GET.WarpShieldSprite, Position, new Color(1.0f, 1.0f, 1.0f, 3.0f-(percentage*3.0f)), 0, ((Scale/10.0f) + (percentage * (Scale / 4.0f))));
            }
        }
    }

    class g_ParticleManager {
        #region SINGLETON

        private static readonly g_ParticleManager Instance = new g_ParticleManager();

        public static g_ParticleManager GET {
            get {
                return Instance;
            }
        }

        /// <summary>
        /// The elements stay null until StartUp fills every slot.
        /// </summary>
        private g_ParticleManager() {
            Particles = new Particle[GameConstants.MaxNumParticles];
            Explosions = new Explosion[GameConstants.MaxNumExplosions];
        }

        #endregion

        #region VARIABLES

        protected Particle[] Particles;
        protected Explosion[] Explosions;

        #endregion

        #region FUNCTIONS

        public void StartUp() {
            for (int i = 0; i < GameConstants.MaxNumParticles; ++i) {
                Particles[i] = new Particle();
            }

            for (int i = 0; i < GameConstants.MaxNumExplosions; ++i) {
                Explosions[i] = new Explosion();
            }
        }

        /// <summary>
        /// Every explosion is updated, active or not; Activate rewinds any frame that kept
        /// counting. Particles are updated only when they are active and not DEAD.
        /// </summary>
        public void Update(GameTime GameTime) {
            for (int i = 0; i < GameConstants.MaxNumExplosions; ++i) {
                Explosions[i].Update(GameTime);
            }

            for (int i = 0; i < GameConstants.MaxNumParticles; ++i) {
                if (Particles[i].GetActive && Particles[i].GetMyType != e_ParticleType.DEAD) {
                    Particles[i].Update(GameTime);
                }
            }
        }

        public void RenderExplosions() {
            for (int i = 0; i < GameConstants.MaxNumExplosions; ++i) {
                if (Explosions[i].Active) {
                    Explosions[i].Render();
                }
            }
        }

        public void RenderExplosionWarps() {
            // Visits only the even slots 0 through 126, so at most 64 explosions get a warp, and
            // the pool must hold at least 127 entries.
            for (int i = 0; i < 127; i = i+2)
            {
                if (Explosions[i].Active)
                {
                    Explosions[i].RenderWarp();
                }
            }
        }

        /// <summary>
        /// A particle flagged JustDied is skipped for one render and the flag is cleared, so it
        /// draws from the next frame on. Alpha comes from GetFade, and types without a case here
        /// are not drawn.
        /// </summary>
        public void Render() {
            for (int i = 0; i < GameConstants.MaxNumParticles; ++i) {
                if (Particles[i].GetActive) {
                    if (Particles[i].JustDied) {
                        Particles[i].JustDied = false;
                    }
                    else {
                        Color SpawnTint = new Color((byte)255, (byte)255, (byte)255, Particles[i].GetFade());

                        switch (Particles[i].GetMyType) {
                            case (e_ParticleType.SPARK):
                                g_Camera.GET.CamRenderSpriteScaledRotatedColored(g_ContentLoader.GET.GetASprite(Spritebooks.e_SpriteTypes.PARTICLE, "SparkOne"),
                                    Particles[i].GetPosition, SpawnTint, Particles[i].GetAngleRadians, Particles[i].GetScale);
                                break;

                            case (e_ParticleType.SMOKE):
                                g_Camera.GET.CamRenderSpriteScaledRotatedColored(g_ContentLoader.GET.GetASprite(Spritebooks.e_SpriteTypes.PARTICLE, "SmokeOne"),
                                    Particles[i].GetPosition, SpawnTint, Particles[i].GetAngleRadians, Particles[i].GetScale);
                                break;

                            case (e_ParticleType.FIRE):
                                g_Camera.GET.CamRenderSpriteScaledRotatedColored(g_ContentLoader.GET.GetASprite(Spritebooks.e_SpriteTypes.PARTICLE, "FireOne"),
                                    Particles[i].GetPosition, SpawnTint, Particles[i].GetAngleRadians, Particles[i].GetScale);
                                break;

                            case (e_ParticleType.PLASMABLUE):
                                g_Camera.GET.CamRenderSpriteScaledRotatedColored(g_ContentLoader.GET.GetASprite(Spritebooks.e_SpriteTypes.PARTICLE, "PlasmaBlue"),
                                    Particles[i].GetPosition, SpawnTint, Particles[i].GetAngleRadians, Particles[i].GetScale);
                                break;

                            case (e_ParticleType.PLASMARED):
                                g_Camera.GET.CamRenderSpriteScaledRotatedColored(g_ContentLoader.GET.GetASprite(Spritebooks.e_SpriteTypes.PARTICLE, "PlasmaRed"),
                                    Particles[i].GetPosition, SpawnTint, Particles[i].GetAngleRadians, Particles[i].GetScale);
                                break;
                        }
                    }
                }
            }
        }

        public void RenderParticleWarps() {
            // Samples every ninth slot from 0 to 1008, which is 113 particles, so the pool must
            // hold at least 1009 entries. This pass also clears JustDied, so for those slots
            // whichever pass runs first uses up the skip.
            for (int i = 0; i < 1014; i=i+9) {
                if (Particles[i].GetActive) {
                    if (Particles[i].JustDied) {
                        Particles[i].JustDied = false;
                    } else {
                        g_Camera.GET.CamRenderSpriteScaledRotatedColored(GameMain.GET.WarpShieldSprite,
                                    Particles[i].GetPosition, new Color((byte)255, (byte)255, (byte)255, (byte)(Particles[i].GetFade()/3.0f)), Particles[i].GetAngleRadians, Particles[i].GetScale/4.0f);
                    }
                }
            }
        }

        /// <summary>
        /// The angle is wrapped before spawning. A false result means every slot is busy and the
        /// particle is dropped.
        /// </summary>
        public bool SpawnParticle(e_ParticleType in_ParticleWanted, Vector2 in_SpawnPosition, Vector2 in_Offset, float in_SpawnAngleRadians, float in_SpawnSize) {
            g_Math.GET.WrapAngleRadians(ref in_SpawnAngleRadians);

            for (int i = 0; i < GameConstants.MaxNumParticles; ++i) {
                if (!Particles[i].GetActive) {
                    Particles[i].Spawn(in_ParticleWanted, in_SpawnPosition, in_Offset, in_SpawnAngleRadians, in_SpawnSize);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same first-free-slot search as SpawnParticle; returns false when all explosions are
        /// active.
        /// </summary>
        public bool SpawnExplosion(float in_Speed, float in_Scale, Color in_Color, Vector2 in_Position, float in_DelayExplosion) {
            for (int i = 0; i < GameConstants.MaxNumExplosions; ++i) {
                if (!Explosions[i].Active) {

                    Explosions[i].Activate(in_Speed, in_Scale, in_Color, in_Position, in_DelayExplosion);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts every active slot, including any marked DEAD, which Update skips.
        /// </summary>
        public int TotalGameParticles() {
            int RetVal = 0;

            for (int i = 0; i < Particles.Length; ++i) {
                if (Particles[i].GetActive) {
                    RetVal++;
                }
            }

            return RetVal;
        }

        #endregion
    }
}
