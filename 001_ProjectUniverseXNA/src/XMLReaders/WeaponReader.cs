using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Library.Weapon;
using Library.Galaxy_Stuff;
using Project_Universe;

namespace XMLReaders
{
    public class WeaponReader : ContentTypeReader<str_Weapon>
    {
        public WeaponReader()
        {
        }

        /// <summary>
        /// Reads the weapon's content fields in the order str_Weapon declares them, its bullet's
        /// last, and names the bullet after the weapon that fires it.
        /// </summary>
        protected override str_Weapon Read(ContentReader input, str_Weapon existingInstance)
        {
            str_Weapon result = new str_Weapon();
            result.WeaponType = input.ReadObject<e_WeaponType>();
            result.m_WeaponValue = input.ReadObject<int>();
            result.m_MaxHeat = input.ReadObject<float>();
            result.m_AmmoBased = input.ReadObject<bool>();
            result.BulletSpeed = input.ReadObject<float>();
            result.Accuracy = input.ReadObject<float>();
            result.BulletReference.LifeSpan = input.ReadObject<float>();
            result.BulletReference.Damage = input.ReadObject<float>();
            result.BulletReference.ArmourDamage = input.ReadObject<float>();
            result.BulletReference.Name = result.WeaponType;
            return result;
        }
    }
}
