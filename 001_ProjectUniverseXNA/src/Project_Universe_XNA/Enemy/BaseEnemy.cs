/*
 * Wraps one Ship with AI state so it can act as an enemy, and lets the same instance be reused:
 * the constructor builds the ship and clears the destination, ChangeMe re-spawns it as another
 * faction and ship type at a new position, and Kill marks it dead. Update runs once per frame. It
 * first applies the damage queued on the Ship, then builds a unit steering vector toward
 * AIData.Destination. That vector is zeroed when the ship is already drifting away or is close
 * enough for its turrets. Update kills the ship once shields and hull are both negative, then
 * passes the vector to Ship.Update.
 */
using Microsoft.Xna.Framework;
using System;
using Project_Universe_XNA.SpaceCraft;
using Library.Enemy;
using Library.Helper;
using Library.Galaxy_Stuff;
using Library.Ships;
using Project_Universe_XNA.Weapons;

namespace Project_Universe_XNA.Enemy
{
    class BaseEnemy
    {
        public Ship Ship;
        public str_AIData AIData;

        /// <summary>
        /// TimeToRun, TimeToDisable and WanderTime are drawn at random in ChangeMe from ranges that
        /// depend on the faction.
        /// </summary>
        public float TimeToRun;
        public float TimeToDisable;
        public float WanderTime;
        /// <summary>
        /// Set in ChangeMe to 1.8 times the ship's average turret range.
        /// </summary>
        public float AdverageWeaponsrange;
        public bool HasMissle;

        public BaseEnemy(Vector2 in_StartPosition, float in_StartAngle, string in_UniqueName, str_ShipData in_ShipData,  str_AIData in_AIData)
        {
            Ship = new Ship(in_StartPosition, in_StartAngle, in_ShipData, false);
            AIData = in_AIData;

            AIData.Destination = Vector2.Zero;

            Ship.AmIUnderAttack = false;
        }


        public void Update(GameTime in_GameTime)
        {
            //Take Damage
            TakeDamage();

            Vector2 destination = AIData.Destination;
            // The offset from the destination to the ship, with its X component negated before it
            // is used as the steering vector.
            Vector2 actual = GetShipPosition() - destination;
            actual.X = -actual.X;

            // Normalizing a zero vector divides by a length of zero, so a ship that is exactly on
            // its destination keeps the zero vector instead.
            if (actual != Vector2.Zero)
            {
                actual.Normalize();
            }

            float PlusOne = Ship.Data.CurrentOffset.Length() * in_GameTime.ElapsedGameTime.Milliseconds / 1000;
            PlusOne *= 1.0f;


            // Pos is the distance now. PosWithVel is the distance after one frame at the current
            // velocity: an offset of (100,0) over 16 ms moves the ship 1.6 units.
            float Pos = g_Math.GET.GetActualDistance(GetShipPosition(), AIData.Destination);
            float PosWithVel = g_Math.GET.GetActualDistance(GetShipPosition() + (Ship.Data.CurrentOffset * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f)), AIData.Destination);

           

            // A larger predicted distance means the ship is already moving away from the
            // destination, so no direction is given this frame.
            if (Pos < PosWithVel)
            {
                actual = Vector2.Zero;
            }

            // Dividing by 2.5 keeps the ship at 40% of its average turret range. With a range of
            // 500 it stops steering inside 200.
            if (Pos < Ship.Weapons.GetAdverageRange(e_WeaponLocation.Turret) / 2.5f)
            {
                actual = Vector2.Zero;
            }

            //Die Noob
            if (Ship.Data.Shields < 0)
            {
                if (Ship.Data.Hull < 0)
                {
                    Kill(true);
                }
               
            }

            

            Ship.Update(in_GameTime, actual);
        }

        public bool IsAlive
        {
            get { return AIData.Alive; }
        }

        public str_ShipData GetShipData
        {
            get { return Ship.Data; }
        }

