/*
 * Keeps a fixed pool of 150 bullets that are reused rather than created per shot. StartUp must run
 * once before anything else, because the constructor only sizes the array and every slot stays
 * null until then. SpawnBullet fills the first inactive slot. Update and Render touch active
 * bullets and do nothing unless the game state is GAME, so outside that state bullets neither move
 * nor draw.
 */
using Microsoft.Xna.Framework;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Cameras;
using Library.Weapon;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Weapons
{
    class g_BulletManager
    {
        private const int Max_Bullets = 150;

        private static readonly g_BulletManager Instance = new g_BulletManager();
        protected Bullet[] Bullets;

        public static g_BulletManager GET
        {
            get { return Instance; }
        }

        private g_BulletManager()
        {
            Bullets = new Bullet[Max_Bullets];
        }

        public void StartUp()
        {
            for (int i = 0; i < Max_Bullets; i++)
            {
                Bullets[i] = new Bullet();
            }
        }

        public void Update(GameTime GameTime)
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                for (int i = 0; i < Max_Bullets; i++)
                {
                    if (Bullets[i].Get_Active)
                    {
                        Bullets[i].Update(GameTime);
                    }
                }
            }
        }

        public void CheckCollision(ref Bullet in_Bullet, ref GameTime GameTime)
        {
        }

        /// <summary>
        /// Render all active bullets
        /// </summary>
        public void Render()
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                for (int i = 0; i < Max_Bullets; i++)
                {
                    if (Bullets[i].Get_Active)
                    {
                        // The sprite is looked up by the bullet's weapon type name in the BULLET
                        // sprite group, so each weapon type that fires needs a matching sprite.
                        g_Camera.GET.CamRenderSpriteRotated(g_ContentLoader.GET.GetASprite(e_SpriteTypes.BULLET, Bullets[i].Name.ToString(), null), Bullets[i].Get_Position, Bullets[i].Geom.Rotation);
                    }
                }

                // A second pass draws a direction line for the four Missle types. Every line is
                // batched between this Begin and the End below, which must stay paired.
                g_Camera.GET.PrimitiveBatch.Begin(Microsoft.Xna.Framework.Graphics.PrimitiveType.LineList);
                for (int i = 0; i < Max_Bullets; i++)
                {
                    if (Bullets[i].Name == e_WeaponType.Missle4 || Bullets[i].Name == e_WeaponType.Missle2 || Bullets[i].Name == e_WeaponType.Missle3 || Bullets[i].Name == e_WeaponType.Missle1)
                    {
                        // 20 / 2 is integer arithmetic giving 10, so the line runs from the bullet
                        // along WantedDirction scaled by 10.
                        g_Camera.GET.CamDrawLine(Bullets[i].Get_Position, Bullets[i].Get_Position + (Bullets[i].WantedDirction * (20 / 2)), Microsoft.Xna.Framework.Color.White);
                    }
                }
                g_Camera.GET.PrimitiveBatch.End();
            }
        }

        /// <summary>
        /// Searches linearly for the first inactive slot and overwrites it with the given data.
        /// Returns false when all 150 slots are active, and the shot is then not fired.
        /// </summary>
        public bool SpawnBullet(str_BulletData in_BulletOverwrite)
        {
            for (int i = 0; i < Max_Bullets; i++)
            {
                if (Bullets[i].Get_Active == false)
                {
                    Bullets[i].ChangeMe(in_BulletOverwrite);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deactivates every active bullet through Kill; the slots stay allocated and can be
        /// spawned into again.
        /// </summary>
        public int KillAllBullets()
        {
            int CatchRetrun = 0;

            for (int i = 0; i < Bullets.Length; i++)
            {
                if (Bullets[i].Get_Active)
                {
                    Bullets[i].Kill();
                }
            }

            return CatchRetrun;
        }
    }
}
