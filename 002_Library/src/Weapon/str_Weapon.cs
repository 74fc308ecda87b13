/*
 * Describes a ship's weapon slot layout and the state of one weapon. A weapon is prepared by
 * StartUp or StartupXML. Shoot checks that it is active, cool and loaded, then fills
 * m_BulletReference with spawn position, velocity offset and owner, and raises heat. Update cools
 * it each frame in proportion to how many stacked copies are active. Stacked copies share one
 * struct: m_StackQuantity counts them and m_DeactivatedInStack counts switched-off ones, which
 * Activate, Deactivate and RemoveWeapon adjust.
 */
using System;
using Microsoft.Xna.Framework;
using Library.Helper;
using Library.Ships;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework.Content;

namespace Library.Weapon
{
    public partial struct str_WeaponGroupItem
    {
        public int m_LeftSlots;
        public int m_RightSlots;
        public int m_CenterSlots;
        public int m_MaxActiveLeft;
        public int m_MaxActiveRight;
        public int m_MaxActiveTurret;
        public e_WeaponType m_Turret0;
        public e_WeaponType m_Turret1;
        public e_WeaponType m_Turret2;
        public e_WeaponType m_Turret3;
        public e_WeaponType m_Right0;
        public e_WeaponType m_Right1;
        public e_WeaponType m_Right2;
        public e_WeaponType m_Right3;
        public e_WeaponType m_Right4;
        public e_WeaponType m_Right5;
        public e_WeaponType m_Right6;
        public e_WeaponType m_Left0;
        public e_WeaponType m_Left1;
        public e_WeaponType m_Left2;
        public e_WeaponType m_Left3;
        public e_WeaponType m_Left4;
        public e_WeaponType m_Left5;
        public e_WeaponType m_Left6;
    
        /// <summary>
        /// Writes EMPTYSLOT through the pointers returned by the slot getters: indices 0 to 6 on
        /// each side, matching the seven Left and Right fields, and 0 to 3 for the four turrets.
        /// </summary>
        unsafe public void SetAllEmpty() { for (int i = 0; i < 7; ++i) { *GetLeftWeapon(i) = e_WeaponType.EMPTYSLOT; *GetRightWeapon(i) = e_WeaponType.EMPTYSLOT; } for (int i = 0; i < 4; ++i) { *GetTurretWeapon(i) = e_WeaponType.EMPTYSLOT; } }
    }

    public struct str_Weapon
    {
        //  Bools.
        [ContentSerializerIgnore]
        private bool m_IsActive;
        //  Is this weapon active.

        //  Enums.
        [ContentSerializerIgnore]
        private e_ShipFaction m_OwnerAlliance;
        //  Don't shoot on our own side.

        //  Floats.
        [ContentSerializerIgnore]
        private float m_CurrentHeat;
        //  Time before it can shoot again.
        //  Location Enum

        [ContentSerializerIgnore]
        public bool m_ReadyToFire;
        [ContentSerializerIgnore]
        public e_WeaponLocation m_WeaponLocation;
        [ContentSerializerIgnore]
        public int m_IsActiveRating;
        [ContentSerializerIgnore]
        public int m_AmmoLeft;
        [ContentSerializerIgnore] 
        public int m_StackQuantity;
        [ContentSerializerIgnore] 
        public int m_DeactivatedInStack;


        //  Enums.
        public e_WeaponType m_WeaponType;
        //  Which type of weaponry this is.

        //  Ints.
        public int m_WeaponValue;

        //  Floats.
        public float m_MaxHeat;
        //  How long it takes to reload. .
        public bool m_AmmoBased;
        //  If this weapon should have a set amount of ammo.
        public float m_BulletSpeed;
        //  How fast do the bullets travel when spawned.
        public float m_Accuracy;
        //  What is the firing inaccuracy. high = inaccurate.

        //  Structs.
        public str_BulletData m_BulletReference;
        //  What bullets will be spawned.

        //  End of Variables.

        public bool IsActive() 
        {
            //if the weapon has no heat it cant fire.
            if (m_MaxHeat == -999) { return false; }
            return m_IsActive;
        }

        public e_WeaponType GetWeaponType() { return m_WeaponType; }

        public e_WeaponLocation Get_WeaponLocation() { return m_WeaponLocation; }

