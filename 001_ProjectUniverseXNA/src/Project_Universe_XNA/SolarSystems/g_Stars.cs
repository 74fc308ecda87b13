/*
 * Holds one shared 256 by 256 grid of star positions and draws the part of it around the player's
 * ship. StartUpStars must run first: it fills every cell with a point on a 200-unit lattice
 * centred on the grid middle, moved by a random vector and shifted by the camera's screen offset.
 * RenderStars turns the ship's position into a grid cell and draws a scaled white box for each
 * in-range cell within a margin of the visible area.
 */
using Library.Helper;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Players;

namespace Project_Universe_XNA.SolarSystems
{
internal class g_Stars
{
    private static readonly g_Stars Instance = new g_Stars();

    private const int GrixSizeX = 256;
    private const int GrixSizeY = 256;
    private const int DistStars = 200;
    private const int StarRandom = 256;

    /// <summary>
    /// Indexed [x, y]; cell (128, 128) is the lattice point at the origin before the random jitter
    /// and the screen offset.
    /// </summary>
    public Microsoft.Xna.Framework.Vector2[,] AllStars = new Microsoft.Xna.Framework.Vector2[256,256];
        
    public static g_Stars GET
    {
        get
        {
            return Instance;
        }
    }

    public void StartUpStars()
    {
        Microsoft.Xna.Framework.Vector2 random = Microsoft.Xna.Framework.Vector2.Zero;
        for (Microsoft.Xna.Framework.Vector2 gridPos = Microsoft.Xna.Framework.Vector2.Zero; gridPos.X < 256f; gridPos.X += 1f)
        {
            while (gridPos.Y < 256f)
            {
                Microsoft.Xna.Framework.Vector2 tempGridPos = gridPos;
                tempGridPos.X -= 128f;
                tempGridPos.Y -= 128f;
                random = g_Math.GET.GetRandomVector(256f);
                // Cell (130, 125) becomes (2, -3) * 200 = (400, -600), plus the random jitter and
                // the screen offset.
                this.AllStars[(int)gridPos.X,(int)gridPos.Y] = tempGridPos * 200f + random + g_Camera.GET.ScreenOffset;
                gridPos.Y += 1f;
            }
            gridPos.Y = 0f;
        }
    }

    public void RenderStars()
    {
        Microsoft.Xna.Framework.Vector2 playerPos = Player.GET.MyShip.Body.Position;
        Microsoft.Xna.Framework.Vector2 screenSize = g_Camera.GET.ScreenOffset * 2f;
        const int DISTANCESTARS = 200;
        // screenSize is twice the screen offset, and dividing by 200 expresses that span in grid
        // cells.
        screenSize /= DISTANCESTARS;
        Microsoft.Xna.Framework.Vector2 gridPos = playerPos / DISTANCESTARS;
        Microsoft.Xna.Framework.Point gridPosPoint = new Microsoft.Xna.Framework.Point(0, 0);
        gridPosPoint.X = (int)gridPos.X;
        gridPosPoint.Y = (int)gridPos.Y;
        int xPos = 0;
        int yPos = 0;
        const float SIZESTAR = 1.49f;
        // Star scale grows as the minimap scale shrinks: a minimap scale of 10 gives 0.9 + 0.3 =
        // 1.2.
        float counter = 0.9f / (g_Camera.GET.MiniMapScale / 10f);
        counter += 0.3f;

        // Covers the ship's cell plus the visible span on each side, with 6 extra columns and 4
        // extra rows of margin.
        for (int i = gridPosPoint.X - (int)screenSize.X - 6; i < gridPosPoint.X + (int)screenSize.X + 6; i++)
        {
            for (int j = gridPosPoint.Y - (int)screenSize.Y - 4; j < gridPosPoint.Y + (int)screenSize.Y + 4; j++)
            {
                xPos = i + 128;
                yPos = j + 128;

                // Adding 128 turns a signed cell into an array index; cells outside the grid are
                // skipped, so the ship can travel past the field without an index error.
                if (xPos >= 0 && xPos < 256 && yPos >= 0 && yPos < 256)
                {
                    g_Camera.GET.CamRenderSpriteScaled(g_Camera.GET.WhiteBox, new Microsoft.Xna.Framework.Vector2(this.AllStars[xPos, yPos].X - SIZESTAR, this.AllStars[xPos, yPos].Y), counter);
                }
            }
        }
    }
}
}
