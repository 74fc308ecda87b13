/*
 * Records a shield impact's strength and angle; Update lowers strength by one per second of game
 * time, so a 16 ms frame subtracts 0.016.
 */
using Microsoft.Xna.Framework;

namespace Project_Universe_XNA.SpaceCraft
{
    public class ShieldHit
    {

        public float Strength;
        public float Angle;

        public ShieldHit(float Str, float Ang)
        {
            Strength = Str;
            Angle = Ang;
        }

        public void Update( GameTime in_GameTime)
        {
            Strength = Strength - ((float)in_GameTime.ElapsedGameTime.TotalMilliseconds/1000);
            
        }

    }
}