        public str_BulletData GetBulletReference() { return m_BulletReference; }

        /// <summary>
        /// Kill runs last and resets location, type, stats and bullet data. Only the owner alliance
        /// and the freshly created bullet data survive the earlier assignments.
        /// </summary>
        public void StartUp( e_ShipFaction in_OwnerAlliance )
        {
            m_WeaponLocation = e_WeaponLocation.LEFTWEAPON;
            m_StackQuantity = 0;
            m_WeaponType = e_WeaponType.UNSET;
            m_OwnerAlliance = e_ShipFaction.UNSET;
            m_BulletReference = new str_BulletData();
            m_OwnerAlliance = in_OwnerAlliance;
            Kill();
        }

        public void Update( GameTime in_GameTime )
        {
            //  Reduce the current time the weapon has been firing.
            if(m_CurrentHeat > 0)
            {
                // Heat drops by 2 per elapsed millisecond for each active copy. Example: heat 500,
                // two copies, none off, 16 ms frame gives 64 per frame, so the weapon is cool
                // after 8 frames. A value pushed below zero is clamped on the next call.
                m_CurrentHeat -= (in_GameTime.ElapsedRealTime.Milliseconds) * 2 * (m_StackQuantity - m_DeactivatedInStack);
            }
            else if ( m_CurrentHeat < 0 )
            {
                m_CurrentHeat = 0;
            }
        }

        /// <summary>
        /// Uses the ALL quick-mod state, which makes the weapon 10 percent slower to cool.
        /// </summary>
        unsafe public bool Shoot( Vector2 in_SpawnPosition, Vector2 in_HostOffset, float in_DirectionRadians, str_ShipData* in_Host )
        {
            return Shoot(in_SpawnPosition, in_HostOffset, in_DirectionRadians, in_Host, e_QuickModState.ALL);
        }

        unsafe public bool Shoot( Vector2 in_SpawnPosition, Vector2 in_HostOffset, float in_DirectionRadians, str_ShipData* in_Host, e_QuickModState in_QuickModState)
        {
            // Every rejection returns before any state changes, so a failed shot costs neither
            // heat nor ammo.
            if( !IsActive() )
            {
                return false;
            }

            if( m_CurrentHeat > 0 )
            {
                return false;
            }

            if( m_AmmoBased && m_AmmoLeft <= 0 )
            {
                return false;
            }

            if( e_WeaponType.EMPTYSLOT == m_WeaponType )
            {
                return false;
            }

            if( e_WeaponType.UNSET == m_WeaponType )
            {
                return false;
            }

            if( e_WeaponType.ERROR == m_WeaponType )
            {
                return false;
            }

            //  Shoot a bullet.

            float Accuracy = 0;
            // Only player-owned shots get random spread, of plus or minus (m_CurrentAccuracy times
            // m_Accuracy) degrees. Example: 2 and 3 give up to 6 degrees either way. Other hosts
            // fire exactly along in_DirectionRadians.
            if( (*in_Host).m_IsPlayer )
            {
                Accuracy = MathHelper.ToRadians((*in_Host).m_CurrentAccuracy * m_Accuracy);
            }
            float Spread = g_Math.GetInstance.GetRandomFloat( -Accuracy, Accuracy );

            m_BulletReference.m_Offset = g_Math.GetInstance.GetOffset( in_DirectionRadians + Spread, m_BulletSpeed );
            m_BulletReference.m_HostOffset = in_HostOffset;
            m_BulletReference.m_Position = in_SpawnPosition;
            m_BulletReference.m_MyOwner = in_Host;

            float heat = m_MaxHeat;

            // Scales the heat set after a shot. With m_MaxHeat 500, WEAPONS gives 312.5, ALL gives
            // 550, and any other state gives about 714, so WEAPONS fires fastest.
            switch (in_QuickModState)
            {
                case e_QuickModState.WEAPONS:
                    heat /= 1.6f;
                    break;
                case e_QuickModState.ALL:
                    heat *= 1.1f;
                    break;
            default:
                    heat /= 0.7f;
                    break;
            }

            m_CurrentHeat = heat;

            if (m_AmmoBased)
            {
                m_AmmoLeft--;
            }

            return true;
        }

