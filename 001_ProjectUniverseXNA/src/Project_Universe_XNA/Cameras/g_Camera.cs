/*
 * A single shared camera and drawing helper: one static instance, reached through GET, holds the
 * camera position and zoom, the sprite and primitive batches, and the fonts the rest of the game
 * draws with. Each frame SetPosition moves the position toward a destination through TweenTowards,
 * applies any active shake, and rebuilds the matrix that BeginDraw and BeginDrawAdditive hand to
 * SpriteBatch, so it must run before those calls for the new view to take effect. Cam sprite
 * methods pass positions straight to SpriteBatch and so depend on that matrix, while
 * CamRenderText, CamDrawLine and the minimap code convert world positions by subtracting the
 * player ship position and adding ScreenOffset. Hud methods draw at the positions they are given.
 * Most text helpers clamp a font index into the Font array and draw a black drop shadow first, and
 * the minimap helpers shrink world positions by a factor folded from MiniMapScale before clipping
 * them to a fixed rectangle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.UI;
using Library.Constants;
using Library.Helper;


namespace Project_Universe_XNA.Cameras
{
    /// <summary>
    /// The private constructor and the static readonly instance mean every caller shares one set of
    /// camera, batch and font state.
    /// </summary>
    class g_Camera
    {
        /// <summary>
        /// Created during type initialization, so the GameConstants screen sizes must be readable
        /// by then; the constructor copies them into the readonly screen fields.
        /// </summary>
        private static readonly g_Camera instance = new g_Camera();
        public static g_Camera GET { get { return instance; } }
        #region MainStuff
        public GraphicsDeviceManager Graphics;
        /// <summary>
        /// Camera position in world units; SetPosition moves it toward a destination and may add
        /// shake, and CreateTransform multiplies it by scale cubed for the matrix translation.
        /// </summary>
        public Vector2 position = new Vector2();
        /// <summary>
        /// Zoom factor; CreateTransform cubes it, so 2 magnifies eightfold, and every SetPosition
        /// call overwrites it.
        /// </summary>
        public float scale = 1;
        public bool scaleUP;
        public bool isScaleing;
        /// <summary>
        /// Seconds of shake left; SetPosition cuts values above 20 down to 20, and the remaining
        /// value also sets how strong the shake is.
        /// </summary>
        public float ShakeTimer;
        public bool ShakeUP;
        public bool isShakeing;
        public float speed;
        /// <summary>
        /// Reciprocal of scale, recomputed each time CreateTransform runs.
        /// </summary>
        public float ScaleInverse;
        private static Vector2 MaxTexSize = new Vector2(512, 512);
        #endregion

        #region HeavyStuff
        /// <summary>
        /// View matrix built by CreateTransform and passed to SpriteBatch.Begin by both BeginDraw
        /// methods; it keeps its old value until CreateTransform runs again.
        /// </summary>
        public Matrix transform;
        public Boolean ShouldGameDie;
        public Boolean WOPP;
        public bool RenderStarMap;
        public bool HASGAMESTARTED;
        public bool HASGAMESTARTED2;
        public PrimitiveBatch PrimitiveBatch;
        public SpriteBatch SpriteBatch;
        /// <summary>
        /// Fonts indexed by size; the array has 20 slots, but the size-clamping helpers only reach
        /// indices 0 to 16, and the entries must be filled before any text is drawn.
        /// </summary>
        public SpriteFont[] Font;
        public SpriteFont TextMediumArial;
        public SpriteFont TextLargePU;
        public SpriteFont TextMedPU;
        public Texture2D WhiteBox;
        #endregion

        #region G_Camera
        /// <summary>
        /// Leaves Graphics, both batches, the fonts and WhiteBox null; they must be assigned before
        /// any draw call or CreateTransform.
        /// </summary>
        private g_Camera()
        {
            Font = new SpriteFont[20];
            ShouldGameDie = false;
            WOPP = false;
            ScreenWidth = GameConstants.ScreenWidth;
            ScreenHeight = GameConstants.ScreenHeight;
            ScreenWidthDiv2 = ScreenWidth / 2;
            ScreenHeightDiv2 = ScreenHeight / 2;
            MiniMapScale = 10;
            ScreenSizeDiv2 = new Vector2(ScreenWidthDiv2, ScreenHeightDiv2);
            // Fixed 256 by 144 box placed right of and above the screen centre; with a 1280 by 720
            // screen it would start at (918, 116). MiniMapDrawElement only draws elements whose
            // computed point falls inside it.
            MiniMapBounds = new Rectangle((int)ScreenWidthDiv2 + 278, (int)ScreenHeightDiv2 - 244, 256, 144);
            RenderStarMap = false;
            scale = 1;
            scaleUP = true;
            isScaleing = false;
            HASGAMESTARTED = false;
            HASGAMESTARTED2 = false;
        }
        #endregion
        #region BeginDraw
        /// <summary>
        /// Starts drawing textures
        /// </summary>
        public void BeginDraw()
        {
            // Immediate mode sends each Draw as it is made, so draw order is call order; the null
            // arguments select SpriteBatch defaults, and a matching End is needed before the batch
            // can begin again.
            SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, transform);
        }
        public void BeginDrawAdditive()
        {
            // Same as BeginDraw, but colours are added onto the target instead of alpha blended,
            // so overlapping sprites brighten.
            SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, null, null, null, null, transform);
        }
        #endregion
        #region SetPosition
        /// <summary>
        /// sets position of the camera
        /// </summary>
        /// <param name="Dest">position</param>
        public void SetPosition(Vector2 Dest, float Scale, float Speed, GameTime in_GameTime)
        {
            // Scale and Speed are stored as given. Each axis then passes its remaining distance
            // divided by Speed to TweenTowards, so Speed must be nonzero: float division by zero
            // gives infinity, or NaN when the camera already sits at Dest.
            scale = Scale;
            speed = Speed;
            float xPos = position.X;
            float yPos = position.Y;
            g_Math.GET.TweenTowards(ref xPos, Dest.X, MathHelper.Distance(xPos, Dest.X) / Speed);
            g_Math.GET.TweenTowards(ref yPos, Dest.Y, MathHelper.Distance(yPos, Dest.Y) / Speed);
            position.X = xPos;
            position.Y = yPos;

            // The shake offset is added to position itself, so the next call moves on from the
            // shaken position.
            if (isShakeing)
            {
                // The clamp caps both the remaining time and the strength: Shake(30) acts like
                // Shake(20), giving GetRandomVector an argument of 5 * 20 = 100 on this frame.
                if (ShakeTimer > 20.0f)
                {
                    ShakeTimer = 20.0f;
                }
                if (ShakeTimer > 0)
                {
                    position += g_Math.GET.GetRandomVector(5 * ShakeTimer);
                    // Counts down in seconds from the Milliseconds component of the frame time: a
                    // 16 ms frame takes 20 down to 19.984.
                    ShakeTimer -= 1.0f * in_GameTime.ElapsedGameTime.Milliseconds / 1000;
                }
                else
                {
                    // Once the timer reaches zero or below, it is reset to exactly 0 and shaking
                    // stops until Shake is called again.
                    ShakeTimer = 0;
                    isShakeing = false;
                }
            }
            // The matrix is rebuilt on every call, so BeginDraw picks up the new position and
            // scale.
            CreateTransform();
        }
        #endregion
        #region Update The Matrix
        public void CreateTransform()
        {
            // The translation is the viewport centre plus position divided by ScaleInverse cubed,
            // which equals position times scale cubed. With scale 2, sprites draw eight times
            // larger and position (10, 0) shifts the view by (80, 0). The zero Z scale flattens
            // depth and the zero rotation leaves orientation unchanged. Graphics must be set
            // because the viewport size is read here.
            ScaleInverse = 1/scale;
            transform = Matrix.CreateScale(new Vector3((float)Math.Pow(scale, 3), (float)Math.Pow(scale, 3), 0)) * Matrix.CreateRotationZ(0.0f) * Matrix.CreateTranslation(new Vector3(Graphics.GraphicsDevice.Viewport.Width / 2 + position.X / (float)Math.Pow(ScaleInverse, 3), Graphics.GraphicsDevice.Viewport.Height / 2 + position.Y / (float)Math.Pow(ScaleInverse,3), 0));
        }
        #endregion
        #region Move Camera(not for varing scale)
        public void MovePosition(Vector2 Offset, float Scale)
        {

        }
        #endregion
        #region Startup
        public void Startup(Game Game)
        {
        }
        #endregion
        #region Scaleing up(BOUNCE)
        /// <summary>
        /// Only starts a scale-up when none is running, so repeated calls during a bounce do not
        /// restart it.
        /// </summary>
        public void Bounce(float amount)
        {
            if (isScaleing == false)
            {
                scaleUP = true;
                isScaleing = true;
            }
        }
        #endregion
        #region CameraShake
        /// <summary>
        /// shakes the camera
        /// </summary>
        /// <param name="amount">duration of the shake</param>
        public void Shake(float amount)
        {
            // Replaces any shake already running. SetPosition clamps the timer to 20 and counts it
            // down, so a shake only advances while SetPosition is called each frame.
            ShakeUP = true;
            isShakeing = true;
            ShakeTimer = amount;
        }
        #endregion
        #region Render Sprite
        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        public void CamRenderSprite(Texture2D texture, Vector2 position)
        {
            // An origin at half the texture size centres the sprite on position. The halves use
            // integer division, so a 33-pixel-wide texture gets origin 16. Position is passed
            // unchanged, so placement depends on the matrix the batch was begun with.
            SpriteBatch.Draw(texture, position, null, Color.White, 0.0f, new Vector2(texture.Width/2, texture.Height/2), 1, SpriteEffects.None, 0);
        }

        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        public void CamRenderSpriteRotated(Texture2D texture, Vector2 position,float rotation)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, rotation, new Vector2(texture.Width / 2, texture.Height / 2), 1, SpriteEffects.None, 0);
        }

        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        public void CamRenderSpriteScaled(Texture2D texture, Vector2 position, float scale)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, 0.0f, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }

        public void CamRenderSpriteScaled(Texture2D texture, Vector2 position, float scale, float rot, float alpha)
        {
            // The colour channels are passed as floats, so RGB is full white and alpha is read on
            // a 0 to 1 scale.
            SpriteBatch.Draw(texture, position, null, new Color(1,1,1,alpha), rot, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        /// <param name="scale">scale</param>
        public void CamRenderSpriteScaledRotated(Texture2D texture, Vector2 position, float rotation, float scale)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }
        #region Render Sprite Colored
        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        /// <param name="color">color of the texture</param>
        /// <param name="rotation">rotation of the texture</param>
        /// <param name="scale">scale of the texture</param>
        public void CamRenderSpriteScaledRotatedColored(Texture2D texture, Vector2 position, Color color, float rotation, float scale)
        {
            SpriteBatch.Draw(texture, position, null, color, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }
        #endregion
        public void CamRenderSpriteEverything(Texture2D texture, Vector2 position, Color color, float rotation, float scale, SpriteEffects effects, float layerDepth)
        {
            // layerDepth only changes order in the depth-sorting modes; under the Immediate mode
            // that BeginDraw uses, draw order stays call order.
            SpriteBatch.Draw(texture, position, null, color, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, effects, layerDepth);
        }

        public void CamRenderText(string text, Vector2 position, Color color, float scale)
        {
            // Unlike the Cam sprite methods, this converts a world position to the screen itself
            // by adding ScreenOffset and subtracting the player ship position, so a point 100
            // units right of the ship lands 100 pixels right of ScreenOffset. Player.GET.MyShip
            // must exist. The text is drawn from its top-left corner.
            SpriteBatch.DrawString(TextMediumArial,text,position +ScreenOffset-Player.GET.MyShip.Data.Position,color,0.0f,Vector2.Zero,scale,SpriteEffects.None,0);
        }
        #endregion
        #region DrawPrimitive

        /// <summary>
        /// draws a line on the screen
        /// </summary>
        /// <param name="start">starting point</param>
        /// <param name="end">ending point</param>
        /// <param name="color">color of the line</param>
        public void CamDrawLine(Vector2 start, Vector2 end, Color color)
        {
            // Each call adds one pair of vertices to PrimitiveBatch, shifted from world to screen
            // the same way as in CamRenderText.
            PrimitiveBatch.AddVertex(start + ScreenOffset - Player.GET.MyShip.Data.Position, color);
            PrimitiveBatch.AddVertex(end + ScreenOffset - Player.GET.MyShip.Data.Position, color);
        }
        public void CamDrawBox(ref Rectangle in_RectToDraw)
        {
            // The rectangle's X and Y are used as its centre, not its top-left corner. X 100, Y
            // 50, width 40 and height 20 give corners (80, 40), (120, 40), (120, 60) and (80, 60),
            // joined top, right, bottom, left. Odd sizes lose a pixel to integer halving.
            Int32 X = in_RectToDraw.X;
            Int32 Y = in_RectToDraw.Y;
            Int32 width = in_RectToDraw.Width / 2;
            Int32 height = in_RectToDraw.Height / 2;

            Color BoxColor = Color.White;

            Vector2 StartPos = new Vector2(X - width, Y - height);
            Vector2 EndPos = new Vector2(X + width, Y - height);
            Vector2 EndPos2 = new Vector2(X - width, Y + height);
            Vector2 EndPos3 = new Vector2(X + width, Y + height);

            CamDrawLine(StartPos, EndPos, BoxColor);
            CamDrawLine(EndPos, EndPos3, BoxColor);
            CamDrawLine(EndPos3, EndPos2, BoxColor);
            CamDrawLine(EndPos2, StartPos, BoxColor);
        }
        public void CamDrawCircle(Vector2 in_Pos,float in_Size)
        {
            Vector2 EndPos = Vector2.Zero;
            Vector2 StartPos = Vector2.Zero;
            Color CircleColor = Color.White;

            // The first point lies straight along +Y from the centre, since sine of 0 is 0 and
            // cosine of 0 is 1; X uses sine and Y uses cosine throughout.
            StartPos.X = in_Pos.X + (float)Math.Sin(0) * in_Size;
            StartPos.Y = in_Pos.Y + (float)Math.Cos(0) * in_Size;

            Vector2 FirstPos = StartPos;

            float rad; //temp float to hold our radians
            // Degrees run 1, 11, ..., 351, giving 36 chords, and the line after the loop closes
            // the gap back to the first point, so each circle adds 37 white lines.
            for (int degrees = 1; degrees <= 360; degrees += 10)
            {
                rad = MathHelper.ToRadians(degrees);

                EndPos.X = in_Pos.X + (float)Math.Sin(rad) * in_Size;
                EndPos.Y = in_Pos.Y + (float)Math.Cos(rad) * in_Size;


                CamDrawLine(StartPos, EndPos, CircleColor);

                StartPos = EndPos;
            }
            CamDrawLine(StartPos, FirstPos, CircleColor);
        }
        #region DrawMiniMap
        public void MiniMapDrawElement(Vector2 in_Start ,Color in_Color ,Texture2D in_Texture,float in_Scale)
        {
            // Tracing the steps below, the point tested against the bounds is in_Start / (M - 1) +
            // (406, -172) + ScreenOffset - shipPosition / M, where M is the factor folded from
            // MiniMapScale / 8. With the default MiniMapScale of 10, M is 18.75 and the divisor is
            // 17.75.
            Vector2 Start = in_Start;
            MiniMapHelperVec(ref in_Start, ref Start);
            in_Start += Player.GET.MyShip.Data.Position;
            // Folding rule: a value below 10 becomes 20 minus the value, a value above 10 becomes
            // its distance from 13 plus 7, and exactly 10 is kept. For example, 1.25 gives 18.75,
            // 15 gives 9 and 13 gives 7.
            float MapMath = MiniMapScale/8;
            if (MapMath > 10)
            {
                MapMath -= 13;
                MapMath = Math.Abs(MapMath);
                MapMath += 7;
            }
            else if (MapMath < 10)
            {
                MapMath -= 10;
                MapMath = Math.Abs(MapMath);
                MapMath += 10;
            }

            // Together with the earlier addition and the later subtraction of the ship position,
            // this leaves a net shift of minus the ship position divided by the factor.
            in_Start -= Player.GET.MyShip.Data.Position / MapMath;
            Start -= Player.GET.MyShip.Data.Position / MapMath;

            Point pInfo = Point.Zero;

            pInfo.X = (int)(in_Start.X + ScreenOffset.X - Player.GET.MyShip.Data.Position.X);
            pInfo.Y = (int)(in_Start.Y + ScreenOffset.Y - Player.GET.MyShip.Data.Position.Y);

            Point pos = new Point(0, 0);
            pos.X = pInfo.X;
            pos.Y = pInfo.Y;

            // The test is made before g_Hud's minimap position is added, so whether an element
            // shows does not depend on where the HUD places the map.
            if (IsPointWithinRec(pos, MiniMapBounds) == true)
            {
                in_Start += g_Hud.GET.PositionMiniMap;
                // The draw position equals the tested point plus PositionMiniMap.
                CamRenderSpriteScaledRotatedColored(in_Texture, (in_Start + ScreenOffset) - Player.GET.MyShip.Data.Position, in_Color, 0.0f, 1 * in_Scale);
            }
        }
        #endregion
        #endregion
        #region DrawHud
        /// <summary>
        /// Draws HUD for windows
        /// </summary>
        public void HudRenderWindowSprite(Texture2D in_Texture, Vector2 in_HostWindowPosition, Vector2 in_WindowSize, Vector2 in_RelativePosition ,Color in_SelectColor)
        {
            //Wit the Host window position, where is the center?
            //Correct for when the sprite starts from the Upper Left by adding half the size of the window to the Upper left corner to find the Center.
            //Subtract half of the Window size since our window sprite is not the same size as our UI elements....
            in_RelativePosition += (in_HostWindowPosition - in_WindowSize/2);
            // Relative coordinates are measured from the window's top-left, taking the host
            // position as the window centre. With host (400, 300), size (200, 100) and relative
            // (10, 10), the sprite centre lands at (310, 260).
            SpriteBatch.Draw(in_Texture, in_RelativePosition, null, in_SelectColor, 0.0f, new Vector2(in_Texture.Width / 2, in_Texture.Height / 2), 1,SpriteEffects.None,0);
        }
        public void HudRenderWindowSpriteSized(Texture2D in_Texture, Vector2 in_HostWindowPosition, Vector2 in_WindowSize, Vector2 in_RelativePosition, Color in_SelectColor,float size)
        {
            //Wit the Host window position, where is the center?
            //Correct for when the sprite starts from the Upper Left by adding half the size of the window to the Upper left corner to find the Center.
            //Subtract half of the Window size since our window sprite is not the same size as our UI elements....
            in_RelativePosition += (in_HostWindowPosition - in_WindowSize / 2);
            // Same placement as HudRenderWindowSprite, with size as a uniform scale about the
            // texture centre.
            SpriteBatch.Draw(in_Texture, in_RelativePosition, null, in_SelectColor, 0.0f, new Vector2(in_Texture.Width / 2, in_Texture.Height / 2), size, SpriteEffects.None, 0);
        }
        public void HudRenderWindowText(string in_Text, Vector2 in_HostWindowPosition,Vector2 in_WindowSize ,Vector2 in_RelativePosition,Color in_Color,int in_FontSize)
        {
            // Text is drawn from its top-left, so after the same window placement a fixed (7, 3)
            // pixel inset keeps it off the edge. Host (400, 300), size (200, 100) and relative (0,
            // 0) start the text at (307, 253).
            in_RelativePosition += (in_HostWindowPosition - in_WindowSize / 2);
            in_RelativePosition += new Vector2(7.0f, 3.0f);
            HudRenderText(in_Text, in_RelativePosition, in_FontSize, in_Color);
        }
        public void HudRenderWindowTextCentered(string in_Text, Vector2 in_HostWindowPosition, Vector2 in_WindowSize, Vector2 in_RelativePosition, Color in_Color, int in_FontSize)
        {
            in_RelativePosition += (in_HostWindowPosition - in_WindowSize / 2);
            // Subtracting half the measured size centres the text on the window-relative point.
            // MeasureStringFont clamps FontSize the same way HudRenderText does, so the measured
            // font is the one drawn.
            in_RelativePosition -= MeasureStringFont(in_FontSize,in_Text) / 2.0f;
            HudRenderText(in_Text, in_RelativePosition, in_FontSize, in_Color);
        }
        #endregion
        #region HUD
        public void HudRenderSprite(Texture2D texture, Vector2 position)
        {
            // The Hud sprite helpers pass position straight through with a centred origin; they
            // place sprites in screen pixels only when the batch has no camera transform.
            SpriteBatch.Draw(texture, position, null, Color.White, 0.0f, new Vector2(texture.Width / 2f, texture.Height / 2f), 1, SpriteEffects.None, 0);
        }

        public void HudRenderSprite(Texture2D texture, Vector2 position,Color in_Color)
        {
            SpriteBatch.Draw(texture, position, null, in_Color , 0.0f, new Vector2(texture.Width / 2f, texture.Height / 2f), 1, SpriteEffects.None, 0);
        }

        public void HudRenderSprite(Texture2D texture, Vector2 position, SpriteEffects in_SpriteEffect)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, 0.0f, new Vector2(texture.Width / 2f, texture.Height / 2f), 1, in_SpriteEffect, 0);
        }

        public void HudRenderSpriteRotated(Texture2D texture, Vector2 position, float rotation)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, rotation, new Vector2(texture.Width / 2f, texture.Height / 2f), 1, SpriteEffects.None, 0);
        }

        public void HudRenderSpriteScaled(Texture2D texture, Vector2 position, float scale)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, 0.0f, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }
        public void HudRenderSpriteScaledColored(Texture2D texture, Vector2 position, Vector2 scale, Color in_col)
        {
            SpriteBatch.Draw(texture, position, null, in_col, 0.0f, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }

        public void RenderSpriteScaledRotatedColored(Texture2D texture, Vector2 Position, Color color, float rotation, float scale, float Layer)
        {
            // Has no screen conversion; Layer is passed to SpriteBatch as the depth.
            SpriteBatch.Draw(texture, Position, null, color, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, Layer);
        }
        /// <summary>
        /// renders sprites and textures to the screen Scaled
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        /// <param name="scale">scale</param>
        public void HudRenderSpriteScaledRotated(Texture2D texture, Vector2 position,float rotation, float scale)
        {
            SpriteBatch.Draw(texture, position, null, Color.White, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// renders sprites and textures to the screen
        /// </summary>
        /// <param name="texture">texture to be rendered</param>
        /// <param name="position">position of the texture</param>
        /// <param name="color">color of the texture</param>
        /// <param name="rotation">rotation of the texture</param>
        /// <param name="scale">scale of the texture</param>
        public void HudRenderSpriteScaledRotatedColored(Texture2D texture, Vector2 position, Color color, float rotation, float scale)
        {
            SpriteBatch.Draw(texture, position, null, color, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }
        public void HudRenderSpriteEverything(Texture2D texture, Vector2 position, Color color, float rotation, float scale, SpriteEffects effects, float layerDepth)
        {
            SpriteBatch.Draw(texture, position, null, color, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, effects, layerDepth);
        }
        #region Render Text
        /// <summary>
        /// renders typed text onto onscreen
        /// </summary>
        /// <param name="text">text to be displayed</param>
        /// <param name="Position">position of the text</param>
        /// <param name="color">color of the text</param>
        /// <param name="scale">scale of the text size</param>
        public void HudRenderTextCentered(string text, Vector2 Position, Color color, int scale)
        {
            // Sizes below 8 are raised by 2, so 0 becomes 2 and 7 becomes 9. The centring offset
            // is measured with Font[0], scaled by a tenth of the size and halved: a string
            // measuring 100 by 20 at size 5, raised to 7, is shifted by (35, 7).
            if (scale < 8)
            {
                scale += 2;
            }
            Vector2 CenterOffset = Font[0].MeasureString(text);
            CenterOffset *= scale * .1f;
            CenterOffset *= .5f;
            HudRenderText(text, Position - CenterOffset, scale, color);
        }
        /// <summary>
        /// renders typed text onto onscreen
        /// </summary>
        /// <param name="text">text to be displayed</param>
        /// <param name="position">position of the text</param>
        /// <param name="color">color of the text</param>
        /// <param name="scale">scale of the text size</param>
        public void HudRenderText(string text, Vector2 position, Color color,float scale)
        {
            // Maps a float scale onto three font indices: 1.4 and above gives 9, from 0.9 up gives
            // 5, and below 0.9 gives 1. Exactly 0.9 is caught by the second test and gets 5.
            if (scale >= 1.4f)
            {
                HudRenderText(text, position, 9 ,color);
                return;
            }
            if (scale >= .9f)
            {
                HudRenderText(text, position, 5, color);
                return;
            }
            if (scale <= .9f)
            {
                HudRenderText(text, position, 1, color);
            }
        }
        public void HudRenderText(string text, Vector2 position, int FontSize,Color in_Color)
        {
            // Sizes are clamped to 0 to 16 so indexing stays inside the 20-slot Font array;
            // MeasureStringFont and GetFont use the same clamp.
            if (FontSize > 16) //Too big!
            {
                FontSize = 16;
            }
            if (FontSize < 0) //Too small!
            {
                FontSize = 0;
            }
            // The shadow takes the text's alpha, so faded text fades its shadow too.
            Color shadow = Color.Black;

            shadow.A = in_Color.A;

            #region RenderText
            // Larger fonts get a larger shadow offset: 13 to 16 use 4 pixels, 9 to 12 use 3, and 0
            // to 8 use 2. The shadow is drawn first so the text covers it when draw order is call
            // order.
            if (FontSize > 12)
            {
                SpriteBatch.DrawString(Font[FontSize], text, position + new Vector2(4, 4), shadow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
            
                SpriteBatch.DrawString(Font[FontSize], text, position, in_Color, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
                return;
            }
            if (FontSize > 8)
            {
                SpriteBatch.DrawString(Font[FontSize], text, position + new Vector2(3, 3), shadow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);

                SpriteBatch.DrawString(Font[FontSize], text, position, in_Color, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
                return;
            }
            if (FontSize > 4)
            {
                SpriteBatch.DrawString(Font[FontSize], text, position + new Vector2(2, 2), shadow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);

                SpriteBatch.DrawString(Font[FontSize], text, position, in_Color, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
                return;
            }
            SpriteBatch.DrawString(Font[FontSize], text, position + new Vector2(2, 2), shadow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);

            SpriteBatch.DrawString(Font[FontSize], text, position, in_Color, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);
            #endregion
        }
        public void HudRenderTextCodeBox(string text, Vector2 position, float FontSize, Color in_Color)
        {
            Color shadow = Color.Black;
            shadow.A = in_Color.A;
            // FontSize here is a scale for Font[10], not an index, and the shadow offset grows
            // with it: 1.5 gives a 3-pixel offset.
            SpriteBatch.DrawString(Font[10], text, position + new Vector2(2.0f * FontSize, 2.0f * FontSize), shadow, 0.0f, Vector2.Zero, FontSize, SpriteEffects.None, 1.0f);

            SpriteBatch.DrawString(Font[10], text, position, in_Color, 0.0f, Vector2.Zero, FontSize, SpriteEffects.None, 1.0f);
        }
        /// <summary>
        /// Returns the size at the font's native scale, after the same 0 to 16 clamp used for
        /// drawing.
        /// </summary>
        public Vector2 MeasureStringFont(int FontSize,string Text)
        {
            if (FontSize > 16) //Too big!
            {
                FontSize = 16;
            }
            if (FontSize < 0) //Too small!
            {
                FontSize = 0;
            }
                return Font[FontSize].MeasureString(Text);
        }
        public SpriteFont GetFont(int FontSize)
        {
            if (FontSize > 16) //Too big!
            {
                FontSize = 16;
            }
            if (FontSize < 0) //Too small!
            {
                FontSize = 0;
            }
            return Font[FontSize];
        }
        public void HudRenderText(string text, Vector2 position, int FontSize)
        {
            HudRenderText(text, position, FontSize, Color.White);
        }
        public void HRTextShadowed(string text,Vector2 position,Color color,float scale)
        {
            // The shadow is always opaque black and offset by a fixed 2 pixels, whatever the scale
            // or text alpha.
            SpriteBatch.DrawString(TextMediumArial, text, position + new Vector2(2, 2), Color.Black, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
            SpriteBatch.DrawString(TextMediumArial, text, position, color, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
        public void HRTextShadowedCentered(string text, Vector2 position, Color color, float scale)
        {
            // Centerize becomes minus half the measured size, which moves the text's top-left so
            // the string at scale 1 is centred on position.
            Vector2 Centerize = TextMediumArial.MeasureString(text);
            Centerize /= 2;
            Centerize =- Centerize;
            SpriteBatch.DrawString(TextMediumArial, text, position + new Vector2(2, 2) + Centerize, Color.Black, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
            SpriteBatch.DrawString(TextMediumArial, text, position + Centerize, color, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
        public void HRTextShadowedCenteredFont(string text, Vector2 position, Color color, float scale, SpriteFont Font)
        {
            // Both the shadow offset and the centring offset are multiplied by scale, and the
            // shadow keeps the text's alpha. At scale 2, a string measuring 50 by 10 is shifted by
            // (-50, -10), with its shadow 4 pixels down and right.
            float Offs = 2 * scale;
            Vector2 Centerize = Font.MeasureString(text);
            Centerize /= 2;
            Centerize = -Centerize;
            Centerize *= scale;
            Color Shadow = new Color(0, 0, 0, (int)color.A);
            SpriteBatch.DrawString(Font, text, position + new Vector2(Offs, Offs) + Centerize, Shadow, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
            SpriteBatch.DrawString(Font, text, position + Centerize, color, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
        public void HudRenderTextRotated(string text, Vector2 position, Color color, float scale, float rotation)
        {
            // The rotation origin is estimated from the character count at 12 units per character
            // times scale, halved, so ten characters at scale 1 pivot around (60, 0.5) rather than
            // a measured centre.
            SpriteBatch.DrawString(TextMediumArial, text, position, color, rotation, new Vector2(text.Length * (scale * 12) / 2, scale / 2), scale, SpriteEffects.None, 0);
        }
        #endregion
        /// <summary>
        /// draws a line of the given colour on the screen
        /// </summary>
        /// <param name="start">starting point</param>
        /// <param name="end">ending point</param>
        public void HudDrawLine(Vector2 start, Vector2 end, Color color)
        {
            // Unlike CamDrawLine, the endpoints are used as given, with no ship or ScreenOffset
            // shift.
            PrimitiveBatch.AddVertex(start, color);
            PrimitiveBatch.AddVertex(end, color);
        }
        #endregion
        #region MiniMapHelper
        void MiniMapHelperPoint(ref Vector2 Position, ref float Size)
        {
            // Folds MiniMapScale itself, not one eighth of it as in MiniMapHelperVec, using the
            // same rule. The default of 10 keeps the factor at 10, so position (900, 450) becomes
            // (100, 50) + (406, -172) = (506, -122) and a size of 18 becomes 2.
            Vector2 PosOffset = new Vector2(406, -172);

            float MapMath = MiniMapScale;
            if (MapMath > 10)
            {
                MapMath -= 13;
                MapMath = Math.Abs(MapMath);
                MapMath += 7;
            }
            else if (MapMath < 10)
            {
                MapMath -= 10;
                MapMath = Math.Abs(MapMath);
                MapMath += 10;
            }
            

            // The folded factor is never below 7, so the divisor here and in MiniMapHelperVec is
            // at least 6.
            Position = (Position / (MapMath - 1));

            Position = Position + PosOffset;

            Size = (Size / (MapMath - 1));
        }
        void MiniMapHelperVec(ref Vector2 Start, ref Vector2 End)
        {
            Vector2 PosOffset = new Vector2(406, -172);

            // MiniMapScale / 8 is float division; the default 10 gives 1.25, which folds to 18.75,
            // so both points are divided by 17.75 before the (406, -172) offset.
            float MapMath = MiniMapScale/8;
            if (MapMath > 10)
            {
                MapMath -= 13;
                MapMath = Math.Abs(MapMath);
                MapMath += 7;
            }
            else if (MapMath < 10)
            {
                MapMath -= 10;
                MapMath = Math.Abs(MapMath);
                MapMath += 10;
            }


            Start = (Start / (MapMath - 1));
            End = (End / (MapMath - 1));

            Start = Start + PosOffset;
            End = End + PosOffset;
        }
        bool IsPointWithinRec(Point PointPos, Rectangle Bounds)
        {

            // Contains counts points on the left and top edges as inside and points on the right
            // and bottom edges as outside.
            if (Bounds.Contains(PointPos))
            {
                return true;
            }
            return false;
        }
        bool IsSpriteWithinScreen(Texture2D texture, Vector2 position)
        {
            // Positions are taken relative to the screen centre. After shifting to screen
            // coordinates, a sprite counts as visible within a margin of one whole texture size on
            // every side: on a 1280-wide screen, a 64-wide texture passes for X between -64 and
            // 1344, both exclusive.
            position.X +=  ScreenWidthDiv2;
            position.Y += +ScreenHeightDiv2;

            if (position.X > -texture.Width && position.X < ScreenWidth + texture.Width
                && position.Y > -texture.Height && position.Y < ScreenHeight + texture.Height)
            {
                return true;
            }
            return false;
        }

        bool IsLineWithinScreen(Vector2 Length,Vector2 position)
        {
            // Same test as IsSpriteWithinScreen, with Length as the margin on each axis; a
            // negative Length narrows the area instead.
            position.X += ScreenWidthDiv2;
            position.Y += ScreenHeightDiv2;

            if (position.X > 0 - Length.X && position.X < ScreenWidth + Length.X
                && position.Y > 0 - Length.Y && position.Y < ScreenHeight + Length.Y)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Vars
        /// <summary>
        /// The screen point from which CamRenderText, CamDrawLine and MiniMapDrawElement measure
        /// positions relative to the player ship; the constructor does not set it, so it starts at
        /// zero.
        /// </summary>
        public Vector2 ScreenOffset;
        private readonly Rectangle MiniMapBounds;
        private readonly float ScreenWidth;
        public readonly float ScreenHeight;
        private readonly float ScreenWidthDiv2;
        private readonly float ScreenHeightDiv2;
        public Vector2 ScreenSizeDiv2;
        /// <summary>
        /// Starts at 10; MiniMapDrawElement folds one eighth of it into its shrink factor, while
        /// MiniMapHelperPoint folds the whole value.
        /// </summary>
        public float MiniMapScale;
        #endregion

    }
}
