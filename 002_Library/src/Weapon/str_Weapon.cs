/*
 * Describes a ship's weapon slot layout and the state of one weapon. A weapon is prepared by
 * StartUp or StartupXML. Shoot checks that it is active, cool and loaded, then fills
 * BulletReference with spawn position, velocity offset and owner, and raises heat. Update cools
 * it each frame in proportion to how many stacked copies are active. Stacked copies share one
 * struct: StackQuantity counts them and m_DeactivatedInStack counts switched-off ones, which
 * Activate, Deactivate and RemoveWeapon adjust.
 */
using System;
using Microsoft.Xna.Framework;
using Library.Constants;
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
        unsafe public void SetAllEmpty() { for (int i = 0; i < GameConstants.c_MaxWeaponSlots; ++i) { *GetLeftWeapon(i) = e_WeaponType.EMPTYSLOT; *GetRightWeapon(i) = e_WeaponType.EMPTYSLOT; } for (int i = 0; i < GameConstants.c_MaxTurretSlots; ++i) { *GetTurretWeapon(i) = e_WeaponType.EMPTYSLOT; } }

        /// <summary>
        /// The slot getters point at slot in_Index of a side: the slot fields of a side are laid
        /// out one after another, from m_Left0, m_Right0 and m_Turret0.
        /// </summary>
        unsafe public e_WeaponType* GetLeftWeapon(int in_Index) { fixed (e_WeaponType* slot = &m_Left0) { return slot + in_Index; } }
        unsafe public e_WeaponType* GetRightWeapon(int in_Index) { fixed (e_WeaponType* slot = &m_Right0) { return slot + in_Index; } }
        unsafe public e_WeaponType* GetTurretWeapon(int in_Index) { fixed (e_WeaponType* slot = &m_Turret0) { return slot + in_Index; } }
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
        public bool ReadyToFire;
        [ContentSerializerIgnore]
        public e_WeaponLocation WeaponLocation;
        [ContentSerializerIgnore]
        public int IsActiveRating;
        [ContentSerializerIgnore]
        public int m_AmmoLeft;
        [ContentSerializerIgnore] 
        public int StackQuantity;
        [ContentSerializerIgnore] 
        public int m_DeactivatedInStack;


        //  Enums.
        public e_WeaponType WeaponType;
        //  Which type of weaponry this is.

        //  Ints.
        public int m_WeaponValue;

        //  Floats.
        public float m_MaxHeat;
        //  How long it takes to reload. .
        public bool m_AmmoBased;
        //  If this weapon should have a set amount of ammo.
        public float BulletSpeed;
        //  How fast do the bullets travel when spawned.
        public float Accuracy;
        //  What is the firing inaccuracy. high = inaccurate.

        //  Structs.
        public str_BulletData BulletReference;
        //  What bullets will be spawned.

        //  End of Variables.

        public bool IsActiveCheck() 
        {
            //if the weapon has no heat it cant fire.
            if (m_MaxHeat == -999) { return false; }
            return m_IsActive;
        }

        public e_WeaponType GetWeaponType() { return WeaponType; }

        public e_WeaponLocation Get_WeaponLocation() { return WeaponLocation; }

        public str_BulletData GetBulletReference() { return BulletReference; }

        /// <summary>
        /// Kill runs last and resets location, type, stats and bullet data. Only the owner alliance
        /// and the freshly created bullet data survive the earlier assignments.
        /// </summary>
        public void StartUp( e_ShipFaction in_OwnerAlliance )
        {
            WeaponLocation = e_WeaponLocation.Left;
            StackQuantity = 0;
            WeaponType = e_WeaponType.UNSET;
            m_OwnerAlliance = e_ShipFaction.UNSET;
            BulletReference = new str_BulletData();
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
                m_CurrentHeat -= (in_GameTime.ElapsedGameTime.Milliseconds) * 2 * (StackQuantity - m_DeactivatedInStack);
            }
            else if ( m_CurrentHeat < 0 )
            {
                m_CurrentHeat = 0;
            }
        }

        /// <summary>
        /// Uses the Nuetral quick-mod state, which makes the weapon 10 percent slower to cool.
        /// </summary>
        unsafe public bool Shoot( Vector2 in_SpawnPosition, Vector2 in_HostOffset, float in_DirectionRadians, str_ShipData* in_Host )
        {
            return Shoot(in_SpawnPosition, in_HostOffset, in_DirectionRadians, in_Host, e_QuickModState.Nuetral);
        }

        unsafe public bool Shoot( Vector2 in_SpawnPosition, Vector2 in_HostOffset, float in_DirectionRadians, str_ShipData* in_Host, e_QuickModState in_QuickModState)
        {
            // Every rejection returns before any state changes, so a failed shot costs neither
            // heat nor ammo.
            if( !IsActiveCheck() )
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

            if( e_WeaponType.EMPTYSLOT == WeaponType )
            {
                return false;
            }

            if( e_WeaponType.UNSET == WeaponType )
            {
                return false;
            }

            if( e_WeaponType.ERROR == WeaponType )
            {
                return false;
            }

            //  Shoot a bullet.

            float MaxSpread = 0;
            // Only player-owned shots get random spread, of plus or minus (CurrentAccuracy times
            // Accuracy) degrees. Example: 2 and 3 give up to 6 degrees either way. Other hosts
            // fire exactly along in_DirectionRadians.
            if( (*in_Host).IsPlayer )
            {
                MaxSpread = MathHelper.ToRadians((*in_Host).CurrentAccuracy * this.Accuracy);
            }
            float Spread = g_Math.GET.GetRandomFloat( -MaxSpread, MaxSpread );

            BulletReference.Offset = g_Math.GET.GetOffset( in_DirectionRadians + Spread, BulletSpeed );
            BulletReference.HostOffset = in_HostOffset;
            BulletReference.Position = in_SpawnPosition;
            BulletReference.MyOwner = in_Host;

            float heat = m_MaxHeat;

            // Scales the heat set after a shot. With m_MaxHeat 500, Weapon gives 312.5, Nuetral gives
            // 550, and any other state gives about 714, so Weapon fires fastest.
            switch (in_QuickModState)
            {
                case e_QuickModState.Weapon:
                    heat /= GameConstants.c_QuickModBoost;
                    break;
                case e_QuickModState.Nuetral:
                    heat *= 1.1f;
                    break;
            default:
                    heat /= GameConstants.c_QuickModDrain;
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
        /// quick-mod scaling, and ReadyToFire is raised on success.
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
                double actualLength = g_Math.GET.GetActualDistance(in_SpawnPosition, in_TargetPosition);
                targetTrajectory /= in_GameTime.ElapsedGameTime.Milliseconds;
                // Bullet speed per millisecond, with the shooter's own speed added. Flight time is
                // the distance divided by this. Example: distance 400, bullet speed 8 per frame
                // over 16 ms, host still, gives 0.5 per ms and 800 ms. A relative drift of 16 per
                // frame then moves the aim point 800 units ahead.
                double speed = BulletSpeed;
                speed /= in_GameTime.ElapsedGameTime.Milliseconds;
                speed += (in_HostOffset.Length() / in_GameTime.ElapsedGameTime.Milliseconds);
                double time = actualLength / speed;
                double timeMulti = 1 * time;
                double angleRadian = g_Math.GET.AngleRadianReleventTo(in_SpawnPosition, in_TargetPosition + (targetTrajectory * (float)timeMulti));
                // The angle from AngleRadianReleventTo is turned back by 90 degrees before
                // GetOffset uses it.
                angleRadian -= MathHelper.ToRadians(90f);


                float Spread = MathHelper.ToRadians(Accuracy);
                angleRadian += g_Math.GET.GetRandomFloat(-Spread, Spread);

                BulletReference.Offset = g_Math.GET.GetOffset((float)angleRadian, BulletSpeed);
                BulletReference.HostOffset = in_HostOffset;
                BulletReference.Position = in_SpawnPosition;
                BulletReference.MyOwner = in_Host;
                m_CurrentHeat = m_MaxHeat;
                if (m_AmmoBased)
                {
                    m_AmmoLeft--;
                }
                ReadyToFire = true;
                return true;
            }
            return false;
        }

        public bool IsEmpty()
        {
            if( WeaponType == e_WeaponType.UNSET || WeaponType == e_WeaponType.EMPTYSLOT )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Range is speed times lifespan times 100. Example: speed 5 and lifespan 2 give 1000.
        /// </summary>
        public float GetBulletRange() { return BulletSpeed * ( BulletReference.LifeSpan * 100 ); }

        /// <summary>
        /// Shots per second is 1000 divided by m_MaxHeat, truncated. Example: 250 gives 4.
        /// </summary>
        public int GetFireRatePerSecond() { return (int)(1000 / m_MaxHeat); }

        /// <summary>
        /// Shots per second as above, not truncated. Example: 300 gives 3.33.
        /// </summary>
        public float GetFireRatePerSecondFloat() { return 1000 / m_MaxHeat; }

        /// <summary>
        /// Returns the absolute value of (Accuracy in radians minus 1), times 100, truncated.
        /// Example: 0 degrees gives 100 and 30 degrees gives 47.
        /// </summary>
        public int Get_AccuracyPercentage() 
        { 
            float accuracy = MathHelper.ToRadians( Accuracy ); 
            float number = g_Math.GET.PercentMultiplier( MathHelper.Pi, accuracy );
            accuracy--;
            number = Math.Abs( accuracy );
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
        /// 1 are set, as at least one copy is then switched on.
        /// </summary>
        public void Activate()
        {
            if (StackQuantity >= 1)
            {
                if (0 < m_DeactivatedInStack)
                {
                    m_DeactivatedInStack--;
                }
                m_IsActive = true;
                IsActiveRating = 1;
            }
        }

        /// <summary>
        /// Each call adds one to the switched-off count while it is below the stack size. The
        /// active flag and rating drop to 0 once every copy is switched off.
        /// </summary>
        public void Deactivate()
        {
                if (StackQuantity >= 1)
                {
                    if (m_DeactivatedInStack < StackQuantity)
                    {
                        m_DeactivatedInStack++;
                    }
                    if (m_DeactivatedInStack == StackQuantity)
                    {
                        m_IsActive = false;
                        IsActiveRating = 0;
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
            WeaponLocation = in_Location;
            m_OwnerAlliance = in_OwnerAlliance;
            IsActiveRating = 99;
            m_IsActive = false;
            m_AmmoLeft = 0;
            m_CurrentHeat = 0;
            BulletReference.Position = Vector2.Zero;
            BulletReference.Offset = Vector2.Zero;
            BulletReference.IsAlive = true;
            BulletReference.Alliance = in_OwnerAlliance;
        }

        /// <summary>
        /// Removing one of several copies keeps the switched-off count within the new quantity.
        /// Removing the last copy empties the slot but keeps its location.
        /// </summary>
        public void RemoveWeapon()
        {
            if (StackQuantity > 1)
            {
                StackQuantity--;

                if (m_DeactivatedInStack > StackQuantity)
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
            WeaponLocation = e_WeaponLocation.UNSET;
            m_WeaponValue = 99999;
            m_IsActive = false;
            WeaponType = e_WeaponType.UNSET;
            IsActiveRating = 99;
            m_CurrentHeat = 0;
            m_MaxHeat = 0;
            Accuracy = 0;
            m_AmmoBased = false;
            m_DeactivatedInStack = 0;
            StackQuantity = 0;
            BulletSpeed = 0;
            BulletReference.Position = Vector2.Zero;
            BulletReference.Offset = Vector2.Zero;
            BulletReference.LifeSpan = 0;
            BulletReference.IsAlive = false;
            BulletReference.Damage = 0;
            BulletReference.ArmourDamage = 0;
            BulletReference.Alliance = e_ShipFaction.UNSET;
        }

        public void SetEmptySlot()
        {
            m_WeaponValue = 99999;
            m_IsActive = false;
            WeaponType = e_WeaponType.EMPTYSLOT;
            IsActiveRating = 99;
            m_CurrentHeat = 0;
            m_MaxHeat = 0;
            Accuracy = 0;
            m_AmmoBased = false;
            m_DeactivatedInStack = 0;
            StackQuantity = 0;
            BulletSpeed = 0;
            BulletReference.Position = Vector2.Zero;
            BulletReference.Offset = Vector2.Zero;
            BulletReference.LifeSpan = 0;
            BulletReference.IsAlive = false;
            BulletReference.Damage = 0;
            BulletReference.ArmourDamage = 0;
            BulletReference.Alliance = e_ShipFaction.UNSET;
        }
    }
}