        /// <summary>
        /// Aiming overload that leads a moving target, and it gives spread to every host. Only the
        /// active flag, heat and ammo are checked here, heat is set to the full m_MaxHeat without
        /// quick-mod scaling, and m_ReadyToFire is raised on success.
        /// </summary>
        public unsafe bool Shoot(Vector2 in_SpawnPosition, Vector2 in_HostOffset, Vector2 in_TargetPosition, Vector2 in_TargetOffset, GameTime in_GameTime, str_ShipData* in_Host)
        {
            if (m_IsActive == true && m_CurrentHeat <= 0)
            {
                if (m_AmmoBased)
                {
                    if (m_AmmoLeft <= 0)
                    {
                        return false;
                    }
                }

                // Target velocity relative to the shooter, turned into a per-millisecond value by
                // dividing by the frame time.
                Vector2 targetTrajectory = in_TargetOffset - in_HostOffset;
                double actualLength = g_Math.GetInstance.GetActualDistance(in_SpawnPosition, in_TargetPosition);
                targetTrajectory /= in_GameTime.ElapsedRealTime.Milliseconds;
                // Bullet speed per millisecond, with the shooter's own speed added. Flight time is
                // the distance divided by this. Example: distance 400, bullet speed 8 per frame
                // over 16 ms, host still, gives 0.5 per ms and 800 ms. A relative drift of 16 per
                // frame then moves the aim point 800 units ahead.
                double speed = m_BulletSpeed;
                speed /= in_GameTime.ElapsedRealTime.Milliseconds;
                speed += (in_HostOffset.Length() / in_GameTime.ElapsedRealTime.Milliseconds);
                double time = actualLength / speed;
                double timeMulti = 1 * time;
                double angleRadian = g_Math.GetInstance.AngleRadianReleventTo(in_SpawnPosition, in_TargetPosition + (targetTrajectory * (float)timeMulti));
                // The angle from AngleRadianReleventTo is turned back by 90 degrees before
                // GetOffset uses it.
                angleRadian -= MathHelper.ToRadians(90f);


                float Spread = MathHelper.ToRadians(m_Accuracy);
                angleRadian += g_Math.GetInstance.GetRandomFloat(-Spread, Spread);

                m_BulletReference.m_Offset = g_Math.GetInstance.GetOffset((float)angleRadian, m_BulletSpeed);
                m_BulletReference.m_HostOffset = in_HostOffset;
                m_BulletReference.m_Position = in_SpawnPosition;
                m_BulletReference.m_MyOwner = in_Host;
                m_CurrentHeat = m_MaxHeat;
                if (m_AmmoBased)
                {
                    m_AmmoLeft--;
                }
                m_ReadyToFire = true;
                return true;
            }
            return false;
        }

