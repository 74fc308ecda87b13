/*
 * Runs one spaceship by pairing a ship-data struct with a Farseer physics body and polygon geom.
 * ChangeMe loads stats and a weapon set from XML content, builds two collision outlines and
 * registers body and geom with the shared simulator, so it must run before Update or Render, which
 * read Body unconditionally. In the game state, Update recharges shields, steers and pushes the
 * body from stick input, burns fuel and runs the weapons through a pinned pointer to Data. It then
 * copies the body's position and rotation back into Data. The collision handler sorts out what was
 * touched and handles planet landing, boarding disabled ships, bullet hits and asteroid
 * harvesting. Kill unregisters the physics objects and parks the data far away.
 */
namespace Project_Universe_XNA.SpaceCraft
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using FarseerGames.FarseerPhysics;
    using FarseerGames.FarseerPhysics.Collisions;
    using FarseerGames.FarseerPhysics.Factories;
    using Library;
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Library.Props;
    using Library.SalesDataLibrary;
    using Library.Ships;
    using Library.Weapon;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Project_Universe.Source;
    using Project_Universe_XNA;
    using Project_Universe_XNA.Audio;
    using Project_Universe_XNA.Audios;
    using Project_Universe_XNA.Cameras;
    using Project_Universe_XNA.ContentLoader;
    using Project_Universe_XNA.Controllers;
    using Project_Universe_XNA.Enemies;
    using Project_Universe_XNA.GameManager;
    using Project_Universe_XNA.Interface;
    using Project_Universe_XNA.Menu;
    using Project_Universe_XNA.Physicss;
    using Project_Universe_XNA.Players;
    using Project_Universe_XNA.ProjectDelta;
    using Project_Universe_XNA.SolarSystems;
    using Project_Universe_XNA.Source.Main;
    using Project_Universe_XNA.Source.Textors;
    using Project_Universe_XNA.UI;
    using Project_Universe_XNA.Weapons;
    using Zombies.Awards;

    /// <summary>
    /// Body, Geom and the parameterless Kill come from BaseProp. ChangeMe sets the Tag of both body
    /// and geom to the owning Ship, which is how collision code tells ships apart from bullets,
    /// planets and asteroids.
    /// </summary>
    internal class Ship : BaseProp
    {
        /// <summary>
        /// All stats and live state of the ship. It is a struct, so assignment copies it: ChangeMe
        /// replaces it wholesale from content, BoardShip works on a copy, and Update writes the
        /// body's Position and AngleRadians back into it after each move.
        /// </summary>
        public str_ShipData Data;
        /// <summary>
        /// Reading returns the first recorded attacker. Writing leaves that untouched and stores
        /// the pointer in the first free slot of BeingAttackedByShipArray instead. A pointer
        /// already present is ignored, and a new one is dropped once all eight slots are taken.
        /// Writing null stores nothing while any slot is still empty, because the duplicate loop
        /// matches that empty slot and returns.
        /// </summary>
        [ContentSerializerIgnore]
        public unsafe str_ShipData* GetAttackingShip
        {
            get { return this.CurrentAttackingShip; }
            set
            {
                // The duplicate check runs first, so an attacker that lands many bullets takes
                // only one slot.
                for (int i = 0; i < this.BeingAttackedByShipArray.Length; i++)
                {
                    if (this.BeingAttackedByShipArray[i] == value)
                        return;
                }
                // Only reached for a pointer not yet recorded; it fills the lowest empty index.
                for (int j = 0; j < this.BeingAttackedByShipArray.Length; j++)
                {
                    if (this.BeingAttackedByShipArray[j] == null)
                    {
                        this.BeingAttackedByShipArray[j] = value;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at once when Hull is below zero; a hull of exactly 0 still goes on to the
        /// scan. Otherwise it returns true if any recorded attacker points at data flagged
        /// IsPlayer. Empty slots are tested before dereferencing, so no null pointer is read.
        /// </summary>
        public unsafe bool GetAmIAttackingThePlayer()
        {
            if (this.Data.Hull < 0f)
                return false;
            for (int i = 0; i < this.BeingAttackedByShipArray.Length; i++)
            {
                if (this.BeingAttackedByShipArray[i] != null && this.BeingAttackedByShipArray[i]->IsPlayer)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fixed capacity of eight attacker pointers. Only the GetAttackingShip setter fills it,
        /// and slots stay null until used.
        /// </summary>
        [ContentSerializerIgnore]
        public unsafe str_ShipData*[] BeingAttackedByShipArray = new str_ShipData*[8];
        public WeaponGroup Weapons;
        /// <summary>
        /// Written by the bullet branch of the collision handler, and overwritten rather than added
        /// to on each hit. Nothing in this class subtracts these amounts from Shields or Hull. The
        /// constructor and Kill reset both to 0.
        /// </summary>
        [ContentSerializerIgnore]
        public float ShieldDamageToBeApplyed;
        [ContentSerializerIgnore]
        public float HullDamageToBeApplyed;
        /// <summary>
        /// Set true on any bullet hit to a ship that isn't player-owned. No code in this class sets
        /// it back to false.
        /// </summary>
        [ContentSerializerIgnore]
        public bool AmIUnderAttack;
        [ContentSerializerIgnore]
        public bool AmIAttacking;
        [ContentSerializerIgnore]
        public bool IsMyAttackerDisabled;
        /// <summary>
        /// Active hit flashes. Update lowers each Strength by elapsed milliseconds / 500, so a hit
        /// of strength 1 fades out in 500 ms. Update also empties the list whenever shields are
        /// below zero. Render draws each flash with alpha Strength / 2.
        /// </summary>
        public List<ShieldHit> ShieldHits = new List<ShieldHit>();
        /// <summary>
        /// Sixteen-point ring of radius 64 × Scale, the same radius as the body, used as the
        /// collision outline while shields are up. ShipVerts is the same ring at 48 × Scale. It is
        /// swapped in when a hit is judged to take shields below zero, and Update swaps the circle
        /// back once shields recharge above zero.
        /// </summary>
        [ContentSerializerIgnore]
        public Vertices CircleVerts;
        [ContentSerializerIgnore]
        public Vertices ShipVerts;

        /// <summary>
        /// The first attacker pointer seen by the bullet handler. It is set only while null, so
        /// later attackers never replace it.
        /// </summary>
        [ContentSerializerIgnore]
        private unsafe str_ShipData* CurrentAttackingShip;

        [ContentSerializerIgnore]
        public unsafe str_ShipData* AttackingTargetShip;
        [ContentSerializerIgnore]
        private float assd;
        /// <summary>
        /// While true, Update skips shield recharge, steering, thrust and weapons, and raises drag
        /// to 5 so the hulk slows. The boarding branches of the collision handler require it.
        /// </summary>
        [ContentSerializerIgnore]
        public bool IsShipDisabled;
        /// <summary>
        /// Grows by each hit bullet's Damage. RenderShieldWarp adds half of it to the warp shield's
        /// alpha.
        /// </summary>
        [ContentSerializerIgnore]
        public float ShieldHitFade;
        /// <summary>
        /// Byte alpha levels for the thruster glows, from 0 to 255. Update rebuilds backThrustFade
        /// from speed every call and Render draws it. Steering eases the side values toward 0 or
        /// 255.
        /// </summary>
        [ContentSerializerIgnore]
        private byte leftThrustFade;
        [ContentSerializerIgnore]
        private byte rightThrustFade;
        [ContentSerializerIgnore]
        private byte backThrustFade;
        
        //jump stuff
        [ContentSerializerIgnore]
        public string WARPCurrentSystem;
        [ContentSerializerIgnore]
        public string WARPWantedSystem;
        /// <summary>
        /// The landing branch of the collision handler refuses to land while the player's ship has
        /// this set.
        /// </summary>
        [ContentSerializerIgnore]
        public bool WARPIsHyperDriveActive;
        [ContentSerializerIgnore]
        public float WARPTimeToWarp;
        [ContentSerializerIgnore]
        public Vector2 WARPTargetWarp;

        //upgrades:
        public int UpgradeSensorBoostLow;
        public int UpgradeSensorBoostHigh;
        public int UpgradeComputerUpgrades;
        public int UpgradeComputerUpgradeMed;
        public int UpgradeComputerUpgradeHigh;
        public int UpgradeFuelSmall;
        public int UpgradeFuelLarge;
        public int UpgradeSheildBattery;
        public int UpgradeSheildCharger;
        public int UpgradeArmourLow;
        public int UpgradeArmourMed;
        public int UpgradeArmourHi;
        public int UpgradeTuneUp;
        /// <summary>
        /// Counts of installed upgrades. Of these, only UpgradeAfterBurner feeds back into the
        /// class, as a multiplier on the left trigger in Update. The buy and sell methods change
        /// Data directly and leave these counts alone.
        /// </summary>
        public int UpgradeAfterBurner;
        public int UpgradeAccelerationBoost;
        public int UpgradeTurnRateBoost;
        public int UpgradeReactor;
        /// <summary>
        /// Picks the PLAYER or ENEMY geom type in ChangeMe and enables quick-mod multipliers and
        /// fuel burn in Update. It is forced onto Data.IsPlayer each Update, and Kill clears it.
        /// </summary>
        public bool PlayerOwned;
        /// <summary>
        /// Stays false until the first Kill(true) on this instance. That first call only sets it
        /// and skips the explosion particles; later Kill(true) calls spawn them. The explosion
        /// sound plays on every Kill(true).
        /// </summary>
        private bool runOnce;

        /// <summary>
        /// Stores a copy of the given data with the start position and angle, but creates no Body
        /// or Geom. ChangeMe must be called before Update, whose first line reads Body. ChangeMe
        /// also reloads Data wholesale, which replaces the position and angle set here.
        /// </summary>
        public unsafe Ship(Vector2 in_StartPosition, float in_StartAngle, str_ShipData in_ShipData, bool in_PlayerOwned)
        {
            this.PlayerOwned = in_PlayerOwned;
            this.Data = in_ShipData;
            this.Data.Position = in_StartPosition;
            this.Data.AngleRadians = in_StartAngle;
            this.ShieldDamageToBeApplyed = 0f;
            this.HullDamageToBeApplyed = 0f;
            this.Weapons = new WeaponGroup(default(e_ShipFaction));
            this.assd = 0f;
            this.IsShipDisabled = false;
        }

        public void ChangeMe(e_ShipFaction in_ShipFaction, e_ShipType in_ShipType)
        {
            // Body and Geom are removed together behind the Body check. Calling ChangeMe again
            // therefore leaves only the new pair in the simulator, not the old one beside it.
            if (this.Body != null)
            {
                g_Physics.GET.PhysicsSimulator.Remove(this.Body);
                g_Physics.GET.PhysicsSimulator.Remove(this.Geom);
            }
            // The content path comes from the enum names. For example, type FIGHTER and faction
            // PIRATE load "Ships//FIGHTER//PIRATE".
            this.Data = g_ContentLoader.GET.XMLContentManager.Load<str_ShipData>("Ships//" + in_ShipType + "//" + in_ShipFaction);
            this.IsShipDisabled = false;
            this.Weapons = new WeaponGroup(in_ShipFaction);
            try
            {
                // Continuing that example, the weapon set path is
                // "Ships//FIGHTER//PIRATEFIGHTERweaponset". Any exception during that load or
                // SetWeaponGroup falls back to the shared ERRORweaponset asset.
                this.Weapons.SetWeaponGroup(g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>("Ships//" + in_ShipType + "//" + in_ShipFaction + in_ShipType + "weaponset"), in_ShipFaction);
            }
            catch
            {
                this.Weapons.SetWeaponGroup(g_ContentLoader.GET.XMLContentManager.Load<str_WeaponGroupItem>("Ships//ERRORweaponset"), in_ShipFaction);
            }
            // Mounted guns take cargo space, as a bought or complimentary one does.
            foreach (str_Weapon weapon in this.Weapons.MountedWeapons)
            {
                // Adds to the UsedCargoSpace just loaded from content. For example, one mount with
                // Mass 5 and StackQuantity 3 adds 15. Data was reloaded a few lines up, so a
                // repeat call to ChangeMe does not count the guns twice.
                this.Data.UsedCargoSpace += g_SalesDataLibrary.GET.WeaponsData[weapon.GetWeaponType()].Mass * weapon.StackQuantity;
            }

            //shields up the ship is a circle, shields down its smaller hull
            this.CircleVerts = new Vertices();
            this.ShipVerts = new Vertices();
            // The angle steps by 2π / 16, which is 22.5°, so both outlines are 16-sided rings
            // centred on the body.
            for (int i = 0; i < 16; i++)
            {
                this.CircleVerts.Add(g_Math.GET.GetOffset(i * MathHelper.TwoPi / 16f, 64f * this.Data.Scale));
                this.ShipVerts.Add(g_Math.GET.GetOffset(i * MathHelper.TwoPi / 16f, 48f * this.Data.Scale));
            }
            // Circle body of radius 64 × Scale and mass 100, with any leftover motion cleared. The
            // Tag is set on both body and geom so the collision handler can find this Ship from
            // either one.
            this.Body = BodyFactory.Instance.CreateCircleBody(64f * this.Data.Scale, 100);
            this.Body.ResetDynamics();
            this.Body.Tag = this;
            // The object type is PLAYER or ENEMY depending on ownership. Category 31 colliding
            // only with category 31 means ships collide only with geoms that also use that
            // category.
            this.Geom = GeomFactory.Instance.CreatePolygonGeom(this.Body, this.CircleVerts, 0, this.PlayerOwned ? PUGameTypes.PLAYER : PUGameTypes.ENEMY);
            this.Geom.CollisionEnabled = true;
            this.Geom.Body.Enabled = true;
            this.Geom.CollisionCategories = CollisionCategory.Cat31;
            this.Geom.CollidesWith = CollisionCategory.Cat31;
            this.Geom.Tag = this;
            // The handler returns false on every path that doesn't throw, which in Farseer cancels
            // the physical response. Contacts are therefore used only as triggers for landing,
            // boarding, damage and harvesting.
            this.Geom.OnCollision += this.OnShipCollsion;

            // Body and geom join the simulator only after they are fully configured and the
            // handler is hooked.
            g_Physics.GET.PhysicsSimulator.Add(this.Body);
            g_Physics.GET.PhysicsSimulator.Add(this.Geom);
        }

        /// <summary>
        /// Non-player callers use this overload; the Nuetral mode gives multipliers of 1.
        /// </summary>
        public void Update(GameTime in_GameTime, Vector2 in_Input)
        {
            this.Update(in_GameTime, in_Input, e_QuickModState.Nuetral);
        }

        /// <summary>
        /// One frame of ship logic. Shield upkeep comes first, then steering and thrust from the
        /// stick vector, fuel burn, weapons, and glow easing, and finally Data is synced from the
        /// body. The glow level is set even outside the game state; everything else runs only in
        /// GAME.
        /// </summary>
        public unsafe void Update(GameTime in_GameTime, Vector2 in_Input, e_QuickModState in_QuickModState)
        {
            // Speed × 100, capped at 255. A speed of 1.5 gives 150, and any speed from 2.55 up
            // gives the full 255. It runs before the state check, so the glow tracks speed even
            // while the game isn't in play.
            this.backThrustFade = (byte)Math.Min(255f, 100f*this.Body.LinearVelocity.Length());
            if (g_GameStateManager.GET.Get_GameState != e_GameStates.GAME)
                return;
            // RemoveAt(i--) steps the index back so the element that slides into slot i is not
            // skipped.
            for (int i = 0; i < this.ShieldHits.Count; i++)
            {
                this.ShieldHits[i].Strength -= ((float) in_GameTime.ElapsedGameTime.TotalMilliseconds)/500f;
                if (this.ShieldHits[i].Strength < 0f)
                    this.ShieldHits.RemoveAt(i--);
            }
            // Broken shields drop every flash at once, so none is drawn over an unshielded hull.
            if (this.Data.Shields < 0f)
            {
                this.ShieldHits = new List<ShieldHit>();
            }
            // The floor of −10 limits how long a broken shield stays down. At a charge rate of 5
            // per second it is back above zero after about 2 s.
            if (this.Data.Shields < -10f)
            {
                this.Data.Shields = -10f;
            }
            // The player's rate doubles in Shield mode. This reads the global Player quick-mod
            // state, not the in_QuickModState parameter.
            float shieldChargeRate = this.Data.ShieldChargeRate;
            if (this.Data.IsPlayer)
            {
                if (Player.GET.QuickModState == e_QuickModState.Shield)
                {
                    shieldChargeRate = this.Data.ShieldChargeRate * 2f;
                }
                // Sets both camera flags once, on the first game-state Update of the player's
                // ship.
                if (!g_Camera.GET.HASGAMESTARTED2)
                {
                    g_Camera.GET.HASGAMESTARTED = true;
                    g_Camera.GET.HASGAMESTARTED2 = true;
                }
            }
            // A disabled ship only coasts: drag 5, Data synced from the body, back glow off. Its
            // shields never recharge because the recharge sits in the other branch.
            if (this.IsShipDisabled)
            {
                this.Body.LinearDragCoefficient = 5f;
                this.Data.Position = this.Body.Position;
                this.Data.AngleRadians = this.Body.Rotation;
                this.backThrustFade = 0;
            }
            else
            {
                // Records whether shields were negative before this frame's recharge, so the
                // circle outline is restored only on the frame they cross above zero. Shields of
                // exactly 0 don't count as low. For example, −0.05 plus 5 × 0.016 gives 0.03 and
                // swaps the outline back.
                bool shieldsLow = false;
                if (this.Data.Shields < 0f)
                {
                    shieldsLow = true;
                }
                // Milliseconds is the whole-millisecond part of the elapsed time, so a 16.7 ms
                // frame adds ShieldChargeRate × 0.016.
                this.Data.Shields += shieldChargeRate*(in_GameTime.ElapsedGameTime.Milliseconds/1000f);
                if (this.Data.Shields > 0f) //on shields up
                {
                    if (shieldsLow)
                    {
                        this.Geom.SetVertices(this.CircleVerts);
                    }
                }
                // The clamp comes after the recharge, so shields never exceed ShieldMax at the end
                // of a frame.
                if (this.Data.Shields >= this.Data.ShieldMax)
                {
                    this.Data.Shields = this.Data.ShieldMax;
                }
                // in_Input is a by-value copy. Flipping Y here also changes the direction of the
                // force applied further down, not just the target angle.
                in_Input.Y = -in_Input.Y;
                g_Math.GET.WrapAngleRadians(ref this.Data.AngleRadians);
                float targetAngle = (float)Math.Atan2(in_Input.Y, in_Input.X);
                g_Math.GET.WrapAngleRadians(ref targetAngle);
                float rotationLeftOver = targetAngle - this.Data.AngleRadians;
                // The signed gap between the wanted heading and the current one. Beyond +1 or −1
                // radian it lights the left or right thruster glow.
                float rotationDifference = targetAngle - this.Data.AngleRadians;
                rotationLeftOver = Math.Abs(rotationLeftOver);
                g_Math.GET.PercentMultiplierCapped(3.1415927f, ref rotationLeftOver);
                rotationLeftOver -= 1f;
                rotationLeftOver = Math.Abs(rotationLeftOver);
                float turnSpeed = this.Data.TurnSpeed;
                // Quick-mod steering only applies to player-owned ships: Engine × 1.6, Nuetral ×
                // 1, any other mode × 0.7. For example, TurnSpeed 2 in Engine mode becomes 3.2.
                if (this.PlayerOwned)
                {
                    switch (in_QuickModState)
                    {
                        case e_QuickModState.Nuetral:
                            turnSpeed *= 1f;
                            break;

                        case e_QuickModState.Engine:
                            turnSpeed *= 1.6f;
                            break;

                        default:
                            turnSpeed *= 0.7f;
                            break;
                    }
                }
                float rotation = this.Body.Rotation;
                // With no stick input the heading is left alone. Otherwise the step passed is
                // turnSpeed scaled by the frame's seconds, e.g. 3.2 × 0.016 = 0.0512.
                if (!(in_Input == Vector2.Zero))
                {
                    g_Math.GET.ChangeDirectionRadians(ref rotation, targetAngle, (turnSpeed*in_GameTime.ElapsedGameTime.Milliseconds)/1000f);
                }
                // Out of fuel, the player's back glow is dimmed by 30. The > 31 guard keeps the
                // byte at 2 or more instead of wrapping past zero.
                if (this.PlayerOwned && this.Data.CurrentFuel <= 0f && this.backThrustFade > 31) //fuel is out
                {
                    this.backThrustFade -= 30;
                }
                // Rotation is written straight to the body and torque is cleared, so steering
                // comes only from this code and not from accumulated spin.
                this.Body.Rotation = rotation;
                this.Body.ClearTorque();
                this.Body.GetVelocityAtLocalPoint(Vector2.Zero);
                float accelerationMultiplier = 1f;
                // The same quick-mod table as steering: Engine 1.6, Nuetral 1, otherwise 0.7, for
                // player-owned ships only.
                if (this.PlayerOwned)
                {
                    switch (in_QuickModState)
                    {
                        case e_QuickModState.Nuetral:
                            accelerationMultiplier *= 1f;
                            break;

                        case e_QuickModState.Engine:
                            accelerationMultiplier *= 1.6f;
                            break;

                        default:
                            accelerationMultiplier *= 0.7f;
                            break;
                    }
                }
                // A player with no fuel still drifts on a quarter of normal thrust (0.01 against
                // 0.04), with no afterburner, no smoke and no further fuel burn.
                if (this.Data.CurrentFuel <= 0f && this.PlayerOwned)
                {
                    this.Body.ApplyForce(in_Input * this.Data.Acceleration * accelerationMultiplier * 0.01f);
                }
                else
                {
                    // The afterburner is trigger pull × installed count, so it stays 0 without the
                    // upgrade. With Acceleration 100, a multiplier of 1 and input (1, 0), the
                    // force is 4 without afterburner and 100 × (0.04 + 0.05) = 9 with full trigger
                    // and one upgrade.
                    float afterBurner = g_Controller.Get.LeftTigger;
                    afterBurner *= this.UpgradeAfterBurner;
                    Vector2 force = ((in_Input * this.Data.Acceleration) * accelerationMultiplier * 0.04f) + ((in_Input * this.Data.Acceleration) * accelerationMultiplier * (0.05f * afterBurner));
                    this.Body.ApplyForce(force);
                    // With afterBurner 0 and a positive ParticlePercent, the float division gives
                    // infinity and no smoke spawns. More afterburner lowers the threshold and
                    // spawns smoke more often.
                    if (g_Math.GET.GameRandom.Next(100) > (g_Math.GET.ParticlePercent/afterBurner))
                    {
                        g_ParticleManager.GET.SpawnParticle(e_ParticleType.SMOKESLOW,
                            new Vector2(this.Body.Position.X, this.Body.Position.Y),
                            new Vector2(this.Body.LinearVelocity.X, this.Body.LinearVelocity.Y),
                            g_Math.GET.GetRandomFloat(0f, 100f), g_Math.GET.GetRandomFloat(0.4f, 1.5f));
                    }
                    // Fuel is charged on the sum of the absolute force components, per call rather
                    // than per second. For force (9, 0) at Scale 1 with afterBurner 1, the cost is
                    // 0.009 + 0.027 = 0.036 per Update.
                    if (this.PlayerOwned)
                    {
                        float fuelUsed = 0f;
                        if (force.X < 0f)
                        {
                            fuelUsed += force.X*-1f;
                        }
                        else
                        {
                            fuelUsed += force.X;
                        }
                        if (force.Y < 0f)
                        {
                            fuelUsed += force.Y*-1f;
                        }
                        else
                        {
                            fuelUsed += force.Y;
                        }
                        this.Data.CurrentFuel -= ((fuelUsed*this.Data.Scale)*0.001f);
                        if (afterBurner > 0f)
                        {
                            this.Data.CurrentFuel -= ((fuelUsed*this.Data.Scale)*(0.003f*afterBurner));
                        }
                    }
                }
                // With no input the drag is a light 0.15, so the ship coasts. With input, the drag
                // coefficient is the MaxSpeed value itself.
                if (!(in_Input != Vector2.Zero))
                {
                    this.Body.LinearDragCoefficient = 0.15f;
                }
                else
                {
                    this.Body.LinearDragCoefficient = this.Data.MaxSpeed;
                }
                // Distance covered this frame × 1000. For example, speed 2 over a 16 ms frame
                // gives 2 × 0.016 × 1000 = 32.
                this.assd = this.Body.LinearVelocity.Length()*(in_GameTime.ElapsedGameTime.Milliseconds/1000f);
                this.assd *= 1000f;
                this.Body.GetVelocityAtLocalPoint(Vector2.Zero);
                // Data lives inside this heap object, so it is pinned for the call and the pointer
                // is valid only inside this block. Any shot fired by the player's weapons adds a
                // small controller rumble.
                fixed (str_ShipData* dataRef = &this.Data)
                {
                    int firedCount = this.Weapons.Update(dataRef, in_GameTime, in_QuickModState);
                    if (firedCount > 0 && this.PlayerOwned)
                    {
                        g_Controller.Get.AddForce(0f, 0.2f);
                    }
                }
                // With no input, both side glows ease toward 0 by steps of 5. With input, the left
                // glow eases toward 255 only when the heading gap exceeds 1 radian, and the right
                // glow only when it is below −1. Otherwise each keeps its current level.
                if (in_Input == Vector2.Zero)
                {
                    g_Math.GET.TweenTowardsByte(ref this.leftThrustFade, 0, 5);
                }
                else
                {
                    if (rotationDifference > 1f)
                    {
                        g_Math.GET.TweenTowardsByte(ref this.leftThrustFade, 0xff, 5);
                    }
                }
                if (in_Input == Vector2.Zero)
                {
                    g_Math.GET.TweenTowardsByte(ref this.rightThrustFade, 0, 5);
                }
                else if (rotationDifference < -1f)
                {
                    g_Math.GET.TweenTowardsByte(ref this.rightThrustFade, 0xff, 5);
                }
                // Copies the body back into Data so that rendering, weapons and other systems
                // reading Data see this frame's position and angle.
                this.Data.Position = this.Body.Position;
                this.Data.AngleRadians = this.Body.Rotation;
            }
            // Player ownership is pushed onto IsPlayer. This code never clears IsPlayer, even
            // after PlayerOwned turns false.
            if (this.PlayerOwned)
            {
                this.Data.IsPlayer = this.PlayerOwned;
            }
            // The player's velocity is published as CurrentOffset every frame, including frames
            // when the ship is disabled.
            if (this.Data.IsPlayer)
            {
                this.Data.CurrentOffset = this.Body.LinearVelocity;
            }
        }

        /// <summary>
        /// Nested checks on faction, then type. An unlisted faction returns empty at once. A listed
        /// faction with an unlisted type falls through to the empty name at the end.
        /// </summary>
        public string GetRealName()
        {
            string name = string.Empty;
            if (this.Data.ShipFaction == e_ShipFaction.FEDERATION)
            {
                if (this.Data.ShipType == e_ShipType.SHUTTLE)
                {
                    return "THIS IS AN ERROR Fed Shuttle";
                }
                if (this.Data.ShipType == e_ShipType.FIGHTER)
                {
                    return "Hawk";
                }
                if (this.Data.ShipType == e_ShipType.GUNSHIP)
                {
                    return "Falcon";
                }
                if (this.Data.ShipType == e_ShipType.FRIGATE)
                {
                    return "Harrier";
                }
                if (this.Data.ShipType == e_ShipType.DESTROYER)
                {
                    return "Vulture";
                }
                if (this.Data.ShipType == e_ShipType.CRUISER)
                {
                    return "Eagle";
                }
            }
            else if (this.Data.ShipFaction == e_ShipFaction.EMPIRE)
            {
                if (this.Data.ShipType == e_ShipType.SHUTTLE)
                {
                    return "Shade";
                }
                if (this.Data.ShipType == e_ShipType.FIGHTER)
                {
                    return "Spook";
                }
                if (this.Data.ShipType == e_ShipType.GUNSHIP)
                {
                    return "Eidolon";
                }
                if (this.Data.ShipType == e_ShipType.FRIGATE)
                {
                    return "Ghost";
                }
                if (this.Data.ShipType == e_ShipType.DESTROYER)
                {
                    return "Specter";
                }
                if (this.Data.ShipType == e_ShipType.CRUISER)
                {
                    return "Revenant";
                }
            }
            else if (this.Data.ShipFaction == e_ShipFaction.PIRATE)
            {
                if (this.Data.ShipType == e_ShipType.SHUTTLE)
                {
                    return "Boar";
                }
                if (this.Data.ShipType == e_ShipType.FIGHTER)
                {
                    return "Pirate Hawk";
                }
                if (this.Data.ShipType == e_ShipType.GUNSHIP)
                {
                    return "Reaver";
                }
                if (this.Data.ShipType == e_ShipType.FRIGATE)
                {
                    return "Pirate Esvien";
                }
                if (this.Data.ShipType == e_ShipType.DESTROYER)
                {
                    return "THIS IS AN ERROR Pirate Destroyer";
                }
                if (this.Data.ShipType == e_ShipType.CRUISER)
                {
                    return "THIS IS AN ERROR Pirate Cruiser";
                }
            }
            else if (this.Data.ShipFaction == e_ShipFaction.TRADE)
            {
                if (this.Data.ShipType == e_ShipType.SHUTTLE)
                {
                    return "T-1000";
                }
                if (this.Data.ShipType == e_ShipType.FIGHTER)
                {
                    return "THIS IS AN ERROR Trade Fighter";
                }
                if (this.Data.ShipType == e_ShipType.GUNSHIP)
                {
                    return "Darleck";
                }
                if (this.Data.ShipType == e_ShipType.FRIGATE)
                {
                    return "Exenay";
                }
                if (this.Data.ShipType == e_ShipType.DESTROYER)
                {
                    return "Esvien";
                }
                if (this.Data.ShipType == e_ShipType.CRUISER)
                {
                    return "Maverick";
                }
            }
            else
            {
                return string.Empty;
            }
            return name;
        }

        /// <summary>
        /// Ignores this ship's own Data and looks up the name for the given pair through
        /// g_EnumTranslator.
        /// </summary>
        public string GetRealName(e_ShipFaction ShipFaction, e_ShipType ShipType)
        {
            return g_EnumTranslator.GetShipName(ShipFaction, ShipType);
        }

        /// <summary>
        /// Draws the warp shield only while shields are above zero. The base alpha of 0.4 is byte
        /// 102, and half of ShieldHitFade is added. For example, ShieldHitFade 40 gives 102 + 20 =
        /// 122. The sprite is drawn at 1.6 × the ship's scale.
        /// </summary>
        public void RenderShieldWarp()
        {
            if (this.Data.Shields > 0f)
            {
                Color color = new Color(1f, 1f, 1f, 0.4f);
                float hitFade = 0f;
                if (this.Data.Shields > 0f)
                {
                    hitFade = this.ShieldHitFade/2f;
                }
                color.A = (byte) (color.A + hitFade);
                g_Camera.GET.HudRenderSpriteScaledRotatedColored(GameMain.GET.WarpShieldSprite, this.Data.Position, color, 0f, this.Data.Scale*1.6f);
            }
        }

        public void RenderShields()
        {
            if (this.Data.Shields > 0f)
            {
                // Opacity follows shield level: full shields give 0.5 + 0.15 = 0.65, half shields
                // 0.4, and near-empty shields about 0.15.
                Color mycolor = new Color(1f, 1f, 1f, ((this.Data.Shields/this.Data.ShieldMax)/2f) + 0.15f);
                Rectangle sourceRectangle = g_ContentLoader.GET.ShipSprites.SourceRectangle("Shield Green One");
                Vector2 myOrigin = new Vector2(sourceRectangle.Width/2f, sourceRectangle.Height/2f);
                // At Scale 1 the sprite is drawn at (1.05 / 1.55) × 0.9, about 0.61.
                g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ShipSprites.Texture, 
                    this.Data.Position, new Rectangle?(sourceRectangle), mycolor,
                    0f, myOrigin,
                    ((this.Data.Scale + 0.05f)/1.55f)*0.9f,
                    SpriteEffects.None, 0.5f);
            }
        }

        /// <summary>
        /// Draws the hull, then the hit flashes, then the back thruster glow. A ship with Hull at 0
        /// or below loses its hull sprite but still shows any flashes and glow.
        /// </summary>
        public override void Render()
        {
            string shipTypeName = this.Data.ShipType.ToString();
            string factionName = this.Data.ShipFaction.ToString();
            if (this.Data.Hull > 0f)
            {
                // The sprite name comes from the enum names, e.g. "FIGHTER_PIRATE". The thrust
                // sprite below adds "Thrust" to the same key.
                Rectangle sourceRectangle = g_ContentLoader.GET.ShipSprites.SourceRectangle(shipTypeName + "_" + factionName);
                Vector2 myOrigin = new Vector2(sourceRectangle.Width/2f, sourceRectangle.Height/2f);
                g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ShipSprites.Texture, this.Body.position,
                                              new Rectangle?(sourceRectangle), Color.White, this.Body.Rotation,
                                              myOrigin, this.Data.Scale, SpriteEffects.None, 0.5f);
            }
            // Each flash is rotated to the angle of the bullet that caused it and drawn at half
            // its Strength as alpha.
            for (int i = 0; i < this.ShieldHits.Count; i++)
            {
                Color hitColor = new Color(1f, 1f, 1f, this.ShieldHits[i].Strength/2f);
                Rectangle hitRectangle = g_ContentLoader.GET.ShipSprites.SourceRectangle("Shield Damage");
                Vector2 hitOrigin = new Vector2(hitRectangle.Width/2f, hitRectangle.Height/2f);
                g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ShipSprites.Texture, this.Data.Position, new Rectangle?(hitRectangle),
                                              hitColor, this.ShieldHits[i].Angle, hitOrigin, (this.Data.Scale/1.35f)*0.9f,
                                              SpriteEffects.None, 0.5f);
            }
            // Glow alpha is backThrustFade / 255. A value of 150 gives about 0.59, and 0 skips the
            // draw.
            if (this.backThrustFade > 0)
            {
                Rectangle thrustRectangle = g_ContentLoader.GET.ShipSprites.SourceRectangle(shipTypeName + "_" + factionName + "Thrust");
                Vector2 thrustOrigin = new Vector2(thrustRectangle.Width/2f, thrustRectangle.Height/2f);
                g_Camera.GET.SpriteBatch.Draw(g_ContentLoader.GET.ShipSprites.Texture, this.Body.position,
                                              new Rectangle?(thrustRectangle),
                                              new Color(1f, 1f, 1f, this.backThrustFade/255f),
                                              this.Body.Rotation, thrustOrigin, this.Data.Scale, SpriteEffects.None, 0.5f);
            }
        }

        /// <summary>
        /// Takes the ship out of play: base Kill first, then ownership and damage state reset, a
        /// fresh weapon group, ShipType set to OFFLINE, optional explosion effects, and removal of
        /// the physics objects. Body and Geom keep their references, so ChangeMe can later remove
        /// them again and rebuild.
        /// </summary>
        public void Kill(bool Sounds)
        {
            base.Kill();
            this.PlayerOwned = false;
            // Data is moved 100000 units out along a random angle from 0 to 66 handed to
            // GetOffset, far from the play area.
            this.Data.Position = g_Math.GET.GetOffset(g_Math.GET.GetRandomFloat(0f, 66f), 100000f);
            this.Data.AngleRadians = 0f;
            this.ShieldDamageToBeApplyed = 0f;
            this.HullDamageToBeApplyed = 0f;
            this.Weapons = new WeaponGroup(default(e_ShipFaction));
            this.assd = 0f;
            this.IsShipDisabled = false;
            this.Data.ShipType = e_ShipType.OFFLINE;
            if (Sounds)
            {
                if (!this.runOnce)
                {
                    this.runOnce = true;
                }
                else if (this.Body != null)
                {
                    // Three bursts of Scale × 15 particles each, spread over ±128, ±64 and ±32 ×
                    // Scale around the body. Scale 1 gives 15 per burst, 45 in all. The bursts run
                    // only when Body is still set.
                    for (int i = 0; i < (this.Data.Scale*15f); i++)
                    {
                        Color outerColor = new Color(g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.8f, 1f),
                                                g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.6f, 1f));
                        g_ParticleManager.GET.SpawnExplosion(g_Math.GET.GetRandomFloat(1f, 5f),
                                                             g_Math.GET.GetRandomFloat(1f, 4f), outerColor,
                                                             this.Body.position +
                                                             g_Math.GET.GetRandomVector(this.Data.Scale*128f,
                                                                                        this.Data.Scale*-128f),
                                                             g_Math.GET.GetRandomFloat(0f, 1.4f));
                    }
                    for (int j = 0; j < (this.Data.Scale*15f); j++)
                    {
                        Color middleColor = new Color(g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.8f, 1f),
                                                 g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.7f, 1f));
                        g_ParticleManager.GET.SpawnExplosion(g_Math.GET.GetRandomFloat(1f, 3f),
                                                             g_Math.GET.GetRandomFloat(1f, 3f), middleColor,
                                                             this.Body.position +
                                                             g_Math.GET.GetRandomVector(this.Data.Scale*64f,
                                                                                        this.Data.Scale*-64f),
                                                             g_Math.GET.GetRandomFloat(0f, 1f));
                    }
                    for (int k = 0; k < (this.Data.Scale*15f); k++)
                    {
                        Color innerColor = new Color(g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.8f, 1f),
                                                 g_Math.GET.GetRandomFloat(0.8f, 1f), g_Math.GET.GetRandomFloat(0.8f, 1f));
                        g_ParticleManager.GET.SpawnExplosion(g_Math.GET.GetRandomFloat(0.7f, 3f),
                                                             g_Math.GET.GetRandomFloat(1f, 3f), innerColor,
                                                             this.Body.position +
                                                             g_Math.GET.GetRandomVector(this.Data.Scale*32f,
                                                                                        this.Data.Scale*-32f),
                                                             g_Math.GET.GetRandomFloat(0f, 0.6f));
                    }
                }
                // Plays on every Kill(true), including the first call, which skips the particles.
                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsExplosion.Explosion04);
            }
            // Geom.Body and Body are the same object after ChangeMe, so the body is handed to
            // Remove under both checks.
            if (this.Geom != null)
            {
                g_Physics.GET.PhysicsSimulator.Remove(this.Geom.Body);
                g_Physics.GET.PhysicsSimulator.Remove(this.Geom);
            }
            if (this.Body != null)
            {
                g_Physics.GET.PhysicsSimulator.Remove(this.Body);
            }
        }

        // Methods
        //shop and upgrade stuff
        public void UpgradeComputerUpgradesBuy()
        {
        }
        public void UpgradeComputerUpgradesSell()
        {
        }
        public void UpgradeComputerUpgradeMedBuy()
        {
        }
        public void UpgradeComputerUpgradeMedSell()
        {
        }
        public void UpgradeComputerUpgradeHighBuy()
        {
        }
        public void UpgradeComputerUpgradeHighSell()
        {
        }
        /// <summary>
        /// Raises capacity and current fuel by the same 30, so the new tank arrives full. The HUD
        /// is reset to pick up the new maximum.
        /// </summary>
        public void UpgradeFuelSmallBuy()
        {
            this.Data.FuelMax += 30f;
            this.Data.CurrentFuel += 30f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// The sell undoes the buy exactly and doesn't clamp. Selling with 10 fuel left gives −20,
        /// which Update treats as out of fuel for a player ship.
        /// </summary>
        public void UpgradeFuelSmallSell()
        {
            this.Data.FuelMax -= 30f;
            this.Data.CurrentFuel -= 30f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// The large tank does the same as the small one with 100 units.
        /// </summary>
        public void UpgradeFuelLargeBuy()
        {
            this.Data.FuelMax += 100f;
            this.Data.CurrentFuel += 100f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeFuelLargeSell()
        {
            this.Data.FuelMax -= 100f;
            this.Data.CurrentFuel -= 100f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// Raises maximum and current shields together by 200. Selling takes both back with no
        /// clamp, so current shields can go below zero.
        /// </summary>
        public void UpgradeSheildBatteryBuy()
        {
            this.Data.ShieldMax += 200f;
            this.Data.Shields += 200f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeSheildBatterySell()
        {
            this.Data.ShieldMax -= 200f;
            this.Data.Shields -= 200f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// Adds 4 shield points per second to the rate used by Update's recharge.
        /// </summary>
        public void UpgradeSheildChargerBuy()
        {
            this.Data.ShieldChargeRate += 4f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeSheildChargerSell()
        {
            this.Data.ShieldChargeRate -= 4f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// Armour raises current and maximum hull together: 100 for low, 280 for medium and 750 for
        /// high. Each sell reverses its buy exactly.
        /// </summary>
        public void UpgradeArmourLowBuy()
        {
            this.Data.Hull += 100f;
            this.Data.HullMax += 100f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeArmourLowSell()
        {
            this.Data.Hull -= 100f;
            this.Data.HullMax -= 100f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeArmourMedBuy()
        {
            this.Data.Hull += 280f;
            this.Data.HullMax += 280f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeArmourMedSell()
        {
            this.Data.Hull -= 280f;
            this.Data.HullMax -= 280f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeArmourHiBuy()
        {
            this.Data.Hull += 750f;
            this.Data.HullMax += 750f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeArmourHiSell()
        {
            this.Data.Hull -= 750f;
            this.Data.HullMax -= 750f;
            g_Hud.GET.ResetInterface();
        }

        /// <summary>
        /// Tune-up adds 8 acceleration, 0.4 turn speed and 1 shield charge, with no HUD reset.
        /// </summary>
        public void UpgradeTuneUpBuy()
        {
            this.Data.Acceleration += 8f;
            this.Data.TurnSpeed += 0.4f;
            this.Data.ShieldChargeRate += 1f;
        }

        public void UpgradeTuneUpSell()
        {
            this.Data.Acceleration -= 8f;
            this.Data.TurnSpeed -= 0.4f;
            this.Data.ShieldChargeRate -= 1f;
        }

        public void UpgradeAfterBurnerBuy()
        {
        }

        public void UpgradeAfterBurnerSell()
        {
        }

        /// <summary>
        /// Acceleration feeds straight into the thrust force, so 25 more raises a full-stick base
        /// push by 25 × 0.04 = 1.
        /// </summary>
        public void UpgradeAccelerationBoostBuy()
        {
            this.Data.Acceleration += 25f;
        }

        public void UpgradeAccelerationBoostSell()
        {
            this.Data.Acceleration -= 25f;
        }

        /// <summary>
        /// Turn speed is scaled by the quick-mod multiplier and frame time in Update, so 1.2 more
        /// is worth 1.92 in Engine mode.
        /// </summary>
        public void UpgradeTurnRateBoostBuy()
        {
            this.Data.TurnSpeed += 1.2f;
        }

        public void UpgradeTurnRateBoostSell()
        {
            this.Data.TurnSpeed -= 1.2f;
        }

        /// <summary>
        /// Reactor adds 15 acceleration and 3 shield charge, then resets the HUD.
        /// </summary>
        public void UpgradeReactorBuy()
        {
            this.Data.Acceleration += 15f;
            this.Data.ShieldChargeRate += 3f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeReactorSell()
        {
            this.Data.Acceleration -= 15f;
            this.Data.ShieldChargeRate -= 3f;
            g_Hud.GET.ResetInterface();
        }

        public void UpgradeSensorBoostLowBuy()
        {
        }

        public void UpgradeSensorBoostHighBuy()
        {
        }

        public void UpgradeSensorBoostLowSell()
        {
        }

        public void UpgradeSensorBoostHighSell()
        {
        }
        
        /// <summary>
        /// Collision callback for this ship's geom. It maps what geom2 is into a game type and acts
        /// on that type: planets for landing, ships for boarding, bullets for damage, small
        /// asteroids for harvesting.
        /// </summary>
        private unsafe bool OnShipCollsion(Geom geom1, Geom geom2, ContactList contactList)
        {
            // Starts from geom2's own type, then lets the body's Tag and then the geom's Tag
            // override it by runtime class. Any Ship, friend or foe, maps to EnemyShip_02.
            PUGameTypes gameTypeID = geom2.MyObjectType;
            if (geom2.Body.Tag is Bullet)
            {
                gameTypeID = PUGameTypes.Bullet;
            }
            else if (geom2.Body.Tag is Planet)
            {
                gameTypeID = PUGameTypes.Base; 
            }
            else if (geom2.Body.Tag is Ship)
            {
                gameTypeID = PUGameTypes.EnemyShip_02; 
            }
            else if (geom2.Body.Tag is Asteroid)
            {
                gameTypeID = PUGameTypes.Asteroid;
            }
            else if (geom2.Tag is Bullet)
            {
                gameTypeID = PUGameTypes.Bullet;
            }
            else if (geom2.Tag is Planet)
            {
                gameTypeID = PUGameTypes.Base;
            }
            else if (geom2.Tag is Ship)
            {
                gameTypeID = PUGameTypes.EnemyShip_02;
            }
            else if (geom2.Tag is Asteroid)
            {
                gameTypeID = PUGameTypes.Asteroid;
            }

            // The ship on this side of the contact, read from geom1's body Tag or else its geom
            // Tag. The bullet branch reads and writes through it.
            Ship ownShip = (Ship) geom1.Body.Tag ?? (Ship) geom1.Tag;
            switch (gameTypeID)
            {
                // The planet is always taken from geom2's body Tag, even when the type was found
                // on the geom Tag.
                case PUGameTypes.Base:
                    Planet myPlanet = new Planet();
                    myPlanet = (Planet) geom2.Body.Tag;

                    // Landing requires a player ship with the hyperdrive off, no window open,
                    // landing heat at 0 or below, a planet that is neither a black hole nor an
                    // asteroid field, and A pressed this frame.
                    if (this.PlayerOwned && !Player.GET.MyShip.WARPIsHyperDriveActive && !g_WindowManager.GET.AnyWindowsOpen() && (Player.GET.PlanetLandingHeat <= 0f) 
                        && myPlanet.PlanetInfo.MyType != e_PlanetType.BLACKHOLE && myPlanet.PlanetInfo.MyType != e_PlanetType.Asteroids
                        && (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed))
                    {
                        // The speed test uses the player's ship, not this one. Below 2 the landing
                        // goes ahead; anything faster only prints a message.
                        if (Player.GET.MyShip.Body.LinearVelocity.Length() < 2f)
                        {
                            // The planet must already be the HUD's locked target: the interface
                            // must be in TARGETPLANET and the targeted planet's name must match.
                            // Otherwise the player gets a hint instead of a landing.
                            if (g_Hud.GET.InterfaceState != e_InterfaceState.TARGETPLANET || g_GalaxyManager.GET.GetStats(g_Hud.GET.CurrentTargetedPlanet).PlanetName != myPlanet.PlanetInfo.PlanetName)
                            {

                                // The first miss shows the tutorial text and sets the flag. Every
                                // later miss names the planet in a short message.
                                if (!Player.GET.TutLockOnPlanet)
                                {
                                    Player.GET.TutLockOnPlanet = true;

                                    g_Textor.GET.CueTutorialText("You must lock-on to Planets before landing", "Hold Right Bumper for the Closest Planet.");
                                }
                                else
                                {
                                    g_Textor.GET.AddAndMoveAllDown(string.Concat(new object[] { "You must lock-on to ", myPlanet.PlanetInfo.PlanetName, " before landing!" }));
                                }
                            }
                            else
                            {
                                //land on planet here
                                Player.GET.PlanetLandingHeat = 1f;
                                // Heat was just set to 1, which blocks this landing branch until
                                // it drops to 0 or below. The landing is counted and logged before
                                // the game is saved.
                                g_WindowManager.GET.OpenPlanetMenu(ref myPlanet.PlanetInfo);
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuShipLanding);
                                Player.GET.AwardData.Planets++;
                                Player.GET.PlayerActions.Add(new PlayerAction(DateTime.Now, "Landed on " + myPlanet.PlanetInfo.Get_PlanetName()));
                                g_SaveState.GET.SaveGame();
                            }
                        }
                        else
                        {
                            //ship too fast to land
                            g_Textor.GET.AddAndMoveAllDown("You are moving to fast to land");
                        }
                    }
                    return false;

                case PUGameTypes.EnemyShip_01:
                case PUGameTypes.EnemyShip_02:
                case PUGameTypes.EnemyShip_03:
                case PUGameTypes.EnemyShip_04:
                case PUGameTypes.EnemyShip_05:
                case PUGameTypes.EnemyShip_06:
                case PUGameTypes.EnemyShip_07:
                case PUGameTypes.AllyShip_01:
                case PUGameTypes.AllyShip_02:
                    Ship attackingShip;

                    // The other ship is always read from geom2's body Tag. A null Tag throws
                    // rather than being skipped.
                    attackingShip = (Ship)geom2.Body.Tag;
                    if (attackingShip == null)
                    {
                        throw new NotImplementedException("Ship Tag could not be resolved");
                    }
                    if (this.PlayerOwned)
                    {
                        if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && attackingShip.IsShipDisabled && attackingShip.Data.Hull >= 0f)
                        {
                            // Boarding pays out for a disabled ship whose Hull is still 0 or
                            // above. For example, ShieldMax 100, HullMax 200, MaxSpeed 2,
                            // TurnSpeed 3, fuel 50, Mass 10 and Scale 1 give 500 + 600 + 18 + 50 +
                            // 20 + 20000 = 21188 before BoardShip's type multiplier. Setting Hull
                            // to −1 afterwards marks the ship as dead and stops a second boarding.
                            float moneyToGive = attackingShip.Data.ShieldMax*5f + attackingShip.Data.HullMax*3f +
                                                attackingShip.Data.MaxSpeed*attackingShip.Data.TurnSpeed*3f;
                            moneyToGive += attackingShip.Data.CurrentFuel*1f;
                            moneyToGive += attackingShip.Data.Mass*2f;
                            moneyToGive += attackingShip.Data.Scale*20000f;
                            this.BoardShip(attackingShip.Data, moneyToGive);
                            attackingShip.Data.Hull = -1f;
                        }
                    }
                    else if (attackingShip.PlayerOwned && (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed) && this.IsShipDisabled && this.Data.Hull >= 0f)
                    {
                        // The mirror case, for the contact delivered to the disabled ship itself
                        // when the other side is the player. The formula is the same except that
                        // fuel is weighted × 2 instead of × 1.
                        float boardingValue = (this.Data.ShieldMax*5f) + (this.Data.HullMax*3f);
                        boardingValue += (this.Data.MaxSpeed*this.Data.TurnSpeed)*3f;
                        boardingValue += this.Data.CurrentFuel*2f;
                        boardingValue += this.Data.Mass*2f;
                        boardingValue += this.Data.Scale*20000f;
                        this.BoardShip(this.Data, boardingValue);
                        this.Data.Hull = -1f;
                    }
                    break;
                // Bullet hits. The bullet is taken from geom2's body Tag, and its MyOwner pointer
                // leads to the data of the ship that fired it.
                case PUGameTypes.Bullet:
                    Bullet myBullet = new Bullet();
                    myBullet = (Bullet) geom2.Body.Tag;
                    // Player side: the player's own bullets are ignored. Enemy bullets shake the
                    // camera, rumble the controller, play a sound, flash particles and stage
                    // damage.
                    if (ownShip.PlayerOwned)
                    {
                        if (myBullet.MyOwner->IsPlayer)
                        {
                            return false;
                        }
                        // A hit whose Damage exceeds the remaining shields swaps to the smaller
                        // hull outline. This is checked only when shields are above zero before
                        // the hit.
                        if (ownShip.Data.Shields > 0f)
                        {
                            float remainingShields = ownShip.Data.Shields;
                            remainingShields -= myBullet.Damage;
                            if (remainingShields < 0f)
                            {
                                this.Geom.SetVertices(this.ShipVerts);
                            }
                        }
                        g_Hud.GET.FadeHudTimer = 10f;
                        g_Controller.Get.AddForce((myBullet.Damage + myBullet.HullDamage)/100f,
                                                  (myBullet.Damage + myBullet.HullDamage)/100f); //vibrate controller
                        g_Camera.GET.Shake((myBullet.Damage + myBullet.HullDamage)/100f);
                        // The player's staged shield damage is a third of the bullet's Damage,
                        // while hull damage is taken in full. A flash of strength 1 is added only
                        // when the two staged values sum to more than 20.
                        ownShip.ShieldDamageToBeApplyed = myBullet.Damage/3f;
                        ownShip.HullDamageToBeApplyed = myBullet.HullDamage;
                        if ((ownShip.ShieldDamageToBeApplyed + ownShip.HullDamageToBeApplyed) > 20f)
                        {
                            ownShip.ShieldHits.Add(new ShieldHit(1f, myBullet.Body.Rotation));
                        }
                        // The player hears a laser-specific cue for laser hits. Enemy ships use
                        // the small-hit cue for lasers further down.
                        switch (myBullet.Name)
                        {
                            case e_WeaponType.EnemyLaserRed:
                            case e_WeaponType.EnemyLaserBlue:
                            case e_WeaponType.EnemyLaserYellow:
                            case e_WeaponType.EnemyLaserGreen:
                            case e_WeaponType.EnemyLaserReallyBlue:
                                //hit with laser;
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitLaser);
                                break;
                            case e_WeaponType.EnemyRailBlue:
                            case e_WeaponType.EnemyRailRed:
                            case e_WeaponType.EnemyRailYellow:
                                //hit with rail
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitRail);
                                break;
                            case e_WeaponType.EnemyMachineRed:
                            case e_WeaponType.EnemyMachineBlue:
                            case e_WeaponType.EnemyMachineGreen:
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitSmall);
                                break;
                            default:
                                //hit with other 
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitLarge);
                                break;
                        }
                        // Torpedoes, rockets, grenades and the grav weapon get no impact flash
                        // here; every other type gets a white burst at the bullet.
                        switch (myBullet.Name)
                        {
                            case e_WeaponType.EnemyPCTorpedoBlue:
                            case e_WeaponType.EnemyPCTorpedoRed:
                            case e_WeaponType.EnemyPCTorpedoGreen:
                            case e_WeaponType.EnemyGravGen:
                            case e_WeaponType.EnemyKineticGrenadeLauncher:
                            case e_WeaponType.EnemyRocketBlue:
                            case e_WeaponType.EnemyRocketGreen:
                            case e_WeaponType.EnemyRocketRed:
                            case e_WeaponType.EnemyRocketYellow:
                                //explosion
                                break;

                            default:
                                g_ParticleManager.GET.SpawnExplosion(1.6f, g_Math.GET.GetRandomFloat(0.2f, 0.6f),
                                                                     new Color(0xff, 0xff, 0xff, 180), myBullet.Body.position,
                                                                     0f);
                                break;
                        }
                        myBullet.Kill();
                    }
                    else
                    {
                        // Enemy side: a bullet whose owner index matches this ship is ignored
                        // unless the owner is the player.
                        if ((myBullet.MyOwner->MyShipIndex == ownShip.Data.MyShipIndex) && !myBullet.MyOwner->IsPlayer)
                        {
                            return false;
                        }
                        if (ownShip.Data.Shields > 0f)
                        {
                            float shieldsLeft = ownShip.Data.Shields;
                            shieldsLeft -= myBullet.Damage;
                            if (shieldsLeft < 0f)
                            {
                                this.Geom.SetVertices(this.ShipVerts);
                            }
                        }
                        // Goes through the setter, so the owner is only recorded in the attacker
                        // slots.
                        ownShip.GetAttackingShip = myBullet.MyOwner;
                        ownShip.AmIUnderAttack = true;
                        if (ownShip.CurrentAttackingShip == null)
                        {
                            ownShip.CurrentAttackingShip = myBullet.MyOwner;
                        }
                        // Reached with null only when the bullet has no owner. The setter has
                        // already stored nothing in that case, so the hit is dropped here.
                        if (ownShip.CurrentAttackingShip == null)
                        {
                            return false;
                        }
                        // This keys off the first recorded attacker, not necessarily this bullet's
                        // owner. When that is the player, the HUD switches to the attack view of
                        // this ship.
                        if (ownShip.CurrentAttackingShip->IsPlayer)
                        {
                            g_Hud.GET.FadeHudTimer = 10f;
                            g_Hud.GET.hasChanged2 = true;
                            g_Hud.GET.InterfaceState = e_InterfaceState.TARGETATTACK;
                            int enemyIndex = -1;
                            // Scans 0x20 (32) enemy slots by reference to find this ship and sizes
                            // the HUD's shield and armour bars to its maximums.
                            for (int i = 0; i < 0x20; i++)
                            {
                                if (ReferenceEquals(g_EnemyManager.GET.EnemiesArray[i].Ship, ownShip))
                                {
                                    enemyIndex = i;
                                    g_Hud.GET.EnemyShields.MaxValue = g_EnemyManager.GET.EnemiesArray[i].Ship.Data.ShieldMax;
                                    g_Hud.GET.EnemyArmor.MaxValue = g_EnemyManager.GET.EnemiesArray[i].Ship.Data.HullMax;
                                    break;
                                }
                            }
                            if (enemyIndex != -1)
                            {
                                bool notListed = true;
                                for (int j = 0; j < g_Hud.GET.ClosestShipIndicies.Count; j++)
                                {
                                    if (g_Hud.GET.ClosestShipIndicies[j].Index == enemyIndex)
                                    {
                                        g_Hud.GET.CurrentEnemyIndex = j;
                                        notListed = false;
                                        break;
                                    }
                                }
                                // When this enemy is missing from the HUD's nearest-ship list, the
                                // list is rebuilt and searched once more for the current index.
                                if (notListed)
                                {
                                    g_Hud.GET.ClosestShipIndicies = g_Hud.GET.GetOrderedEnemys();
                                    for (int k = 0; k < g_Hud.GET.ClosestShipIndicies.Count; k++)
                                    {
                                        if (g_Hud.GET.ClosestShipIndicies[k].Index == enemyIndex)
                                        {
                                            g_Hud.GET.CurrentEnemyIndex = k;
                                            notListed = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Predicts whether this hit kills, without changing Shields or Hull.
                            // Once shields fall below zero, half the shield damage plus the hull
                            // damage come off the hull. For example, Shields 10, Hull 30, Damage
                            // 40 and HullDamage 15 give 30 − 20 − 15 = −5, which counts as a kill.
                            float shieldsAfterDamage = ownShip.Data.Shields;
                            float hullAfterDamage = ownShip.Data.Hull;
                            ownShip.ShieldDamageToBeApplyed = myBullet.Damage;
                            ownShip.HullDamageToBeApplyed = myBullet.HullDamage;
                            // Flash strength by damage band: above 7 and below 20 → damage / 20;
                            // above 20 and below 50 → damage / 50; above 50 → damage / 150. Damage
                            // of 30 gives 0.6, which fades in 300 ms. Exactly 20, exactly 50, or 7
                            // and under add no flash.
                            if (ownShip.ShieldDamageToBeApplyed > 7f && ownShip.ShieldDamageToBeApplyed < 20f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/20f, myBullet.Body.Rotation));
                            }
                            if (ownShip.ShieldDamageToBeApplyed > 20f && ownShip.ShieldDamageToBeApplyed < 50f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/50f, myBullet.Body.Rotation));
                            }
                            if (ownShip.ShieldDamageToBeApplyed > 50f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/150f, myBullet.Body.Rotation));
                            }
                            shieldsAfterDamage -= ownShip.ShieldDamageToBeApplyed;
                            if (shieldsAfterDamage < 0f)
                            {
                                hullAfterDamage -= ownShip.ShieldDamageToBeApplyed/2f;
                                hullAfterDamage -= ownShip.HullDamageToBeApplyed;
                            }
                            // On a predicted kill by the player, an award is activated, the enemy
                            // selection is cleared and the kill is logged by ship name.
                            if (hullAfterDamage < 0f)
                            {
                                g_Award.GET.ActivateAward(AwardName.YippyKaiAyMotherfucker);
                                g_Hud.GET.DeselectEnemys();
                                Player.GET.PlayerActions.Add(new PlayerAction(DateTime.Now,
                                                                              "Killed a " +
                                                                              g_EnumTranslator.GetShipName(
                                                                                  ownShip.Data.ShipFaction,
                                                                                  ownShip.Data.ShipType)));
                            }
                        }
                        else
                        {
                            // Hits from non-player attackers stage the full damage and flashes,
                            // with no HUD or kill prediction.
                            ownShip.ShieldDamageToBeApplyed = myBullet.Damage;
                            ownShip.HullDamageToBeApplyed = myBullet.HullDamage;
                            if (ownShip.ShieldDamageToBeApplyed > 7f && ownShip.ShieldDamageToBeApplyed < 20f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/20f, myBullet.Body.Rotation));
                            }
                            if (ownShip.ShieldDamageToBeApplyed > 20f && ownShip.ShieldDamageToBeApplyed < 50f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/50f, myBullet.Body.Rotation));
                            }
                            if (ownShip.ShieldDamageToBeApplyed > 50f)
                            {
                                ownShip.ShieldHits.Add(new ShieldHit(ShieldDamageToBeApplyed/150f, myBullet.Body.Rotation));
                            }
                        }
                        switch (myBullet.Name)
                        {
                            case e_WeaponType.EnemyLaserRed:
                            case e_WeaponType.EnemyLaserBlue:
                            case e_WeaponType.EnemyLaserYellow:
                            case e_WeaponType.EnemyLaserGreen:
                            case e_WeaponType.EnemyLaserReallyBlue:
                                //hit with laser;
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitSmall);
                                break;
                            case e_WeaponType.EnemyRailBlue:
                            case e_WeaponType.EnemyRailRed:
                            case e_WeaponType.EnemyRailYellow:
                                //hit with rail
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitRail);
                                break;
                            case e_WeaponType.EnemyMachineRed:
                            case e_WeaponType.EnemyMachineBlue:
                            case e_WeaponType.EnemyMachineGreen:
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitSmall);
                                break;
                            default:
                                //hit with other 
                                g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsShip.HitLarge);
                                break;
                        }
                        switch (myBullet.Name)
                        {
                            case e_WeaponType.EnemyPCTorpedoBlue:
                            case e_WeaponType.EnemyPCTorpedoRed:
                            case e_WeaponType.EnemyPCTorpedoGreen:
                            case e_WeaponType.EnemyGravGen:
                            case e_WeaponType.EnemyKineticGrenadeLauncher:
                            case e_WeaponType.EnemyRocketBlue:
                            case e_WeaponType.EnemyRocketGreen:
                            case e_WeaponType.EnemyRocketRed:
                            case e_WeaponType.EnemyRocketYellow:
                                //explosion
                                break;

                            default:
                                g_ParticleManager.GET.SpawnExplosion(1.6f, g_Math.GET.GetRandomFloat(0.2f, 0.6f),
                                                                     new Color(0xff, 0xff, 0xff, 150), myBullet.Body.position,
                                                                     0f);
                                break;
                        }
                        myBullet.Kill();
                    }
                    // Reached only for hits that weren't ignored, on either side.
                    ownShip.ShieldHitFade += myBullet.Damage;
                    break;

                // The asteroid is taken from geom2's body Tag, and a null Tag throws.
                case PUGameTypes.Asteroid:
                    Asteroid myAsteroid = new Asteroid(9999999, false);
                    myAsteroid = (Asteroid) geom2.Body.Tag;
                    if (myAsteroid == null)
                    {
                        throw new NotImplementedException("Asteroid Tag could not be resolved");
                    }
                    // Only the player harvests, and only fragments with SpriteSize below 0.5. The
                    // first harvest also sets two tutorial flags and shows a hint.
                    if (this.PlayerOwned && (myAsteroid.SpriteSize < 0.5f))
                    {
                        if (!Player.GET.TutGoHarvestSell)
                        {
                            Player.GET.TutGoHarvestSell = true;
                            Player.GET.TutGoHarvest = true;
                            g_Textor.GET.CueTutorialText("You harvested Asteroid fragments!", "Press BACK to see what you got!");
                        }

                        // The stock amount is SpriteSize × 10 truncated; 0.45 gives 4. Each listed
                        // type maps to its market item, and any other type does nothing.
                        switch (myAsteroid.Type)
                        {
                            case e_AsteroidTypes.FUEL_TANK:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.UNPROCESSED_FUEL, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.ORE:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.ORE, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.URANIUM:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.URANIUM, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.ADAMANTUM:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.ADAMANTUM, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.CRYSTAL:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.CRYSTAL, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.TRINIUM:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.TRINIUM, (int)(myAsteroid.SpriteSize * 10f)));
                                break;

                            case e_AsteroidTypes.ARALDYTE:
                                this.KillAsteroid(myAsteroid, Player.GET.AddStockFromAsteroids(e_MarketItemType.ARALDYTE_ORE, (int)(myAsteroid.SpriteSize * 10f)));
                                break;
                        }
                    }
                    break;
            }
            return false;
        }
        
        /// <summary>
        /// Pays the player for a boarded ship. The value is scaled by hull type (shuttle 0.7 up to
        /// dreadnaught 4, any other type unchanged), floored to whole hundreds, credited, announced
        /// and logged.
        /// </summary>
        private void BoardShip(str_ShipData Data, float MoneyToGive)
        {
            switch (Data.ShipType)
            {
                case e_ShipType.SHUTTLE:
                    MoneyToGive *= 0.7f;
                    break;

                case e_ShipType.FIGHTER:
                    MoneyToGive *= 1.1f;
                    break;

                case e_ShipType.GUNSHIP:
                    MoneyToGive *= 1.3f;
                    break;

                case e_ShipType.FRIGATE:
                    MoneyToGive *= 1.7f;
                    break;

                case e_ShipType.DESTROYER:
                    MoneyToGive *= 2f;
                    break;

                case e_ShipType.CRUISER:
                    MoneyToGive *= 2.2f;
                    break;

                case e_ShipType.DREADNAUGHT:
                    MoneyToGive *= 4f;
                    break;
            }
            // Rounds down to hundreds. For example, 21188 × 1.1 for a fighter is 23306.8; divided
            // by 100 and truncated that is 233, so the reward is 23300.
            MoneyToGive /= 100f;
            int reward = ((int)MoneyToGive) * 100;
            Player.GET.Credits += reward;
            g_Textor.GET.AddAndMoveAllDown("You just pirated $" + reward);
            Player.GET.AwardData.ShipsBoarded++;
            Player.GET.PlayerActions.Add(new PlayerAction(DateTime.Now,
                                                          string.Concat("Boarded a ",
                                                                        g_EnumTranslator.GetShipName(Data.ShipFaction, Data.ShipType),
                                                                        " for $", reward)));
        }

        /// <summary>
        /// The fragment is removed only when the stock call passed in returned true; otherwise it
        /// stays in the field.
        /// </summary>
        private void KillAsteroid(Asteroid myAsteroid, bool Kill)
        {
            if (Kill)
            {
                myAsteroid.Kill(false);
            }
        }
        
    }
}
