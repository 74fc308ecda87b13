/*
 * A reusable particle that moves in a straight line and expires after a lifespan. The constructor
 * kills it so it starts inactive, and Spawn revives it with a position, angle, scale, host offset
 * and type-specific data. Update moves it by its velocity and counts its life down in seconds.
 * Once the life has run out it kills the particle, which sets JustDied. GetFade turns the
 * remaining share of life into a byte from 0 to 255.
 */
using Library;
using Library.Helper;
using Library.Props;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Project_Universe_XNA.Weapons
{
    class Particle : LeanBaseProp
    {
        private str_ParticleData Data;
        /// <summary>
        /// This is set by every Kill, including the one in the constructor, and nothing in this
        /// class clears it.
        /// </summary>
        public bool JustDied;

        public e_ParticleType GetMyType { get { return Data.type; } }

        public Particle()
        {
            Kill();
        }

        public override void Update(GameTime in_GameTime)
        {
            // Speed along the angle, plus HostOffset as an extra drift, is scaled by the elapsed
            // seconds. At speed 100 over 16 ms with no offset, the particle moves 1.6 units.
            Position = Position + (g_Math.GET.GetOffset(AngleRadians, Data.speed) + HostOffset) * in_GameTime.ElapsedGameTime.Milliseconds / 1000;

            if (Data.lifeSpan > 0)
            {
                // Fire loses between 0.8 and 1.5 times the elapsed time, redrawn each frame, so
                // fire particles expire at uneven times.
                if (Data.type != e_ParticleType.FIRE)
                {
                    Data.lifeSpan -= in_GameTime.ElapsedGameTime.Milliseconds * 0.001f;
                }else
                {
                    Data.lifeSpan -= g_Math.GET.GetRandomFloat(0.8f, 1.5f)*(in_GameTime.ElapsedGameTime.Milliseconds * 0.001f);
                }
            }
            else
            {
                // Kill runs on the frame after lifeSpan reaches zero or below, not on the frame
                // where it crosses zero.
                Kill();
            }
        }

        public void Spawn(e_ParticleType in_ParticleType, Vector2 in_Position, Vector2 in_HostOffset, float in_AngleRadians, float in_Scale)
        {
            Position = in_Position;
            AngleRadians = in_AngleRadians;
            Scale = in_Scale;
            HostOffset = in_HostOffset;

            GetActive = true;

            // DEAD and unlisted types leave Data as it was, yet the particle is still marked
            // active above.
            switch (in_ParticleType)
            {
                case e_ParticleType.SMOKE:
                    Data.SetSmoke();
                    break;
                case e_ParticleType.SMOKESLOW:
                    Data.SetSmokeSlow();
                    break;
                case e_ParticleType.SPARK:
                    Data.SetSparks();
                    break;
                case e_ParticleType.SPARKSLOW:
                    Data.SetSparksSlow();
                    break;
                case e_ParticleType.FIRE:
                    Data.SetFire();
                    break;
                case e_ParticleType.DEAD:

                    break;
                default:
                    break;
            }
        }

        public override void Kill()
        {
            base.Kill();
            Data.Kill();
            JustDied = true;
        }

        public byte GetFade()
        {
            // The remaining-life result is multiplied by 255, so a ratio from 0 to 1 maps to a
            // byte. Results outside 0 to 255 become 0 rather than the nearest bound, so 1.1 gives
            // 280, which then becomes 0.
            float Percentage = Data.lifeSpan;
            g_Math.GET.PercentMultiplier(Data.maxLifeSpan, ref Percentage);

            int GetResult = (int)(Percentage * byte.MaxValue);
            if (GetResult < 0 || GetResult > 255)
            {
                GetResult = 0;
            }

            return (byte)GetResult;
        }
    }
}
