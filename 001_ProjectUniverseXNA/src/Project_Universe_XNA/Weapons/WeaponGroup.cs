/*
 * Manages the fixed-size array of weapons mounted on one ship, grouped by location (left, right,
 * turret). SetWeaponGroup takes slot counts and active limits from a str_WeaponGroupItem, clears
 * the array and re-adds each listed weapon through AddWeapon, which stacks copies of the same type
 * at the same location into one entry. GetWeaponSettings expands those stacks back into a slot
 * list. Firing is driven by cues: CueLeftWeapon, CueRightWeapon and CueTurret set flags and a
 * target. The next Update fires every matching weapon, spawns bullets through the bullet manager,
 * ticks each weapon and clears all cues, so cues must be issued on every frame firing is wanted.
 */
using System;
using Library.Weapon;
using Project_Universe_XNA.GameManager;
using Microsoft.Xna.Framework;
using Library.Ships;
using Library.Galaxy_Stuff;
using Library.Constants;
using Project_Universe_XNA.Physicss;
using Project_Universe_XNA.ContentLoader;
using Project_Universe;
using Project_Universe_XNA.Audio;
using Library.Helper;

namespace Project_Universe_XNA.Weapons
{
    public class WeaponGroup
    {
        /// <summary>
        /// Capacity per location, counted in stacked copies. AddWeapon checks CenterSlots for every
        /// location other than Left and Right, turrets included.
        /// </summary>
        public int LeftSlots;
        public int RightSlots;
        public int CenterSlots;

        public int MaxActiveLeft;
        public int MaxActiveRight;
        public int MaxActiveTurret;

        /// <summary>
        /// Length c_MaxWeapons. Each entry is one weapon type at one location, carrying
        /// StackQuantity copies.
        /// </summary>
        public str_Weapon[] MountedWeapons;

        /// <summary>
        /// Passed to every weapon loaded later by AddWeapon, and to the defaults created in the
        /// constructor.
        /// </summary>
        private e_ShipFaction OwnerAlliance;

        //Auto firing
        private bool FireLeft;
        /// <summary>
        /// Set by the Cue methods and cleared at the end of every Update.
        /// </summary>
        private bool FireRight;
        private bool FireTurret;

        /// <summary>
        /// When both are zero, Update fires turrets at TurretDirection instead of at a target.
        /// </summary>
        private Vector2 TargetPosition;
        private Vector2 TargetOffset;

        public float TurretDirection;

        public WeaponGroup(e_ShipFaction in_OwnerAlliance)
        {
            TargetPosition = Vector2.Zero;
            TargetOffset = Vector2.Zero;

            FireLeft = false;
            FireRight = false;
            FireTurret = false;

            LeftSlots = 0;
            RightSlots = 0;
            CenterSlots = 0;

            MaxActiveLeft = 0;
            MaxActiveRight = 0;
            MaxActiveTurret = 0;

            MountedWeapons = new str_Weapon[GameConstants.c_MaxWeapons];
            OwnerAlliance = in_OwnerAlliance;

            // Every entry is filled with a started default weapon, so later loops can call members
            // on any index.
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                MountedWeapons[i] = new str_Weapon();
                MountedWeapons[i].StartUp(in_OwnerAlliance);
            }
        }

        /// <summary>
        /// Fires with the neutral quick-mod state.
        /// </summary>
        public unsafe int Update(str_ShipData* in_Host, GameTime in_GameTime)
        {
            return Update(in_Host, in_GameTime, e_QuickModState.Nuetral);
        }

