/*
 * Runs one particle emitter. Spawn loads one of five presets. Each Update moves the emitter by its
 * host offset, uses up its life in seconds of game time and releases particles through
 * g_ParticleManager, and Kill clears the emitter once its life is gone. GetSpawnCount compares
 * remaining life against starting life to set how many particles a frame gets. WasJustSpawned
 * limits flames and sparks to the opening part of a fire emitter's life. Spawn must come before
 * Update, because a killed emitter has zero life and its next Update kills it again.
 */
using System;
using Library.Helper;
using Zombies;
using Zombies.Awards;

using Microsoft.Xna.Framework;

namespace Project_Universe_XNA.Weapons
{
    public enum e_ParticleEffectType
    {
        EXPLOSIONSMALL = 0,
        EXPLOSIONMEDIUM,
        EXPLOSIONLARGE,
        SPARKSMALL,
        SPARKMEDIUM,
        SPARKLARGE,
        FIRESMALL,
        FIREMEDIUM,
        FIRELARGE,
        PLASMAFLARE,
        PLASMAFLARELARGE,
        /// <summary>
        /// Kill sets this to mark an emitter with no effect, and neither switch handles it.
        /// </summary>
        EMITTERDEAD,
        /// <summary>
        /// Equals 12, the count of the entries above, because numbering starts at zero.
        /// </summary>
        MAX_TYPES,
    }

    class ParticleEmitter
    {
        // Members
        public e_ParticleEffectType EffectType;

        /// <summary>
        /// Both fields hold life in seconds and start equal. Update counts the current value down,
        /// and the pair feeds GetSpawnCount and WasJustSpawned.
        /// </summary>
        private float MaxEmitterLife;
        private float CurrentEmitterLife;

        private float Size;
        private float SpawnRate;
        private float SpawnRadius;
        private float Falloff;

        private Vector2 Position;
        /// <summary>
        /// Host movement per second. It moves the emitter, is passed to every particle, and its
        /// direction sets particle headings.
        /// </summary>
        private Vector2 Offset;

        public bool IsActive;

        private float ParticleRandomness;

        // Constructor
        public ParticleEmitter()
        {
            Kill();
        }

        // Methods
        public void Update(GameTime in_GameTime)
        {
            // An Offset of (100, 0) over a 16 ms frame shifts the emitter 1.6 units along X.
            Position += Offset * ((float)in_GameTime.ElapsedGameTime.Milliseconds / 1000);
            
            // The frame that takes life to zero or below still spawns; the next Update kills the
            // emitter.
            if (CurrentEmitterLife > 0)
            {
                CurrentEmitterLife -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;

                // Creation
                for (int i = 0; i < GetSpawnCount(); i++)
                {
                    // Nothing inside the loop changes the inputs of GetSpawnCount, so the count
                    // stays fixed for the frame.
                    Vector2 SpawnPos = Position;
                    SpawnPos += g_Math.GET.GetRandomVector(SpawnRadius);

                    switch (EffectType)
                    {
                        case e_ParticleEffectType.EXPLOSIONSMALL:
                            // The heading is 90 degrees plus a random amount within
                            // ±ParticleRandomness degrees, converted to radians, plus the Atan2
                            // direction of Offset. With Offset (1, 0) and a randomness of 10, it
                            // falls between 80 and 100 degrees, about 1.40 to 1.75 radians. Every
                            // case uses this formula.
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.SMOKE, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            break;

                        case e_ParticleEffectType.SPARKSMALL:
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.SPARKSLOW, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            break;

                        case e_ParticleEffectType.FIRESMALL:
                            // Flames come only while WasJustSpawned(50) holds, and sparks also
                            // need WasJustSpawned(20). Slow smoke comes on every pass.
                            if (WasJustSpawned(50.0f))
                            {
                                g_ParticleManager.GET.SpawnParticle(e_ParticleType.FIRE, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);

                                if (WasJustSpawned(20.0f))
                                    g_ParticleManager.GET.SpawnParticle(e_ParticleType.SPARK, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            }

                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.SMOKESLOW, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            break;

                        case e_ParticleEffectType.PLASMAFLARE:
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.PLASMARED, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            break;

                        case e_ParticleEffectType.PLASMAFLARELARGE:
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.PLASMABLUE, SpawnPos, Offset, MathHelper.ToRadians(90 + g_Math.GET.GetRandomFloat(-ParticleRandomness, ParticleRandomness)) + (float)Math.Atan2(Offset.Y, Offset.X), Size);
                            break;
                    }
                }
            }
            else
            {
                Kill();
            }
        }

