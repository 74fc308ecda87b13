/*
 * Holds one ship's statistics. Speeds, maximum shield, hull and fuel, cargo space, scale and mass
 * are read from content; current health, fuel, motion, accuracy, used cargo and the player flag
 * are runtime-only. Weapons keep a pointer to this struct and read IsPlayer and
 * CurrentAccuracy to decide spread. KillData and SetNull reset it to different depths.
 */
using Microsoft.Xna.Framework;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework.Content;

namespace Library.Ships
{
    public struct str_ShipData
    {
        //  Float.s
        public float TurnSpeed;
        public float MaxSpeed;
        public float Acceleration;

        //  Enums.
        public e_IllegalRatings Legality;
        public e_ShipType ShipType;
        public e_ShipFaction ShipFaction;

        //  Floats.
        [ContentSerializerIgnore]
        public float CurrentAccuracy;
        //  For the players shots.

        //  Bools.
        [ContentSerializerIgnore]
        public bool IsPlayer;
        [ContentSerializerIgnore]
        public bool IsAttacking;
        [ContentSerializerIgnore]
        public bool IsAttackingPlayer;

        //  Ints.
        [ContentSerializerIgnore]
        public int MyShipIndex;
        //  This ship's slot among the enemies.
        [ContentSerializerIgnore]
        public int AttackingShipIndex;
        //  The enemy slot of the ship being attacked.

        //  Shield,Hull and Fuel stats.
        [ContentSerializerIgnore]
        public float Shields;
        [ContentSerializerIgnore]
        public float Hull;
        [ContentSerializerIgnore]
        public float CurrentFuel;
        public float ShieldMax;
        public float ShieldChargeRate;
        public float HullMax;
        public float Scale;
        public float Mass;

        //  Physical ship movement.
        [ContentSerializerIgnore]
        public float AngleRadians;
        [ContentSerializerIgnore]
        public Vector2 Position;
        [ContentSerializerIgnore]
        public float CurrentSpeed;
        [ContentSerializerIgnore]
        public Vector2 CurrentOffset;

        //  Cargo Data.
        public int CargoSpace;
        [ContentSerializerIgnore]
        public int UsedCargoSpace;
        public float FuelMax;
        

        /// <summary>
        /// Joins the two enum names with no separator, faction first and then ship type.
        /// </summary>
        public string GetLongName() { return ShipFaction.ToString() + ShipType.ToString(); }

        /// <summary>
        /// MaxSpeed is the linear drag the ship flies with under thrust, so the top speed shown is
        /// the speed at which that drag matches the thrust: Acceleration times 0.04 over MaxSpeed.
        /// </summary>
        public int GetMaxSpeedForMenus() { return (int)(Acceleration * 0.04f / MaxSpeed); }

        /// <summary>
        /// Leaves TurnSpeed, MaxSpeed, Acceleration, IsPlayer, CurrentAccuracy and
        /// UsedCargoSpace as they were. Scale resets to 1, not 0.
        /// </summary>
        public void KillData()
        {
            Legality = e_IllegalRatings.ALL_ILLEGAL;
            ShipType = e_ShipType.UNSET;
            ShipFaction = e_ShipFaction.UNSET;
            AngleRadians = 0;
            CargoSpace = 0;
            CurrentFuel = 0;
            CurrentOffset = Vector2.Zero;
            CurrentSpeed = 0;
            FuelMax = 0;
            Hull = 0;
            HullMax = 0;
            Mass = 0;
            Position = Vector2.Zero;
            Scale = 1;
            ShieldChargeRate = 0;
            ShieldMax = 0;
            Shields = 0;
        }

        /// <summary>
        /// Resets only identity and legality; all stats and motion keep their values.
        /// </summary>
        public void SetNull()
        {
            Legality = e_IllegalRatings.ALL_ILLEGAL;
            ShipType = e_ShipType.UNSET;
            ShipFaction = e_ShipFaction.UNSET;
        }
    }
}