        /// <summary>
        /// Returns how many cued shots succeeded this call; bullets spawned through ReadyToFire are
        /// not counted.
        /// </summary>
        public unsafe int Update(str_ShipData* in_Host, GameTime in_GameTime, e_QuickModState in_QuickModState)
        {
            int Return = 0;
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].Get_WeaponLocation() == e_WeaponLocation.Left && FireLeft == true)
                {
                    // Left and right weapons both fire along the host heading minus 90 degrees,
                    // wrapped; for example, a heading of π/2 gives 0.
                    float Angle = in_Host->AngleRadians - MathHelper.ToRadians(90);
                    g_Math.GET.WrapAngleRadians(ref Angle);

                    if (MountedWeapons[i].Shoot(in_Host->Position, in_Host->CurrentOffset, Angle, in_Host, in_QuickModState))
                    {
                        g_BulletManager.GET.SpawnBullet(MountedWeapons[i].GetBulletReference());
                        ++Return;
                    }
                }

                if (MountedWeapons[i].Get_WeaponLocation() == e_WeaponLocation.Right && FireRight == true)
                {
                    float Angle = in_Host->AngleRadians - MathHelper.ToRadians(90);
                    g_Math.GET.WrapAngleRadians(ref Angle);

                    if (MountedWeapons[i].Shoot(in_Host->Position, in_Host->CurrentOffset, Angle, in_Host, in_QuickModState))
                    {
                        g_BulletManager.GET.SpawnBullet(MountedWeapons[i].GetBulletReference());
                        ++Return;
                    }
                }

                if (MountedWeapons[i].Get_WeaponLocation() == e_WeaponLocation.Turret && FireTurret == true)
                {
                    // A zero target position together with a zero offset selects fixed-angle
                    // firing, so a target exactly at the origin with no offset is fired at
                    // TurretDirection.
                    if (TargetPosition == Vector2.Zero && TargetOffset == Vector2.Zero)
                    {
                        if (MountedWeapons[i].Shoot(in_Host->Position, in_Host->CurrentOffset, TurretDirection, in_Host, in_QuickModState))
                        {
                            g_BulletManager.GET.SpawnBullet(MountedWeapons[i].GetBulletReference());
                            ++Return;
                        }
                    }
                    else if (MountedWeapons[i].Shoot(in_Host->Position, in_Host->CurrentOffset, TargetPosition,
                        TargetOffset, in_GameTime, in_Host))
                    {
                        g_BulletManager.GET.SpawnBullet(MountedWeapons[i].GetBulletReference());
                        ++Return;
                    }
                }

                // Whether or not it was cued, a weapon that raised ReadyToFire gets its
                // BulletReference spawned, and the flag is lowered so the bullet is spawned only
                // once.
                if (MountedWeapons[i].ReadyToFire)
                {
                    MountedWeapons[i].ReadyToFire = false;
                    g_BulletManager.GET.SpawnBullet(MountedWeapons[i].BulletReference);
                }

                // Weapons tick after the firing checks, so a shot fired this frame is followed by
                // the weapon's own update.
                MountedWeapons[i].Update(in_GameTime);
            }

            // Cues last one Update only; TurretDirection is not reset here.
            FireLeft = false;
            FireRight = false;
            FireTurret = false;
            TargetPosition = Vector2.Zero;
            TargetOffset = Vector2.Zero;

            return Return;
        }

        /// <summary>
        /// Deactivates the active weapon with the highest IsActiveRating; because the comparison is
        /// strict, the first one wins a tie. If no active rating is above zero, nothing is
        /// deactivated and index 99 is never used.
        /// </summary>
        public void DeactivateOldest()
        {
            int MostOldIndex = 99;
            int Old = 0;
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].IsActiveRating > Old && MountedWeapons[i].IsActiveCheck())
                {
                    MostOldIndex = i;
                    Old = MountedWeapons[i].IsActiveRating;
                }
            }

            if (Old > 0)
            {
                MountedWeapons[MostOldIndex].Deactivate();
            }
        }

        /// <summary>
        /// Averages over entries, not copies, so a stack counts once. For example, active ranges of
        /// 400 and 600 give 500. Returns 0 when nothing matches, which avoids dividing by zero.
        /// </summary>
        public float GetAdverageRange(e_WeaponLocation In_Location)
        {
            int Count = 0;
            float Range = 0.0f;
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].IsActiveCheck() && MountedWeapons[i].WeaponLocation == In_Location)
                {
                    Range += MountedWeapons[i].GetBulletRange();
                    ++Count;
                }
            }

            return Count == 0 ? 0.0f : Range / Count;
        }

        /// <summary>
        /// True as soon as any active entry is one of the four rocket or torpedo types.
        /// </summary>
        public bool HasMissle()
        {
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].IsActiveCheck())
                {
                    if (MountedWeapons[i].WeaponType == e_WeaponType.DumbFire1 ||
                        MountedWeapons[i].WeaponType == e_WeaponType.DumbFire2 ||
                        MountedWeapons[i].WeaponType == e_WeaponType.Tarpedo1 ||
                        MountedWeapons[i].WeaponType == e_WeaponType.Tarpedo2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Scans entries 0 to 6 only and returns the ammo of the first ammo-based weapon, or -9999
        /// when none is found.
        /// </summary>
        public int GetRocketAmmoCount()
        {
            for (int i = 0; i < 7; ++i)
            {
                if (MountedWeapons[i].IsAmmoBased)
                {
                    return MountedWeapons[i].GetAmmoLeft;
                }
            }
            return -9999;
        }

        public void KillEnitireGroup()
        {
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                MountedWeapons[i].Kill();
            }
        }

        /// <summary>
        /// Clears the group and rebuilds it from the item. Slot counts are copied before AddWeapon
        /// runs, because AddWeapon refuses a weapon once a location's used count reaches its slot
        /// count. EMPTYSLOT and UNSET entries in the item are rejected by AddWeapon.
        /// </summary>
        public unsafe void SetWeaponGroup(str_WeaponGroupItem in_WeaponGroupItem, e_ShipFaction in_OwnerAlliance)
        {
            KillEnitireGroup();
            OwnerAlliance = in_OwnerAlliance;

            LeftSlots = in_WeaponGroupItem.m_LeftSlots;
            RightSlots = in_WeaponGroupItem.m_RightSlots;
            CenterSlots = in_WeaponGroupItem.m_CenterSlots;

            MaxActiveLeft = in_WeaponGroupItem.m_MaxActiveLeft;
            MaxActiveRight = in_WeaponGroupItem.m_MaxActiveRight;
            MaxActiveTurret = in_WeaponGroupItem.m_MaxActiveTurret;

            // Left and right lists share the c_MaxWeaponSlots bound; turrets use c_MaxTurretSlots.
            for (int i = 0; i < GameConstants.c_MaxWeaponSlots; ++i)
            {
                AddWeapon(*in_WeaponGroupItem.GetLeftWeapon(i), true, e_WeaponLocation.Left);
                AddWeapon(*in_WeaponGroupItem.GetRightWeapon(i), true, e_WeaponLocation.Right);
            }
            for (int i = 0; i < GameConstants.c_MaxTurretSlots; ++i)
            {
                AddWeapon(*in_WeaponGroupItem.GetTurretWeapon(i), true, e_WeaponLocation.Turret);
            }
        }

        /// <summary>
        /// Expands each stack into one slot per copy; for example, a left weapon with StackQuantity
        /// 3 fills the next three left entries.
        /// </summary>
        public unsafe str_WeaponGroupItem GetWeaponSettings()
        {
            str_WeaponGroupItem Settings = new str_WeaponGroupItem();
            // Cleared first so slots not written below stay empty.
            Settings.SetAllEmpty();

            Settings.m_LeftSlots = LeftSlots;
            Settings.m_RightSlots = RightSlots;
            Settings.m_CenterSlots = CenterSlots;

            Settings.m_MaxActiveLeft = MaxActiveLeft;
            Settings.m_MaxActiveRight = MaxActiveRight;
            Settings.m_MaxActiveTurret = MaxActiveTurret;

            int Left = 0;
            int Right = 0;
            int Turret = 0;
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                // Each location keeps its own running index, so stacks from different entries pack
                // one after another.
                for (int j = 0; j < MountedWeapons[i].StackQuantity; ++j)
                {
                    if (MountedWeapons[i].WeaponLocation == e_WeaponLocation.Left)
                        *Settings.GetLeftWeapon(Left++) = MountedWeapons[i].WeaponType;
                    if (MountedWeapons[i].WeaponLocation == e_WeaponLocation.Right)
                        *Settings.GetRightWeapon(Right++) = MountedWeapons[i].WeaponType;
                    if (MountedWeapons[i].WeaponLocation == e_WeaponLocation.Turret)
                        *Settings.GetTurretWeapon(Turret++) = MountedWeapons[i].WeaponType;
                }
            }
            return Settings;
        }

        /// <summary>
        /// Mounts one copy of a weapon at a location: stacks it on the same weapon there, or loads
        /// its stats from XML Content "Weapons//TYPE" into an empty slot. False when that location
        /// has no free slot.
        /// </summary>
        public bool AddWeapon(e_WeaponType in_WeaponType, bool in_Activate, e_WeaponLocation in_Location)
        {
            if (in_WeaponType == e_WeaponType.EMPTYSLOT || in_WeaponType == e_WeaponType.UNSET)
                return false;

            // Turrets and any other non-left, non-right location are checked against CenterSlots.
            int Slots = CenterSlots;
            if (in_Location == e_WeaponLocation.Left)
                Slots = LeftSlots;
            if (in_Location == e_WeaponLocation.Right)
                Slots = RightSlots;
            // Counts copies. With LeftSlots = 2 and one left weapon stacked twice, a third copy is
            // refused.
            if (GetUsedGunSlots(in_Location) >= Slots)
                return false;

            // The same type at the same location joins the existing stack; the same type at
            // another location gets its own entry.
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].WeaponType == in_WeaponType && MountedWeapons[i].WeaponLocation == in_Location)
                {
                    MountedWeapons[i].StackQuantity++;
                    if (in_Activate)
                        MountedWeapons[i].Activate();
                    return true;
                }
            }
            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].IsEmpty())
                {
                    // The weapon loaded from XML replaces the empty entry. StartupXML must run
                    // before use to give it the owner's faction and this location.
                    MountedWeapons[i] = g_ContentLoader.GET.XMLContentManager.Load<str_Weapon>("Weapons//" + in_WeaponType);
                    MountedWeapons[i].StartupXML(OwnerAlliance, in_Location);
                    MountedWeapons[i].StackQuantity = 1;
                    if (in_Activate)
                        MountedWeapons[i].Activate();
                    return true;
                }
            }
            // Reached when every array entry is taken, even if the location still has free slot
            // count.
            return false;
        }

        public void SetAlliance(e_ShipFaction in_Alliance)
        {
            OwnerAlliance = in_Alliance;
        }

        public void CueLeftWeapon()
        {
            FireLeft = true;
        }

        public void CueRightWeapon()
        {
            FireRight = true;
        }

        /// <summary>
        /// Update uses the target-tracking Shoot for this cue as long as the position or the offset
        /// is non-zero.
        /// </summary>
        public void CueTurret(Vector2 in_TargetPosition, Vector2 in_TargetOffset)
        {
            FireTurret = true;
            TargetPosition = in_TargetPosition;
            TargetOffset = in_TargetOffset;
            TurretDirection = 99999f;
        }

        /// <summary>
        /// The target is cleared so Update takes the fixed-angle branch with this angle.
        /// </summary>
        public void CueTurret(float in_Angle)
        {
            FireTurret = true;
            TurretDirection = in_Angle;

            TargetPosition = Vector2.Zero;
            TargetOffset = Vector2.Zero;
        }

	    /// <summary>
	    /// Total capacity minus every entry's StackQuantity, whatever its location or type; for
	    /// example, slots 1 + 2 + 2 = 5 with 3 copies mounted gives 2.
	    /// </summary>
	    public int GetFreeSlots()
	    {
		    int Return = CenterSlots + LeftSlots + RightSlots;

		    for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
		    {
			    Return -= MountedWeapons[i].StackQuantity;
		    }

		    return Return;
	    }

        /// <summary>
        /// Sums the copies at one location, leaving out entries whose type is EMPTYSLOT.
        /// </summary>
        public int GetUsedGunSlots(e_WeaponLocation in_Location)
        {
            int ReturnValue = 0;

            for (int i = 0; i < GameConstants.c_MaxWeapons; ++i)
            {
                if (MountedWeapons[i].WeaponLocation ==  in_Location && MountedWeapons[i].WeaponType != e_WeaponType.EMPTYSLOT)
                {
                    ReturnValue += MountedWeapons[i].StackQuantity;
                }
            }
            return ReturnValue;
        }
    }
}
