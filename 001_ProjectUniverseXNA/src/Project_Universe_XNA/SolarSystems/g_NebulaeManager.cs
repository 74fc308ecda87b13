/*
 * Builds a fixed 16x16 grid of background nebula sprites once, then draws the cells near the
 * player's ship. StartUp loads textures Neb0 to Neb12 and gives each cell a position 1200 units
 * from its neighbours, centred on the grid origin, plus random jitter and the camera's
 * ScreenOffset. Each cell also gets a random texture, tint, rotation and scale. RenderNebulae
 * turns the ship position into a cell index and draws the cells in a window around it; cells off
 * the grid are skipped. StartUp must run before RenderNebulae, because AllStars cells stay null
 * until then.
 */
using Project_Universe_XNA.Cameras;
using Library.Helper;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Players;


namespace Project_Universe_XNA.SolarSystems
{
    /// <summary>
    /// Per-cell sprite data: world position, texture index, tint, rotation in radians and scale.
    /// </summary>
    public class Nebulae
    {
        /// <summary>
        /// Master Constructor
        /// </summary>
        public Nebulae(Microsoft.Xna.Framework.Vector2 in_Position, int in_Type, Microsoft.Xna.Framework.Color in_Color, float in_Rotation, float in_Scale)
        {
            Position = in_Position;
            Type = in_Type;
            Color = in_Color;
            Rotation = in_Rotation;
            Scale = in_Scale;
        }
        #region Fields

        public Microsoft.Xna.Framework.Vector2 Position;

        /// <summary>
        /// Index into the manager's Neb texture array, 0 to NeblaCount-1.
        /// </summary>
        public int Type;

        public Microsoft.Xna.Framework.Color Color;

        public float Rotation;

        public float Scale;

