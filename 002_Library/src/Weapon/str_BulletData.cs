using Microsoft.Xna.Framework;
using Library.Galaxy_Stuff;
using Library.Props;
using Library.Ships;
using Microsoft.Xna.Framework.Content;

namespace Library.Weapon
{
    public struct str_BulletData
    {
        [ContentSerializerIgnoreAttribute]
        public Vector2 m_Offset;
        [ContentSerializerIgnoreAttribute]
        public Vector2 m_HostOffset;
        [ContentSerializerIgnoreAttribute]
        public Vector2 m_Position;
        [ContentSerializerIgnoreAttribute]
        public unsafe str_ShipData* m_MyOwner;
        [ContentSerializerIgnoreAttribute]
        public bool m_IsAlive;

        [ContentSerializerIgnoreAttribute]
        public e_ShipFaction m_Alliance;
        [ContentSerializerIgnoreAttribute]
        public e_WeaponType m_Name;

        public float m_LifeSpan;
        public float m_Damage;
        public float m_ArmourDamage;

    }//-------str_Bullet Data.
}
