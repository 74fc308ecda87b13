/*
 * Owns a fixed pool of asteroids, sized by GameConstants.c_MaxAsteroids, behind a single static
 * instance. Startup fills the pool once. AddNewAsteroid revives the first dead slot instead of
 * allocating, and KillAll marks every slot dead, creating the pool first if Startup never ran.
 * Update advances every slot each frame whether it is alive or not, while Render draws only live
 * asteroids, only in the GAME state, and picks a sprite sheet by asteroid type. Update, Render and
 * AddNewAsteroid index the array directly, so the pool must exist before any of them is called.
 */
using System;
using Library.Constants;
using Library.Galaxy_Stuff;
using Library.Helper;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Cameras;
using Microsoft.Xna.Framework.Graphics;


namespace Project_Universe_XNA.SolarSystems
{
    public class g_AsteroidsManager
    {
        #region Instancing
        /// <summary>
        /// Created eagerly when the class is first used; every caller shares this one pool through
        /// GET.
        /// </summary>
        private static readonly g_AsteroidsManager instance = new g_AsteroidsManager(); public static g_AsteroidsManager GET { get { return instance; } }
        #endregion

        /// <summary>
        /// Slots are reused, never removed: a slot's array index is passed to the asteroid as its
        /// identity when it is created or revived.
        /// </summary>
        public Asteroid[] GameAsteroids;

        public void Startup()
        {
            // Each slot is built with its own index and false, so every entry is non-null from
            // here on.
            GameAsteroids = new Asteroid[GameConstants.c_MaxAsteroids];

            for (int i = 0; i < GameAsteroids.Length; i++ )
            {
                this.GameAsteroids[i] = new Asteroid(i, false);
            }
        }

        public void Update(GameTime in_GameTime)
        {
            // Dead asteroids are updated too; only Render and AddNewAsteroid check IsAlive.
            for (int i = 0; i < GameAsteroids.Length; i++)
            {
                GameAsteroids[i].Update(in_GameTime);
            }
        }

        public void Render()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {                                 
                for (int i = 0; i < GameAsteroids.Length; i++)
                {
                    if (GameAsteroids[i].IsAlive)
                    {
                        Vector2 origin;

                        // Each type maps to a sprite sheet: CRYSTAL to the crystal sheet, ORE to
                        // the medium sheet, MEGA_ORE to the ore sheet, SEMI_METAL to the small
                        // sheet and DIAMOND to the metal sheet. Any other type falls back to the
                        // medium sheet.
                        switch (GameAsteroids[i].Type)
                        {
                            case e_AsteroidTypes.CRYSTAL:
                                // CurrentFrame is truncated to int to pick the animation frame.
                                // Setting the origin at half the frame's size makes position,
                                // rotation and scale apply about the frame's centre, and every
                                // asteroid is drawn at layer depth 0.5.
                                Rectangle SourceRectangle3 = ContentLoader.g_ContentLoader.GET.CrystalSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle3.Width / 2, SourceRectangle3.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.CrystalSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle3, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;


                            case e_AsteroidTypes.ORE:
                                Rectangle SourceRectangle = ContentLoader.g_ContentLoader.GET.MediumSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle.Width / 2, SourceRectangle.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.MediumSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;


                            case e_AsteroidTypes.MEGA_ORE:
                                Rectangle SourceRectangle5 = ContentLoader.g_ContentLoader.GET.OreSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle5.Width / 2, SourceRectangle5.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.OreSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle5, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;


                            case e_AsteroidTypes.SEMI_METAL:
                                Rectangle SourceRectangle2 = ContentLoader.g_ContentLoader.GET.SmallSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle2.Width / 2, SourceRectangle2.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.SmallSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle2, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;


                            case e_AsteroidTypes.DIAMOND:
                                Rectangle SourceRectangle4 = ContentLoader.g_ContentLoader.GET.MetalSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle4.Width / 2, SourceRectangle4.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.MetalSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle4, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;


                            default:
                                Rectangle SourceRectangle6 = ContentLoader.g_ContentLoader.GET.MediumSpriteSheet.SourceRectangle((int)GameAsteroids[i].CurrentFrame);
                                origin = new Vector2(SourceRectangle6.Width / 2, SourceRectangle6.Height / 2);
                                g_Camera.GET.SpriteBatch.Draw(ContentLoader.g_ContentLoader.GET.MediumSpriteSheet.Texture, GameAsteroids[i].Body.position, SourceRectangle6, GameAsteroids[i].MyColor,
                                    GameAsteroids[i].SpriteRotation, origin, GameAsteroids[i].SpriteSize, SpriteEffects.None, 0.5f);

                                break;
                        }                       
                    }
                }
            }
        }

        public void AddNewAsteroid(Vector2 Pos, Vector2 Offset, Vector2 ImpactOffset, float Size, e_AsteroidTypes in_Type)
        {
            // Linear scan for the first dead slot; when every slot is alive, the request is
            // dropped without any signal to the caller.
            for (int i = 0; i < GameAsteroids.Length; i++)
            {
                if (!GameAsteroids[i].IsAlive)
                {
                    // ReMakeMe receives the slot index i, so the revived asteroid keeps the
                    // identity of the slot it occupies.
                    GameAsteroids[i].ReMakeMe(i, Pos, Offset, ImpactOffset, Size, in_Type);

                    break;
                }
            }
        }

        public void KillAll()
        {
            // Kill(false) is called on every non-null slot, alive or not.
            if (GameAsteroids != null)
            {
                for (int i = 0; i < GameAsteroids.Length; i++)
                {
                    if (GameAsteroids[i] != null)
                    {
                        GameAsteroids[i].Kill(false);
                    }
                }
            }
            else
            {
                // With no pool yet, one is built so that later Update and Render calls have slots
                // to walk. Every slot here gets the same fixed id instead of its index, and the
                // null checks below always pass because each slot was just filled.
                GameAsteroids = new Asteroid[GameConstants.c_MaxAsteroids];

                for (int i = 0; i < GameAsteroids.Length; i++)
                {
                    this.GameAsteroids[i] = new Asteroid(9999922, false);
                }

                for (int i = 0; i < GameAsteroids.Length; i++)
                {
                    if (GameAsteroids[i] != null)
                    {
                        GameAsteroids[i].Kill(false);
                    }
                }
            }
        }
    }
}
