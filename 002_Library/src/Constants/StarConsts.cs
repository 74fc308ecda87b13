/*
 * Sets tuning values for a starfield of four depth layers over a 20 by 20 grid, covering movement
 * speed, random jitter, distance spacing and size variance, with colour variance off. As const
 * fields they are built into any code that reads them.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Library.Helper;

namespace Library.Constants
{
    public class StarConsts
    {
        public const float StarMovementSpeed = 0.6f;
        public const float StarRandomness = 16;
        public const float StarDistanceMultiplyer = 160;
        public const float StarSizeVarience = 0.9f;
        public const float StarColorVarience = 0;
        public const int StarLevelCount = 4;
        public const int StarGridSizeX = 20;
        public const int StarGridSizeY = 20;
    }
}
