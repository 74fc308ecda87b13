/*
 * Names the sprite groups, from bullets to debug drawing. MAX_TYPES equals 8 and can size a
 * per-group table.
 */
#region Using Directives

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Library.Helper;

#endregion

namespace Project_Universe_XNA.Spritebooks
{
    enum e_SpriteTypes
    {
        BULLET = 0,
        SHIP,
        PLANET,
        ASTEROID,
        PARTICLE,
        MENU,
        EFFECTS,
        DEBUG,
        MAX_TYPES,
    }
}
