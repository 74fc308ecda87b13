/*
 * Names the individual particle kinds the emitter spawns. DEAD sits between FIRE and PLASMARED,
 * which makes PLASMARED 6, and MAX_TYPES equals 8.
 */
#region Using Directives

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

using Library.Helper;
using Project_Universe_XNA.Spritebooks;
using Zombies.Awards;
#endregion

namespace Project_Universe_XNA.Weapons
{
    public enum e_ParticleType
    {
        SMOKE = 0,
        SMOKESLOW,
        SPARK,
        SPARKSLOW,
        FIRE,
        DEAD,
        PLASMARED,
        PLASMABLUE,
        MAX_TYPES,
    }
}