        /// <summary>
        /// Pending shield damage always hits the shields. Hull loses half of that damage plus the
        /// pending hull damage, but only once the shields go negative. Shields 10, shield damage 30
        /// and hull damage 5 give shields -20 and hull -20. Both pending amounts are then reset, so
        /// each hit is applied once.
        /// </summary>
        public void TakeDamage()
        {
            //Shields First!
            Ship.Data.Shields -= Ship.ShieldDamageToBeApplyed;

            if (Ship.Data.Shields < 0)
            {
                Ship.Data.Hull -= Ship.ShieldDamageToBeApplyed / 2;
                Ship.Data.Hull -= Ship.HullDamageToBeApplyed;
            }  
           
            Ship.ShieldDamageToBeApplyed = 0;
            Ship.HullDamageToBeApplyed = 0;
        }

        public void Kill(bool sounds)
        {
            if (sounds)
            {
                // Scales the fire burst by the ship's Scale, so larger ships leave larger effects.
                float SizeScale = g_Math.GET.PercentMultiplier(0.5f, Ship.Data.Scale);

                g_ParticleEmitterManager.GET.SpawnParticleEmitter(
                    e_ParticleEffectType.FIRESMALL,
                    GetShipPosition(),
                    Vector2.Zero,
                    .3f * SizeScale,
                    1.5f * SizeScale,
                    1.1f * SizeScale,
                    0.8f * SizeScale);
            }

            Ship.Kill(sounds);
            AIData.Alive = false;
        }

        public Vector2 GetShipPosition()
        {
            return Ship.Data.Position;
        }

        public float GetShipRotation()
        {
            return Ship.Data.AngleRadians;
        }

        /// <summary>
        /// The position is copied to both physics bodies as well as to Ship.Data, so the physics
        /// world and the data agree at spawn. All attack links are cleared so nothing from the
        /// previous life carries over.
        /// </summary>
        public unsafe void ChangeMe(string in_UniqueName, e_ShipFaction in_FactionWanted, e_ShipType in_ShipTypeWanted, str_AIData in_AIData, Vector2 in_SpawnPosition)
        {
            AIData = in_AIData;
            Ship.ChangeMe(in_FactionWanted, in_ShipTypeWanted);

            Ship.Data.Position = in_SpawnPosition;
            Ship.Geom.Body.Position = Ship.Data.Position;
            Ship.Body.Position = Ship.Data.Position;
            AIData.Alive = true;

            Ship.AmIUnderAttack = false;
            Ship.AmIAttacking = false;
            Ship.IsMyAttackerDisabled = false;
            Ship.GetAttackingShip = null;
            Ship.AttackingTargetShip = null;

            TimeToRun = g_Math.GET.GetRandomFloat(0, .4f);
            TimeToDisable = g_Math.GET.GetRandomFloat(0.2f, 0.5f);
            WanderTime = g_Math.GET.GetRandomFloat(2500, 5000);
            // The values above are the defaults. ALIEN and REBELS replace all three, and any other
            // faction keeps the defaults.
            if (in_FactionWanted == e_ShipFaction.ALIEN)
            {
                TimeToRun = g_Math.GET.GetRandomFloat(0.0f, 0.01f);
                TimeToDisable = g_Math.GET.GetRandomFloat(0.1f, 0.3f);
                WanderTime = g_Math.GET.GetRandomFloat(1500, 2500);
            }
            if (in_FactionWanted == e_ShipFaction.REBELS)
            {
                TimeToRun = g_Math.GET.GetRandomFloat(0, 0.6f);
                TimeToDisable = g_Math.GET.GetRandomFloat(0.3f, 0.7f);
                WanderTime = g_Math.GET.GetRandomFloat(3000, 8000);
            }

            // Read after Ship.ChangeMe, so these values come from the ship as it is after the
            // change.
            AdverageWeaponsrange = Ship.Weapons.GetAdverageRange(e_WeaponLocation.Turret) * 1.8f;
            HasMissle = Ship.Weapons.HasMissle();
        }

        public void ChangeShipRotation(float in_NewAngle)
        {
            Ship.Data.AngleRadians = in_NewAngle;
        }

        public e_ShipFaction GetFaction
        {
            get { return AIData.Alliance; }
        }

        /// <summary>
        /// Stores a raw pointer, so the ship data it points at must stay at that address for as
        /// long as this ship attacks it.
        /// </summary>
        public unsafe void AttackThisEntity( str_ShipData* In_Entity)
        {
            Ship.AttackingTargetShip = In_Entity;
            Ship.AmIAttacking = true;
            Ship.IsMyAttackerDisabled = false;
        }
    }
}