        #endregion

    }    internal class g_NebulaeManager
    {
        #region Fields

        /// <summary>
        /// The grid is 16 by 16 cells, with DistStars world units between cell centres and
        /// StarRandom passed as the random jitter range.
        /// </summary>
        private const int GrixSizeX = 16;

        private const int GrixSizeY = 16;

        private const int DistStars = 1200;

        private const int StarRandom = 256;

        /// <summary>
        /// Indexed [x,y]; index 8 on each axis corresponds to grid offset 0.
        /// </summary>
        public Nebulae[,] AllStars;

        public const int NeblaCount = 13;

        public Microsoft.Xna.Framework.Graphics.Texture2D[] Neb = new Microsoft.Xna.Framework.Graphics.Texture2D[NeblaCount];

        #endregion

        #region Singleton

        /// <summary>
        /// A single instance is created eagerly, and it allocates the empty grid.
        /// </summary>
        private static readonly g_NebulaeManager instance = new g_NebulaeManager();

        public static g_NebulaeManager GET
        {
            get { return instance; }
        }

        /// <summary>
        /// Master Constructor
        /// </summary>
        private g_NebulaeManager()
        {
            AllStars = new Nebulae[GrixSizeX,GrixSizeY];
        }

        #endregion

        /// <summary>
        /// Start up code
        /// </summary>
        public void StartUp()
        {
            Microsoft.Xna.Framework.Vector2 tRandomOffset = Microsoft.Xna.Framework.Vector2.Zero;

            Microsoft.Xna.Framework.Vector2 tGrid = Microsoft.Xna.Framework.Vector2.Zero;

            
            //Load in the nebulae textures
           for (int loop = 0; loop < NeblaCount; ++loop)
                Neb[loop] = g_ContentLoader.GET.SpriteContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Nebulae\\Neb" + loop);


           while (tGrid.X < GrixSizeX)
           {
               while (tGrid.Y < GrixSizeY)
               {
                   //offset by half
                   Microsoft.Xna.Framework.Vector2 tHGrid = tGrid;

                   // Shift the cell to run from -8 to 7; e.g. cell (0,0) becomes (-8,-8), which is
                   // -9600 on each axis before jitter and ScreenOffset.
                   tHGrid.X -= GrixSizeX / 2;

                   tHGrid.Y -= GrixSizeY / 2;

                   tRandomOffset = g_Math.GET.GetRandomVector(StarRandom);
                   // Next(0, NeblaCount) excludes the upper bound, so the texture index is 0 to
                   // 12. The colour channels range 0.2 to 0.9, alpha 0.2 to 0.6, and rotation 0 to
                   // about 2π.
                   AllStars[(int)tGrid.X, (int)tGrid.Y] = new Nebulae (tHGrid*DistStars + tRandomOffset + g_Camera.GET.ScreenOffset, g_Math.GET.GameRandom.Next (0,NeblaCount),
                       new Microsoft.Xna.Framework.Color (
                         g_Math.GET.GetRandomFloat(0.2f,0.9f),
                         g_Math.GET.GetRandomFloat (0.2f,0.9f),
                         g_Math.GET.GetRandomFloat (0.2f,0.9f) , g_Math.GET.GetRandomFloat(0.2f,0.6f))
                        , g_Math.GET.GetRandomFloat(0,6.28318548f)
                        , g_Math.GET.GetRandomFloat (0.5f,1.5f)
                       );

                   tGrid.Y += 1;
               }
               // Reset Y so the next column starts at row 0.
               tGrid.Y = 0;

               tGrid.X += 1;
           }
        }

        public void RenderNebulae()
        {
            Microsoft.Xna.Framework.Vector2 tTemp = Project_Universe_XNA.Players.Player.GET.MyShip.Body.Position;
            // Visible span in cells: twice ScreenOffset divided by 1200; e.g. an offset of
            // (640,360) gives (1.07,0.6), which becomes 1 and 0 when cast.
            Microsoft.Xna.Framework.Vector2 tSizeCurrentView = Project_Universe_XNA.Cameras.g_Camera.GET.ScreenOffset*2;
            tSizeCurrentView = tSizeCurrentView / DistStars;


            Microsoft.Xna.Framework.Vector2 tOld = tTemp / DistStars;
            Microsoft.Xna.Framework.Point tStart = new Microsoft.Xna.Framework.Point(0, 0);
            // The int cast truncates toward zero, so any ship coordinate from -1199 to 1199 maps
            // to cell 0.
            tStart.X = (int)tOld.X;
            tStart.Y = (int)tOld.Y;

            int tIndexX =0;
            int tIndexY =0;

            float tOffset = 10.49f;

            // Draw the span plus a margin of 6 cells on x and 4 on y; e.g. start (0,0) with span
            // (1,0) covers x from -7 to 6 and y from -4 to 3.
            for (int x = tStart.X- (int)tSizeCurrentView.X-6; x < tStart.X + (int)tSizeCurrentView.X+6; ++x)
            {
                for (int y = tStart.Y - (int)tSizeCurrentView.Y-4; y < tStart.Y+ (int)tSizeCurrentView.Y+4; ++y)
                {
   
                    // Add 8 to turn the centred cell back into an array index; cells beyond the
                    // bounds check are skipped, so nothing is drawn once the ship is far outside
                    // the grid.
                    tIndexX = x + GrixSizeX / 2;
                    tIndexY = y + GrixSizeY / 2;

                    if (tIndexX>=0 && tIndexX <GrixSizeX && tIndexY>= 0 && tIndexY<GrixSizeY)
                    {

                        Project_Universe_XNA.Cameras.g_Camera.GET.CamRenderSpriteScaledRotatedColored(Neb[AllStars[tIndexX, tIndexY].Type],
                            new Microsoft.Xna.Framework.Vector2(AllStars[tIndexX, tIndexY].Position.X-tOffset, AllStars[tIndexX, tIndexY].Position.Y),
                          AllStars[tIndexX, tIndexY].Color,
                          AllStars[tIndexX, tIndexY].Rotation, AllStars[tIndexX, tIndexY].Scale);
                    }
                }
            }
        }
    }
}
