/*
 * Holds one bullet's state; only LifeSpan, Damage and ArmourDamage come from content files, as the
 * content serializer skips every other field.
 */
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
        public Vector2 Offset;
        [ContentSerializerIgnoreAttribute]
        public Vector2 HostOffset;
        [ContentSerializerIgnoreAttribute]
        public Vector2 Position;
        /// <summary>
        /// Raw pointer to the owner's ship data; declaring it needs an unsafe context.
        /// </summary>
        [ContentSerializerIgnoreAttribute]
        public unsafe str_ShipData* MyOwner;
        [ContentSerializerIgnoreAttribute]
        public bool IsAlive;

        [ContentSerializerIgnoreAttribute]
        public e_ShipFaction Alliance;
        [ContentSerializerIgnoreAttribute]
        public e_WeaponType Name;

        public float LifeSpan;
        public float Damage;
        public float ArmourDamage;

    }//-------str_Bullet Data.
}
