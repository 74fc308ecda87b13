using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Library.Weapon;
using Project_Universe;
using Library.Weapons;

namespace XMLReaders
{
    public class WeaponReader : ContentTypeReader<str_Weapon>
    {
        public WeaponReader()
        {
        }
    }
}
