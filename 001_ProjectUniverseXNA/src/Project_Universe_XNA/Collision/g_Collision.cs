/*
 * Provides pixel-accurate overlap tests for sprites and a helper that bounds a transformed
 * rectangle, all as static methods, beside one shared instance reached through GET. The rectangle
 * overload of IntersectPixels suits unrotated sprites whose colour data matches their world
 * rectangle. The matrix overload handles rotation and scale. CalculateBoundingRectangle turns a
 * transformed sprite into a world-space box for a cheap pre-check. Both IntersectPixels overloads
 * stop at the first position where both images have non-zero alpha, so they cost the most when
 * sprites nearly touch but do not overlap.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Universe_XNA.Collision
{
    /// <summary>
    /// Global Collision Handler
    /// </summary>
    internal class g_Collision
    {
        /// <summary>
        /// Created once when the class is first used; the private constructor makes every caller
        /// share this one object through GET.
        /// </summary>
        private static readonly g_Collision Instance = new g_Collision();
        public int TotalCols;

        public static g_Collision GET
        {
            get { return Instance; }
        }

        private g_Collision()
        {
            TotalCols = 0;
        }

        public bool HasCircleCollided(Vector2 in_LBox, Vector2 in_RBox, Vector2 in_LPos, Vector2 in_RPos)
        {
            return false;
        }

        public bool HasCircleCollidedRoundObjects(Vector2 in_LBox, Vector2 in_RBox, Vector2 in_LPos, Vector2 in_RPos)
        {
            return false;
        }

        public bool HasBoxCollided(Vector2 in_LBox, Vector2 in_RBox, Vector2 in_LPos, Vector2 in_RPos)
        {
            return false;
        }

        public bool HasPixelsCollided(Vector2 in_LBox, Vector2 in_RBox, 
            Vector2 in_LPos, Vector2 in_RPos, 
            Texture2D in_LSprite, 
            Texture2D in_RSprite)
        {
            return false;
        }

        public bool HasCollided(Vector2 in_LBox, 
            Vector2 in_RBox, 
            Vector2 in_LPos, 
            Vector2 in_RPos, 
            Texture2D in_LSprite, 
            Texture2D in_RSprite)
        {
            return false;
        }

        public bool HasCollidedFast(Vector2 in_LBox, 
            Vector2 in_RBox, 
            Vector2 in_LPos, 
            Vector2 in_RPos)
        {
            return false;
        }

        public bool HasCollidedSuperFast(Vector2 in_LBox, 
            Vector2 in_RBox, 
            Vector2 in_LPos, 
            Vector2 in_RPos)
        {
            return false;
        }

        public bool HasCollidedFastPlanets(Vector2 in_LBox, 
            Vector2 in_RBox, 
            Vector2 in_LPos, 
            Vector2 in_RPos)
        {
            return false;
        }

        /// <summary>
        /// Each colour array must be row-major with Width*Height entries for its rectangle,
        /// matching the index math below, and both rectangles are in the same world pixel space.
        /// </summary>
        public static bool IntersectPixels(Rectangle rectangleA, Color[] dataA,
            Rectangle rectangleB, Color[] dataB)
        {
            // Find the bounds of the rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            // Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Get the color of both pixels at this point
                    Color colorA =
                        dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB =
                        dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];

                    // If both pixels are not completely transparent,
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        // then an intersection has been found
                        return true;
                    }
                }
            }

            // No intersection found
            return false;
        }

        /// <summary>
        /// Each matrix maps its sprite's local pixel space to world space, and each colour array
        /// holds width*height pixels in row-major order. transformB must be invertible, so B cannot
        /// have a zero scale.
        /// </summary>
        public static bool IntersectPixels(
            Matrix transformA, int widthA, int heightA, Color[] dataA,
            Matrix transformB, int widthB, int heightB, Color[] dataB)
        {
            // Calculate a matrix which transforms from A's local space into
            // world space and then into B's local space
            var transformAToB = transformA * Matrix.Invert(transformB);

            // When a point moves in A's local space, it moves in B's local space with a
            // fixed direction and distance proportional to the movement in A.
            // This algorithm steps through A one pixel at a time along A's X and Y axes
            // Calculate the analogous steps in B:
            var stepX = Vector2.TransformNormal(Vector2.UnitX, transformAToB);
            var stepY = Vector2.TransformNormal(Vector2.UnitY, transformAToB);

            // Calculate the top left corner of A in B's local space
            // This variable will be reused to keep track of the start of each row
            var yPosInB = Vector2.Transform(Vector2.Zero, transformAToB);

            // For each row of pixels in A
            for (int yA = 0; yA < heightA; yA++)
            {
                // Start at the beginning of the row
                Vector2 posInB = yPosInB;

                // For each pixel in this row
                for (int xA = 0; xA < widthA; xA++)
                {
                    // Round to the nearest pixel
                    int xB = (int)Math.Round(posInB.X);
                    int yB = (int)Math.Round(posInB.Y);

                    // If the pixel lies within the bounds of B
                    if (0 <= xB && xB < widthB &&
                        0 <= yB && yB < heightB)
                    {
                        // Get the colors of the overlapping pixels
                        var colourA = dataA[xA + yA * widthA];
                        var colourB = dataB[xB + yB * widthB];

                        // If both pixels are not completely transparent,
                        if (colourA.A != 0 && colourB.A != 0)
                        {
                            // then an intersection has been found
                            return true;
                        }
                    }

                    // Move to the next pixel in the row
                    posInB += stepX;
                }

                // Move to the next row
                yPosInB += stepY;
            }

            // No intersection found
            return false;
        }

        /// <summary>
        /// Returns the smallest axis-aligned box that contains the rectangle after the transform;
        /// under rotation this box is larger than the sprite.
        /// </summary>
        public static Rectangle CalculateBoundingRectangle(Rectangle rectangle,
            Matrix transform)
        {
            // Get all four corners in local space
            var leftTop = new Vector2(rectangle.Left, rectangle.Top);
            var rightTop = new Vector2(rectangle.Right, rectangle.Top);
            var leftBottom = new Vector2(rectangle.Left, rectangle.Bottom);
            var rightBottom = new Vector2(rectangle.Right, rectangle.Bottom);

            // Transform all four corners into work space
            Vector2.Transform(ref leftTop, ref transform, out leftTop);
            Vector2.Transform(ref rightTop, ref transform, out rightTop);
            Vector2.Transform(ref leftBottom, ref transform, out leftBottom);
            Vector2.Transform(ref rightBottom, ref transform, out rightBottom);

            // Find the minimum and maximum extents of the rectangle in world space
            var min = Vector2.Min(Vector2.Min(leftTop, rightTop),
                                  Vector2.Min(leftBottom, rightBottom));
            var max = Vector2.Max(Vector2.Max(leftTop, rightTop),
                                  Vector2.Max(leftBottom, rightBottom));

            // Return that as a rectangle
            return new Rectangle((int)min.X, (int)min.Y,
                                 (int)(max.X - min.X), (int)(max.Y - min.Y));
        }
    }
}
