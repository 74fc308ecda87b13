/*
 * Runs the life of a fired projectile: ChangeMe turns this object into a fresh shot from a launch
 * record, Update ages and steers it each frame, and Kill ends it. ChangeMe copies the record's
 * values, builds a new physics body and geometry from the weapon prop of the same name, gives it
 * its launch velocity, adds both to the shared simulator and plays a firing cue. Each Update takes
 * elapsed time off LifeSpan; mines and missiles pick a target from the HUD or the owner's attack
 * state and push toward it. Once LifeSpan is used up, Kill spawns a sized explosion for missile
 * and mine types and removes the body and geometry from the simulator.
 */
using System;
using System.Collections.Generic;
using Library.Constants;
using Library.Galaxy_Stuff;
using Library.Weapon;
using Library.Helper;
using Library.Props;
using Library.Ships;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Project_Universe_XNA.Physicss;
using Project_Universe_XNA.BasePropFactory;
using Project_Universe_XNA.Weapons;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Enemies;
using Project_Universe_XNA.UI;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Players;

namespace Library.Weapon
{
    public class Bullet : BaseProp
    {

        /// <summary>
        /// Velocity of the firing ship, added to the launch velocity in ChangeMe so the shot
        /// inherits its host's motion.
        /// </summary>
        [ContentSerializerIgnore]
        public Vector2 HostOffset;

        [ContentSerializerIgnore]
        public e_ShipFaction Alliance;

        /// <summary>
        /// Raw pointer into the owner's ship data; mine and missile updates dereference it every
        /// frame, so for those types it must be non-null and stay valid while the shot lives.
        /// </summary>
        [ContentSerializerIgnore]
        public unsafe str_ShipData* MyOwner;
        [ContentSerializerIgnore]
        public e_WeaponType Name;

        /// <summary>
        /// Remaining life in seconds; Update subtracts frame time and calls Kill once this is no
        /// longer positive.
        /// </summary>
        public float LifeSpan;
        public float Damage;
        /// <summary>
        /// Filled from the launch record's ArmourDamage value.
        /// </summary>
        public float HullDamage;
        /// <summary>
        /// Force vector most recently applied by the homing code.
        /// </summary>
        public Vector2 WantedDirction;
        private float MineThrust;
        private float MissleThrust;
        /// <summary>
        /// Kept between frames, so when no new target is found the last aim point is reused
        /// (Vector2.Zero before any is set).
        /// </summary>
        private Vector2 CurrentHeatSeekTarget;
        private bool HeatSeekTarget;

