/*
 * Holds the game's single Farseer PhysicsSimulator behind the GET singleton and advances it from
 * the game loop. Startup must run before any Update, ForceUpdate or Render call, because it
 * creates the simulator they all use. Update only steps the world in the GAME state, while both
 * ForceUpdate variants step it regardless. Render draws a marker sprite at each geom's world
 * vertices.
 */
using Microsoft.Xna.Framework;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Physicss
{
    class g_Physics
    {
        public PhysicsSimulator PhysicsSimulator;

        // Flag bits above every game type, OR-ed onto the menu letters' geoms.
        public const FarseerGames.FarseerPhysics.Collisions.PUGameTypes BulletFriendly = (FarseerGames.FarseerPhysics.Collisions.PUGameTypes)0x100;
        public const FarseerGames.FarseerPhysics.Collisions.PUGameTypes MenuObject = (FarseerGames.FarseerPhysics.Collisions.PUGameTypes)0x200;

        #region Singleton GET
        static readonly g_Physics instance = new g_Physics();
        public static g_Physics GET { get { return instance; } }
        #endregion

        #region Start / Stop
        g_Physics()
        {

        }

        public void Startup(Vector2 Force)
        {
            // Gravity is a small downward pull of 0.007 on Y. Calling Startup again replaces the
            // simulator, leaving behind any bodies and geoms added to the earlier one.
            PhysicsSimulator = new PhysicsSimulator(new Vector2(0, 0.007F));

            PhysicsSimulator.BiasFactor = 0.9F;

            // Only one contact per colliding pair is found and resolved, with a single solver
            // iteration per step.
            PhysicsSimulator.MaxContactsToDetect = 1;
            PhysicsSimulator.MaxContactsToResolve = 1;

            PhysicsSimulator.Iterations = 1;
        }
        #endregion

        public void Update(GameTime in_GameTime)
        {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.GAME)
            {
                // The step is elapsed milliseconds times 0.1, so a 16 ms frame advances the
                // simulation by 1.6.
                PhysicsSimulator.Update(in_GameTime.ElapsedGameTime.Milliseconds * 0.1f);
            }
        }

        public void ForceUpdate(GameTime in_GameTime)
        {
            PhysicsSimulator.Update(in_GameTime.ElapsedGameTime.Milliseconds * 0.1f);
        }

        public void ForceUpdate2()
        {
            // A fixed step of 1 that does not depend on frame time.
            PhysicsSimulator.Update(1);
        }

        public void Render()
        {

            g_Camera.GET.PrimitiveBatch.Begin(Microsoft.Xna.Framework.Graphics.PrimitiveType.LineList);

            foreach (FarseerGames.FarseerPhysics.Collisions.Geom geom in PhysicsSimulator.GeomList)
            {
                float factor = 0.9f / (Cameras.g_Camera.GET.MiniMapScale/10);

                factor += 0.3f;

                int count = geom.WorldVertices.Count;
                // The loop stops at count - 1 so that i + 1 stays in range. Inner vertices are
                // drawn twice, and a geom with one vertex draws nothing.
                for (int i = 0; i < count - 1; i++)
                {
                    g_Camera.GET.CamRenderSprite(g_Camera.GET.WhiteBox,
                                                 geom.WorldVertices[i]);

                    g_Camera.GET.CamRenderSprite(g_Camera.GET.WhiteBox,
                                                 geom.WorldVertices[i + 1]);
                }
            }
    

            g_Camera.GET.PrimitiveBatch.End();
        }
    }
}
