/*
 * Keeps one fixed pool of particle emitters as a singleton. StartUp fills every slot once,
 * SpawnParticleEmitter hands an effect to the first inactive slot, and Update advances the active
 * ones each frame. Emitters are reused rather than created, so the number running at once never
 * exceeds MaxNumParticleEmitters.
 */
using Library;   
using Library.Constants;
using Microsoft.Xna.Framework; 
using Microsoft.Xna.Framework.Graphics;   

namespace Project_Universe_XNA.Weapons
{
    class g_ParticleEmitterManager
    {
        private static readonly g_ParticleEmitterManager Instance = new g_ParticleEmitterManager();

        protected ParticleEmitter[] ParticleEmitters;
        public static g_ParticleEmitterManager GET
        {
            get
            {
                return Instance;
            }
        }

        private g_ParticleEmitterManager()
        {
            // Slots stay null until StartUp runs, so StartUp must come before Update, any spawn or
            // the count.
            ParticleEmitters = new ParticleEmitter[GameConstants.MaxNumParticleEmitters];
        }

        public void StartUp()
        {
            for (int i = 0; i < GameConstants.MaxNumParticleEmitters; i++)
            {

                ParticleEmitters[i] = new ParticleEmitter();
            }
        }

        public void Update(GameTime GameTime)
        {
            for (int i = 0; i < GameConstants.MaxNumParticleEmitters; i++)
            {

                // Active emitters whose effect type is EMITTERDEAD are skipped.
                if (ParticleEmitters[i].IsActive == true)
                {
                    if (ParticleEmitters[i].EffectType != e_ParticleEffectType.EMITTERDEAD)
                    {
                        ParticleEmitters[i].Update(GameTime);
                    }
                }
            }
        }

        public bool SpawnParticleEmitter(e_ParticleEffectType in_ParticleEmitterWanted, Vector2 in_SpawnPosition, Vector2 in_Offset, float in_LifeMulti, float in_SpawnRate, float in_SpawnRadius, float in_Falloff)
        {
            for (int i = 0; i < GameConstants.MaxNumParticleEmitters; i++)
            {
                // First-fit search that returns false without spawning when every slot is active.
                if (ParticleEmitters[i].IsActive == false)
                {
                    ParticleEmitters[i].Spawn(in_ParticleEmitterWanted, in_SpawnPosition, in_Offset, in_LifeMulti, in_SpawnRate, in_SpawnRadius, in_Falloff);
                    return true;
                }
            }

            return false;
        }

        public int TotalGameParticleEmitters()
        {
            int ParticleCounterTemp = 0;
            // Counts every active slot, including any marked EMITTERDEAD.
            for (int i = 0; i < ParticleEmitters.Length; i++)
            {
                if (ParticleEmitters[i].IsActive)
                {
                    ParticleCounterTemp++;
                }
            }
            return (ParticleCounterTemp);
        }
    }
}
