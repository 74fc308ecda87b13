/*
 * Runs the title intro as a singleton. Initialize builds sixteen physics-driven letter sprites.
 * Update steps physics each frame and counts a fade value down. When that value reaches 5 or less,
 * or the player presses A or Start, Update empties the physics world and starts the loading stage.
 * Render draws every letter at its physics body's position and rotation. Each letter's alpha comes
 * from the fade value, capped at 255, so the letters stay opaque until the value drops below 255.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Library.Helper;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.SpaceCraft;
using Project_Universe_XNA.Physicss;
using Library.Ships;
using Library.Enemy;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Weapons;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Library.Constants;


namespace Project_Universe_XNA.Source.Main
{
    internal class IntroMain
    {
        public GameConstants MainConstants;
        private float StartGameFade;

        #region Physics Letters
        private PhysicsLetter P;
        private PhysicsLetter R;
        private PhysicsLetter O;
        private PhysicsLetter J;
        private PhysicsLetter E;
        private PhysicsLetter C;
        private PhysicsLetter T;
        private PhysicsLetter AA;
        private PhysicsLetter LL;
        private PhysicsLetter PP;
        private PhysicsLetter HH;
        private PhysicsLetter AAA;
        private PhysicsLetter TWO;
        private PhysicsLetter POINT;
        private PhysicsLetter OW;
        private PhysicsLetter UnderLine;

        /// <summary>
        /// The single instance is created by the static initializer and shared through GET.
        /// </summary>
        public static IntroMain GET
        {
            get { return instance; }
        }
        private static readonly IntroMain instance = new IntroMain();
        #endregion

        public bool Initialize()
        {
            g_GameStateManager.GET.SetInGameState();
            // The fade starts well above 255, so the letters stay fully opaque for a while before
            // fading.
            StartGameFade = 900.0f;
            
            //start of drawing
            Vector2 center = new Vector2(-640, -220);
            // A shared vertical position for the row of word letters. Added to the center's -220
            // it puts that row at y 20.
            float ButtonLinediwBuuton = 240;
            
            // A random vertical shift of -330 to -230 moves the "2", "dot" and "0" letters
            // together, so they start at a different height on each run.
            Vector2 line = new Vector2(3,-250 + g_Math.GET.GetRandomFloat(-80,20));
            //p
            P = new PhysicsLetter("p", center + new Vector2(160, ButtonLinediwBuuton));
            R = new PhysicsLetter("r", center + new Vector2(230, ButtonLinediwBuuton));
            O = new PhysicsLetter("o", center + new Vector2(304, ButtonLinediwBuuton));
            J = new PhysicsLetter("j", center + new Vector2(362, ButtonLinediwBuuton));
            E = new PhysicsLetter("e", center + new Vector2(422, ButtonLinediwBuuton));
            C = new PhysicsLetter("c", center + new Vector2(503, ButtonLinediwBuuton));
            T = new PhysicsLetter("t", center + new Vector2(572, ButtonLinediwBuuton));
            AA = new PhysicsLetter("d", center + new Vector2(674, ButtonLinediwBuuton));
            LL = new PhysicsLetter("e", center + new Vector2(750, ButtonLinediwBuuton));
            PP = new PhysicsLetter("l", center + new Vector2(810, ButtonLinediwBuuton));
            HH = new PhysicsLetter("t", center + new Vector2(880, ButtonLinediwBuuton));
            AAA = new PhysicsLetter("a", center + new Vector2(960, ButtonLinediwBuuton));
            
            TWO = new PhysicsLetter("2", line + center + new Vector2(507, 274));
            POINT = new PhysicsLetter("dot", line + center + new Vector2(637, 314));
            OW = new PhysicsLetter("0", line + center + new Vector2(768, 274));
            UnderLine = new PhysicsLetter("line", center + new Vector2(640,400));
            //end of drawing
            return true;
        }

        public void Update(GameTime in_GameTime)
        {
            
            g_Controller.Get.Update();

            if (g_Controller.Get.currentGamePadState.Buttons.A == ButtonState.Pressed || g_Controller.Get.currentGamePadState.Buttons.Start == ButtonState.Pressed)
            {
                // Setting the fade to 1 puts it below the threshold, so the branch below starts
                // loading in this same frame.
                StartGameFade = 1.0f;
            }
            
            if(StartGameFade > 5.0f)
            {
                // A tick is 100 ns, so the fade drops by 100 per second. From 900 it takes about
                // 6.5 s to reach 255, then about 2.5 s more to reach 5.
                StartGameFade  -= 0.00001f * in_GameTime.ElapsedGameTime.Ticks;
            }
            else
            {
                // The bodies, geometries and gravity are cleared before loading, so the intro
                // letters do not remain in the physics world used by the game.
                g_GameStateManager.GET.SetLoadingState();
                g_Physics.GET.PhysicsSimulator.BodyList.Clear();
                g_Physics.GET.PhysicsSimulator.GeomList.Clear();
                g_Physics.GET.PhysicsSimulator.Gravity = Vector2.Zero;
                g_Physics.GET.PhysicsSimulator.Clear();

                // A failed loading setup throws instead of continuing with a half-built state.
                if (!LoadingMain.GET.Initialize())
                {
                    throw new NotImplementedException("Loading Main Init fail");
                }

                // Leaves the fade below the 5.0 threshold.
                StartGameFade = 4.0f;
            }

            // Physics is stepped every frame, which makes the letters move and fall.
            g_Physics.GET.ForceUpdate(in_GameTime);
        }

        public void Render(GameTime in_GameTime)
        {
            // Immediate mode draws each sprite in call order.
            g_Camera.GET.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            g_Camera.GET.Graphics.GraphicsDevice.Clear(Color.Black);            
            // The fade is truncated to an int and capped at 255 so it fits the byte alpha channel.
            int alpha = (int)StartGameFade;
            if (alpha > 255)
            {
                alpha = 255;
            }

            Color fadeColor = new Color( (byte)255,(byte)255,(byte)255,(byte)alpha );
            // Subtracting (-640,-360) moves the physics origin to screen point (640,360). Each
            // letter's Centroid is then added to its body position.
            Vector2 offset = new Vector2(-640, -360);

            g_Camera.GET.HudRenderSpriteScaledRotatedColored(P.MyTexture, P.MyBody.Position - offset + P.Centroid, fadeColor, P.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(R.MyTexture, R.MyBody.Position - offset + R.Centroid, fadeColor, R.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(J.MyTexture, J.MyBody.Position - offset + J.Centroid, fadeColor, J.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(O.MyTexture, O.MyBody.Position - offset + O.Centroid, fadeColor, O.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(E.MyTexture, E.MyBody.Position - offset + E.Centroid, fadeColor, E.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(C.MyTexture, C.MyBody.Position - offset + C.Centroid, fadeColor, C.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(T.MyTexture, T.MyBody.Position - offset + T.Centroid, fadeColor, T.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(AA.MyTexture, AA.MyBody.Position - offset + AA.Centroid, fadeColor, AA.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(LL.MyTexture, LL.MyBody.Position - offset + LL.Centroid, fadeColor, LL.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(PP.MyTexture, PP.MyBody.Position - offset + PP.Centroid, fadeColor, PP.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(HH.MyTexture, HH.MyBody.Position - offset + HH.Centroid, fadeColor, HH.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(AAA.MyTexture, AAA.MyBody.Position - offset + AAA.Centroid, fadeColor, AAA.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(TWO.MyTexture, TWO.MyBody.Position - offset + TWO.Centroid, fadeColor, TWO.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(POINT.MyTexture, POINT.MyBody.Position - offset + POINT.Centroid, fadeColor, POINT.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(OW.MyTexture, OW.MyBody.Position - offset + OW.Centroid, fadeColor, OW.MyBody.Rotation, 1.0f);
            g_Camera.GET.HudRenderSpriteScaledRotatedColored(UnderLine.MyTexture, UnderLine.MyBody.Position - offset + UnderLine.Centroid, fadeColor, UnderLine.MyBody.Rotation, 1.0f);


            // These two text lines are drawn in fixed white and gray, so the fade does not apply
            // to them.
            g_Camera.GET.HudRenderWindowTextCentered( "www.studio.example", Vector2.Zero, Vector2.One, new Vector2(640,620), Color.White, 12);
            g_Camera.GET.HudRenderWindowTextCentered("Version 1.1", Vector2.Zero, Vector2.One, new Vector2(640, 650), Color.Gray, 8 );


            g_Camera.GET.SpriteBatch.End();
        }
    }
}