        public bool IsEmpty()
        {
            if( m_WeaponType == e_WeaponType.UNSET || m_WeaponType == e_WeaponType.EMPTYSLOT )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Range is speed times lifespan times 100. Example: speed 5 and lifespan 2 give 1000.
        /// </summary>
        public float GetBulletRange() { return m_BulletSpeed * ( m_BulletReference.m_LifeSpan * 100 ); }

        /// <summary>
        /// Shots per second is 1000 divided by m_MaxHeat, truncated. Example: 250 gives 4.
        /// </summary>
        public int GetFireRatePerSecond() { float number = 1000 / m_MaxHeat; return (int)number; }

        /// <summary>
        /// Returns the absolute value of (m_Accuracy in radians minus 1), times 100, truncated.
        /// Example: 0 degrees gives 100 and 30 degrees gives 47.
        /// </summary>
        public int Get_AccuracyPercentage() 
        { 
            float accuracy = MathHelper.ToRadians( m_Accuracy ); 
            float number = g_Math.GetInstance.PercentMultiplier( MathHelper.Pi, accuracy );
            accuracy--;
            number = (float)Math.Abs( accuracy );
            number *= 100;
            return (int)number; 
        }

        public bool IsAmmoBased{get{return m_AmmoBased;}}
        /// <summary>
        /// Non-ammo weapons report -9999 instead of a count.
        /// </summary>
        public int GetAmmoLeft{get{if(IsAmmoBased){return m_AmmoLeft;} return -9999;}}

        /// <summary>
        /// With at least one copy, a call first undoes one deactivation. The active flag and rating
        /// 1 are set only when no copy is switched off.
        /// </summary>
        public void Activate()
        {
            if (m_StackQuantity >= 1)
            {
                if (0 < m_DeactivatedInStack)
                {
                    m_DeactivatedInStack--;
                }
                else
                {
                    m_IsActive = true;
                    m_IsActiveRating = 1;
                }
            }
        }

        /// <summary>
        /// Each call adds one to the switched-off count while it is not above the stack size. The
        /// active flag and rating drop to 0 only once it is above.
        /// </summary>
        public void Deactivate()
        {
                if (m_StackQuantity >= 1)
                {
                    if (m_DeactivatedInStack <= m_StackQuantity)
                    {
                        m_DeactivatedInStack++;
                    }
                    else
                    {
                        m_IsActive = false;
                        m_IsActiveRating = 0;
                    }
                }
        }

        /// <summary>
        /// Prepares a weapon whose stats came from content. Type, heat limit, speed and accuracy
        /// are kept; runtime state is reset. It starts inactive, cool and with no ammo, and the
        /// bullet is marked alive and tagged with the owner's alliance.
        /// </summary>
        public void StartupXML( e_ShipFaction in_OwnerAlliance, e_WeaponLocation in_Location )
        {
            m_OwnerAlliance = in_OwnerAlliance;
            m_WeaponLocation = in_Location;
            m_OwnerAlliance = in_OwnerAlliance;
            m_IsActiveRating = 99;
            m_IsActive = false;
            m_AmmoLeft = 0;
            m_CurrentHeat = 0;
            m_BulletReference.m_Position = Vector2.Zero;
            m_BulletReference.m_Offset = Vector2.Zero;
            m_BulletReference.m_IsAlive = true;
            m_BulletReference.m_Alliance = in_OwnerAlliance;
        }

        /// <summary>
        /// Removing one of several copies keeps the switched-off count within the new quantity.
        /// Removing the last copy empties the slot but keeps its location.
        /// </summary>
        public void RemoveWeapon()
        {
            if (m_StackQuantity > 1)
            {
                m_StackQuantity--;

                if (m_DeactivatedInStack > m_StackQuantity)
                {
                    m_DeactivatedInStack--;
                }
            }
            else
            {
                SetEmptySlot();
            }
        }

        //KILL EVERYTHING!
        public void Kill()
        {
            m_WeaponLocation = e_WeaponLocation.UNSET;
            m_WeaponValue = 99999;
            m_IsActive = false;
            m_WeaponType = e_WeaponType.UNSET;
            m_IsActiveRating = 99;
            m_CurrentHeat = 0;
            m_MaxHeat = 0;
            m_Accuracy = 0;
            m_AmmoBased = false;
            m_DeactivatedInStack = 0;
            m_StackQuantity = 0;
            m_BulletSpeed = 0;
            m_BulletReference.m_Position = Vector2.Zero;
            m_BulletReference.m_Offset = Vector2.Zero;
            m_BulletReference.m_LifeSpan = 0;
            m_BulletReference.m_IsAlive = false;
            m_BulletReference.m_Damage = 0;
            m_BulletReference.m_ArmourDamage = 0;
            m_BulletReference.m_Alliance = e_ShipFaction.UNSET;
        }

        public void SetEmptySlot()
        {
            m_WeaponValue = 99999;
            m_IsActive = false;
            m_WeaponType = e_WeaponType.EMPTYSLOT;
            m_IsActiveRating = 99;
            m_CurrentHeat = 0;
            m_MaxHeat = 0;
            m_Accuracy = 0;
            m_AmmoBased = false;
            m_DeactivatedInStack = 0;
            m_StackQuantity = 0;
            m_BulletSpeed = 0;
            m_BulletReference.m_Position = Vector2.Zero;
            m_BulletReference.m_Offset = Vector2.Zero;
            m_BulletReference.m_LifeSpan = 0;
            m_BulletReference.m_IsAlive = false;
            m_BulletReference.m_Damage = 0;
            m_BulletReference.m_ArmourDamage = 0;
            m_BulletReference.m_Alliance = e_ShipFaction.UNSET;
        }
    }
}
