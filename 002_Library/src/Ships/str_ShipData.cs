/*
 * Holds one ship's statistics. Speeds, maximum shield, hull and fuel, cargo space, scale and mass
 * are read from content; current health, fuel, motion, accuracy, used cargo and the player flag
 * are runtime-only. Weapons keep a pointer to this struct and read m_IsPlayer and
 * m_CurrentAccuracy to decide spread. KillData and SetNull reset it to different depths.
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
        public e_ShipType m_ShipType;
        public e_ShipFaction m_ShipFaction;

        //  Floats.
        [ContentSerializerIgnore]
        public float m_CurrentAccuracy;
        //  For the players shots.

        //  Bools.
        [ContentSerializerIgnore]
        public bool m_IsPlayer;

        //  Shield,Hull and Fuel stats.
        [ContentSerializerIgnore]
        public float m_Shields;
        [ContentSerializerIgnore]
        public float m_Hull;
        [ContentSerializerIgnore]
        public float m_CurrentFuel;
        public float m_ShieldMax;
        public float m_ShieldChargeRate;
        public float m_HullMax;
        public float m_Scale;
        public float m_Mass;

        //  Physical ship movement.
        [ContentSerializerIgnore]
        public float m_AngleRadians;
        [ContentSerializerIgnore]
        public Vector2 m_Position;
        [ContentSerializerIgnore]
        public float m_CurrentSpeed;
        [ContentSerializerIgnore]
        public Vector2 m_CurrentOffset;

        //  Cargo Data.
        public int m_CargoSpace;
        [ContentSerializerIgnore]
        public int m_UsedCargoSpace;
        public float m_FuelMax;
        

        /// <summary>
        /// Joins the two enum names with no separator, faction first and then ship type.
        /// </summary>
        public string GetLongName() { return m_ShipFaction.ToString() + m_ShipType.ToString(); }

        /// <summary>
        /// Leaves TurnSpeed, MaxSpeed, Acceleration, m_IsPlayer, m_CurrentAccuracy and
        /// m_UsedCargoSpace as they were. Scale resets to 1, not 0.
        /// </summary>
        public void KillData()
        {
            Legality = e_IllegalRatings.ALL_ILLEGAL;
            m_ShipType = e_ShipType.UNSET;
            m_ShipFaction = e_ShipFaction.UNSET;
            m_AngleRadians = 0;
            m_CargoSpace = 0;
            m_CurrentFuel = 0;
            m_CurrentOffset = Vector2.Zero;
            m_CurrentSpeed = 0;
            m_FuelMax = 0;
            m_Hull = 0;
            m_HullMax = 0;
            m_Mass = 0;
            m_Position = Vector2.Zero;
            m_Scale = 1;
            m_ShieldChargeRate = 0;
            m_ShieldMax = 0;
            m_Shields = 0;
        }

        /// <summary>
        /// Resets only identity and legality; all stats and motion keep their values.
        /// </summary>
        public void SetNull()
        {
            Legality = e_IllegalRatings.ALL_ILLEGAL;
            m_ShipType = e_ShipType.UNSET;
            m_ShipFaction = e_ShipFaction.UNSET;
        }
    }
}