        public void Spawn(e_ParticleEffectType in_ParticleEffectType, Vector2 in_Position, Vector2 in_HostOffset, float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            // Any type sets position, offset and IsActive. A type with no case below keeps the old
            // settings, so an emitter that was killed still has zero life and dies on its next
            // Update.
            Position = in_Position;
            Offset = in_HostOffset;

            IsActive = true;

            switch (in_ParticleEffectType)
            {
                case e_ParticleEffectType.EXPLOSIONSMALL:
                    ExplosionSmall(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                // Medium and large explosions reuse the small preset, which sets EffectType to
                // EXPLOSIONSMALL.
                case e_ParticleEffectType.EXPLOSIONMEDIUM:
                    ExplosionSmall(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                case e_ParticleEffectType.EXPLOSIONLARGE:
                    ExplosionSmall(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                case e_ParticleEffectType.SPARKSMALL:
                    SparkSmall(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                case e_ParticleEffectType.FIRESMALL:
                    FireSmall(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                case e_ParticleEffectType.PLASMAFLARE:
                    PlasmaFlare(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;

                case e_ParticleEffectType.PLASMAFLARELARGE:
                    PlasmaFlareLarge(in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    break;
            }
        }

        public void Kill()
        {
            EffectType = e_ParticleEffectType.EMITTERDEAD;

            MaxEmitterLife = 0;
            CurrentEmitterLife = 0;

            Size = 0;
            SpawnRate = 0;
            SpawnRadius = 0;

            Position = Vector2.Zero;
            Offset = Vector2.Zero;

            IsActive = false;
        }

        public int GetSpawnCount()
        {
            // Remaining life goes through PercentMultiplier against MaxEmitterLife and is then
            // scaled by SpawnRate. The int cast truncates, so any product below 1 spawns nothing
            // that frame.
            float Percent = CurrentEmitterLife;
            g_Math.GET.PercentMultiplier(MaxEmitterLife, ref Percent);

            return (int)(Percent * SpawnRate);
        }

        public bool WasJustSpawned(float in_Percent)
        {
            // The threshold goes through PercentMultiplierCapped against 100 and then gains 1. The
            // method returns true while remaining life times that factor exceeds MaxEmitterLife.
            // Because life only falls, a positive factor makes this true only during an opening
            // stretch of the emitter's life.
            g_Math.GET.PercentMultiplierCapped(100.0f, ref in_Percent);
            in_Percent++;

            if (CurrentEmitterLife * in_Percent > MaxEmitterLife)
                return true;
            else
                return false;
        }

        public void PlasmaFlare(float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            EffectType = e_ParticleEffectType.PLASMAFLARE;

            // With in_LifeMulti 1, the plasma and explosion presets last 10 seconds of game time,
            // and the spark and fire presets last 1 second.
            MaxEmitterLife = CurrentEmitterLife = 10 * in_LifeMulti;
            Size = 0.9f;
            SpawnRate = 1.7f * in_SpawnRate;
            SpawnRadius = 2 * in_SpawnRadius;
            Falloff = 5 * in_Falloff;
            ParticleRandomness = 5.0f;
        }

        public void PlasmaFlareLarge(float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            EffectType = e_ParticleEffectType.PLASMAFLARELARGE;

            MaxEmitterLife = CurrentEmitterLife = 10 * in_LifeMulti;
            Size = 1.6f;
            SpawnRate = 1.1f * in_SpawnRate;
            SpawnRadius = 5 * in_SpawnRadius;
            Falloff = 4 * in_Falloff;
            ParticleRandomness = 15.0f;
        }

        public void ExplosionSmall(float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            EffectType = e_ParticleEffectType.EXPLOSIONSMALL;

            MaxEmitterLife = CurrentEmitterLife = 10 * in_LifeMulti;
            Size = 0.6f;
            SpawnRate = 1.1f * in_SpawnRate;
            SpawnRadius = 3 * in_SpawnRadius;
            Falloff = 5 * in_Falloff;
            ParticleRandomness = 10.0f;
        }

        public void SparkSmall(float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            EffectType = e_ParticleEffectType.SPARKSMALL;

            MaxEmitterLife = CurrentEmitterLife = 1 * in_LifeMulti;
            Size = 1.0f;
            SpawnRate = 1.1f * in_SpawnRate;
            SpawnRadius = 1 * in_SpawnRadius;
            Falloff = 5 * in_Falloff;
            // A spread of 180 degrees either way scatters spark and fire headings over a full
            // circle.
            ParticleRandomness = 180.0f;
        }

        public void FireSmall(float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            EffectType = e_ParticleEffectType.FIRESMALL;

            MaxEmitterLife = CurrentEmitterLife = 1 * in_LifeMulti;
            Size = 0.7f;
            SpawnRate = 2.0f * in_SpawnRate;
            SpawnRadius = 25 * in_SpawnRadius;
            Falloff = 5 * in_Falloff;
            ParticleRandomness = 180.0f;
        }
    }
}