        public override unsafe void Update(GameTime in_GameTime)
        {
            if (LifeSpan > 0)
            {
                // Millisecond part of the frame time scaled to seconds, e.g. a 16 ms frame removes
                // 0.016.
                LifeSpan -= in_GameTime.ElapsedGameTime.Milliseconds * .001f;
                switch (Name)
                {
                    default:
                        break;
                    case e_WeaponType.Mine1:
                        // Player-fired mines aim at what the HUD has selected: the targeted enemy
                        // ship or planet, or for any other HUD state a point one velocity step
                        // ahead, which keeps the mine on its course.
                        if (MyOwner->IsPlayer)
                        {
                            switch (g_Hud.GET.InterfaceState)
                            {
                                case Project_Universe_XNA.Interface.e_InterfaceState.TARGETATTACK:
                                    // A negative index means nothing is selected, so the previous
                                    // aim point stays.
                                    if (g_Hud.GET.CurrentTargetedShip >= 0)
                                    {
                                        HeatSeekTarget = true;
                                        CurrentHeatSeekTarget = g_EnemyManager.GET.EnemiesArray[g_Hud.GET.CurrentTargetedShip].Ship.Body.Position;
                                    }
                                    break;
                                case Project_Universe_XNA.Interface.e_InterfaceState.TARGETPLANET:
                                    if (g_Hud.GET.CurrentTargetedPlanet >= 0)
                                    {
                                        HeatSeekTarget = true;
                                        CurrentHeatSeekTarget = g_GalaxyManager.GET.GetPlanetPos(g_Hud.GET.CurrentTargetedPlanet);
                                    }
                                    break;
                                default:
                                    HeatSeekTarget = true;
                                    CurrentHeatSeekTarget = Body.position + Body.LinearVelocity;
                                    break;
                            }
                        }
                        else
                        {
                            // Enemy-fired mines aim at the player if that ship is attacking the
                            // player, otherwise at the ship it is attacking; if it is doing
                            // neither, the old aim point stays.
                            if (MyOwner[0].IsAttackingPlayer)
                            {
                                HeatSeekTarget = true;
                                CurrentHeatSeekTarget = Player.GET.MyShip.Body.position;
                            }
                            else if (MyOwner[0].IsAttacking)
                            {
                                HeatSeekTarget = true;
                                if (MyOwner[0].AttackingShipIndex >= 0 && MyOwner[0].AttackingShipIndex <= GameConstants.MaxEnemies)
                                {
                                    CurrentHeatSeekTarget = g_EnemyManager.GET.EnemiesArray[MyOwner[0].AttackingShipIndex].GetShipPosition();
                                }
                            }
                        }
                        // The aim angle, less a quarter turn, goes with a magnitude of 0.04 × 1.2
                        // = 0.048 to GetOffset to build the push toward the target.
                        MineThrust = .04f;
                            WantedDirction = (g_Math.GET.GetOffset(g_Math.GET.AngleFromVectorRadians(CurrentHeatSeekTarget - Body.Position) - MathHelper.PiOver2, MineThrust * 1.2f));
                            Body.ApplyForce(WantedDirction);
                            // Rotation follows the velocity so the sprite faces its direction of
                            // travel, not the aim direction.
                            Body.Rotation = g_Math.GET.AngleFromVectorRadians(Body.LinearVelocity);
                            // Per-frame damping: after 100 frames at constant push-free flight the
                            // speed is 0.991^100 ≈ 0.41 of what it was.
                            Body.LinearVelocity *= 0.991f;
                        break;
                    // These missile types do not home; they only leave a smoke trail.
                    case e_WeaponType.RavenMissle1:
                    case e_WeaponType.RavenMissle2:
                    case e_WeaponType.RavenMissle3:
                    case e_WeaponType.RavenMissle4:

                        // Next(100) gives 0 to 99, so smoke spawns only when the roll beats
                        // ParticlePercent; with a value of 70, rolls 71 to 99 pass, about 29
                        // frames in 100.
                        if (g_Math.GET.GameRandom.Next(100) > g_Math.GET.ParticlePercent)
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.SMOKESLOW, new Vector2(Body.Position.X, Body.Position.Y), new Vector2(Body.LinearVelocity.X, Body.LinearVelocity.Y), g_Math.GET.GetRandomFloat(0, 100), g_Math.GET.GetRandomFloat(.4f, 1.5f));
                       break;
                    case e_WeaponType.Missle1:
                    case e_WeaponType.Missle2:
                    case e_WeaponType.Missle3:
                    case e_WeaponType.Missle4:

                        // Target choice matches the mine case above.
                        if (MyOwner->IsPlayer)
                        {
                            switch (g_Hud.GET.InterfaceState)
                            {
                                case Project_Universe_XNA.Interface.e_InterfaceState.TARGETATTACK:
                                    if (g_Hud.GET.CurrentTargetedShip >= 0)
                                    {
                                        HeatSeekTarget = true;
                                        CurrentHeatSeekTarget = g_EnemyManager.GET.EnemiesArray[g_Hud.GET.CurrentTargetedShip].Ship.Body.Position;
                                    }
                                    break;
                                case Project_Universe_XNA.Interface.e_InterfaceState.TARGETPLANET:
                                    if (g_Hud.GET.CurrentTargetedPlanet >= 0)
                                    {
                                        HeatSeekTarget = true;
                                        CurrentHeatSeekTarget = g_GalaxyManager.GET.GetPlanetPos(g_Hud.GET.CurrentTargetedPlanet);
                                    }
                                    break;
                                default:
                                    HeatSeekTarget = true;
                                    CurrentHeatSeekTarget = Body.position + Body.LinearVelocity;
                                    break;
                            }
                        }
                        else
                        {
                            if (MyOwner[0].IsAttackingPlayer)
                            {
                                HeatSeekTarget = true;
                                CurrentHeatSeekTarget = Player.GET.MyShip.Body.position;
                            }
                            else if (MyOwner[0].IsAttacking)
                            {
                                HeatSeekTarget = true;
                                if (MyOwner[0].AttackingShipIndex >= 0 && MyOwner[0].AttackingShipIndex <= GameConstants.MaxEnemies)
                                {
                                    CurrentHeatSeekTarget = g_EnemyManager.GET.EnemiesArray[MyOwner[0].AttackingShipIndex].GetShipPosition();
                                }
                            }
                        }
                        // Thrust scales with distance: over 1000 units it is 2, over 100 it is
                        // 1.5, else 1. For 500 units the first line gives 1.5 and the second keeps
                        // it, so the force magnitude is 1.5 × 1.2 = 1.8.
                        MissleThrust = (g_Math.GET.GetActualDistance(CurrentHeatSeekTarget, Body.Position) > 100f) ? (1.5f) : (1f);
                        MissleThrust = (g_Math.GET.GetActualDistance(CurrentHeatSeekTarget, Body.Position) > 1000f) ? (2f) : (MissleThrust);
                        WantedDirction = (g_Math.GET.GetOffset(g_Math.GET.AngleFromVectorRadians(CurrentHeatSeekTarget - Body.Position) - MathHelper.PiOver2, MissleThrust * 1.2f));
                        Body.ApplyForce(WantedDirction);
                        Body.Rotation = g_Math.GET.AngleFromVectorRadians(Body.LinearVelocity);
                        Body.LinearVelocity *= 0.991f;
                        if (g_Math.GET.GameRandom.Next(100) > g_Math.GET.ParticlePercent)
                            g_ParticleManager.GET.SpawnParticle(e_ParticleType.SMOKESLOW, new Vector2(Body.Position.X, Body.Position.Y), new Vector2(Body.LinearVelocity.X, Body.LinearVelocity.Y), g_Math.GET.GetRandomFloat(0, 100), g_Math.GET.GetRandomFloat(.4f, 1.5f));

                        break;
                }
            }
            else
                Kill();
        }
        /// <summary>
        /// Reads the geometry's position, which moves with the body it was built on in ChangeMe.
        /// </summary>
        public Vector2 Get_Position { get { return Geom.Position; } }
        public bool Get_Active { get { return IsAlive; } }
        public e_ShipFaction Get_Alliance { get { return Alliance; } }
        public Vector2 Get_HostOffset { get { return HostOffset; } }
        /// <summary>
        /// Ends the shot: base Kill runs first, then missile and mine types get an explosion of
        /// their own size and colour; other weapon types get none. The body and geometry are then
        /// taken out of the simulator so it stops moving and colliding them.
        /// </summary>
        public override void Kill()
        {
            base.Kill();
            switch (Name)
            {
                case e_WeaponType.RavenMissle1:
                case e_WeaponType.RavenMissle2:
                case e_WeaponType.Missle1:
                    g_ParticleManager.GET.SpawnExplosion(1.2f, g_Math.GET.GetRandomFloat(.5f, 1f), new Color(255, 255, 255, 200), Body.position, 0f);
                    break;
                case e_WeaponType.Mine1:
                case e_WeaponType.RavenMissle3:
                case e_WeaponType.Missle3:
                    g_ParticleManager.GET.SpawnExplosion(1f, g_Math.GET.GetRandomFloat(.7f, 1.3f), new Color(255, 255, 255, 220), Body.position, 0f);
                    break;
                case e_WeaponType.RavenMissle4:
                case e_WeaponType.Missle2:
                case e_WeaponType.Missle4:
                    g_ParticleManager.GET.SpawnExplosion(.8f, g_Math.GET.GetRandomFloat(.8f, 1.6f), new Color(255, 255, 255, 255), Body.position, 0f);
                    break;
            }
            g_Physics.GET.PhysicsSimulator.Remove(Geom.Body);
            g_Physics.GET.PhysicsSimulator.Remove(Geom);
        }
        /// <summary>
        /// Re-initialises this object as a new shot from a launch record, so one Bullet instance
        /// can be reused for many shots. Every field from the record is overwritten and a new Body
        /// and Geom replace the old ones.
        /// </summary>
        public unsafe void ChangeMe(str_BulletData in_BulletData)
        {
            HostOffset = in_BulletData.HostOffset;
            IsAlive = in_BulletData.IsAlive;
            Alliance = in_BulletData.Alliance;
            MyOwner = in_BulletData.MyOwner;
            Name = in_BulletData.Name;
            LifeSpan = in_BulletData.LifeSpan;
            Damage = in_BulletData.Damage;
            HullDamage = in_BulletData.ArmourDamage;
            // The factory prop named after the weapon type serves as a template; a new Body is
            // built from its body so this shot has its own physics state.
            Body = new Body(g_BasePropFactory.GET.GetAProp(PUGameTypes.Weapons, Name.ToString(), null, 1f).Body);
            // Clears any motion carried in from the template before position, rotation and
            // velocity are set.
            Body.ResetDynamics();
            Body.Position = in_BulletData.Position;
            // The shot faces along its launch offset, the same vector later used as its velocity.
            Body.Rotation = g_Math.GET.AngleFromVectorRadians(in_BulletData.Offset);
            // Tag lets physics callbacks map the body back to this bullet.
            Body.Tag = this;
            Geom = g_BasePropFactory.GET.GetAProp(PUGameTypes.Weapons, Name.ToString(), null, 1f).Geom;
            // A new geometry is built from the template shape and bound to this shot's own Body.
            Geom = new Geom(Body, Geom, PUGameTypes.Weapons);
            Geom.MyObjectType = PUGameTypes.Weapons;
            Geom.CollisionEnabled = true;
            Geom.Body.Enabled = true;
            // Category 31 for both fields means the geometry takes part only in contacts with
            // other category 31 geometry.
            Geom.CollisionCategories = CollisionCategory.Cat31;
            Geom.CollidesWith = CollisionCategory.Cat31;
            Geom.Tag = this;
            Geom.FrictionCoefficient = .3f;
            Geom.RestitutionCoefficient = .5f;
            // The handler returns false, which in Farseer tells the simulator to skip the
            // collision response for that contact.
            Geom.OnCollision += OnBulletCollsion;
            // Launch velocity is the muzzle offset plus the host's velocity, e.g. offset (0, 10)
            // with host (3, 0) gives (3, 10).
            Body.LinearVelocity = in_BulletData.Offset + HostOffset;
            // Added only after it is fully configured, so the first simulation step sees the
            // finished state.
            g_Physics.GET.PhysicsSimulator.Add(Body);
            g_Physics.GET.PhysicsSimulator.Add(Geom);

            switch (Name)
            {
                case e_WeaponType.Blaster1:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.LaserSmall);
                    break;
                case e_WeaponType.Blaster2:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.LaserMedium);
                    break;
                case e_WeaponType.Blaster3:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.LaserLarge);
                    break;
                case e_WeaponType.Blaster4:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.LaserPulseSmall);
                    break;
                case e_WeaponType.Blaster5:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.LaserPulseLarge);
                    break;
                case e_WeaponType.MachineGun1:
                    // Next(10) gives 0 to 9, so only rolls 6 to 9 play the cue: about 4 shots in
                    // 10 make a sound.
                    if (g_Math.GET.GameRandom.Next(10) > 5)
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.MachineGunSmall);
                    break;
                case e_WeaponType.MachineGun2:
                    if (g_Math.GET.GameRandom.Next(10) > 5)
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.MachineGunMed);
                    break;
                case e_WeaponType.MachineGun3:
                    if (g_Math.GET.GameRandom.Next(10) > 5)
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.MachineGunLarge);
                    break;
                case e_WeaponType.Mine1:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RavenRocket);
                    break;
                case e_WeaponType.RavenMissle1:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RavenRocket);
                    break;
                case e_WeaponType.RavenMissle2:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RavenRocket);
                    break;
                case e_WeaponType.RavenMissle3:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RavenRocket);
                    break;
                case e_WeaponType.RavenMissle4:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RavenRocket);
                    break;
                case e_WeaponType.Missle1:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.Missle1);
                    break;
                case e_WeaponType.Missle2:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.Missle1);
                    break;
                case e_WeaponType.Missle3:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.Missle1);
                    break;
                case e_WeaponType.Missle4:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.Missle1);
                    break;
                case e_WeaponType.Railgun1:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RailgunSmall);
                    break;
                case e_WeaponType.Railgun2:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RailgunLarge);
                    break;
                case e_WeaponType.Railgun3:
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsWeapon.RailgunLarge);
                    break;
                default:
                    break;
            }
        }
        private bool OnBulletCollsion(Geom geom1, Geom geom2, ContactList contactList)
        {
            return false;
        }
    }
}
