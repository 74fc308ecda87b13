using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Library.Sales;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Weapon;
using Project_Universe_XNA.ContentLoader;

namespace XMLReaders
{
    public class WeaponItemReader : ContentTypeReader<str_WeaponItem>
    {
        /// <summary>
        /// Reads type, average stock, daily gain and normal price, rolls the stock on hand, prices
        /// each weapon against average stock, and loads the weapon's stats from Weapons//TYPE.
        /// </summary>
        protected override str_WeaponItem Read(ContentReader input, str_WeaponItem existingInstance)
        {
            str_WeaponItem result = new str_WeaponItem();
            result.MyType = input.ReadObject<e_WeaponType>();
            result.AveStock = input.ReadObject<int>();
            result.AmountGainedPerDay = input.ReadObject<int>();
            result.PricePerTonneNorm = input.ReadObject<int>();
            result.AmountToSell = result.AveStock + g_Math.GET.GameRandom.Next(1, 10);
            result.PricePerWeapon = (int)(result.AveStock / (float)result.AmountToSell * result.PricePerTonneNorm);
            // An UNSET type is an empty entry and keeps the empty weapon.
            if (result.MyType != e_WeaponType.UNSET)
            {
                result.Weapon = g_ContentLoader.GET.XMLContentManager.Load<str_Weapon>("Weapons//" + result.MyType);
            }
            return result;
        }
    }
}
