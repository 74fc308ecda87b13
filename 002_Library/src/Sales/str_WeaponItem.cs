/*
 * Describes one weapon offered in a planet's shop: which weapon it is, how many are on hand, the
 * stock level it tends toward, and its base and current price. The weapon type lives inside
 * Weapon, so the type getter, both setters and Update all go through it.
 */
namespace Library.Sales
{
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Library.Weapon;
    using Microsoft.Xna.Framework.Content;

    public struct str_WeaponItem
    {
        [ContentSerializerIgnore]
        public str_Weapon Weapon;

        [ContentSerializerIgnore]
        public int AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int PricePerWeapon;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_WeaponType MyType;

        /// <summary>
        /// The average amount of weapons this planet might have
        /// </summary>
        public int AveStock;

        /// <summary>
        /// The amount of extra weapons the planet gets each day
        /// </summary>
        public int AmountGainedPerDay;

        /// <summary>
        /// The normal price of a weapon when the daily prices are applied
        /// </summary>
        public int PricePerTonneNorm;

        public e_WeaponType Get_Type()
        {
            return this.Weapon.GetWeaponType();
        }

        public int Get_AveStock()
        {
            return this.AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.AmountGainedPerDay;
        }

        public int Get_PricePerWeaponAve()
        {
            return this.PricePerTonneNorm;
        }

        public int Get_PricePerWeapon()
        {
            return this.PricePerWeapon;
        }

        /// <summary>
        /// Fills the item with random values from the shared g_Math.GET.GameRandom. The base price
        /// is a random whole number multiplied by 10, so it always ends in 0.
        /// </summary>
        public void SetRandomType()
        {
            this.Weapon.WeaponType = (e_WeaponType)g_Math.GET.GameRandom.Next(1, 23);
            this.AmountToSell = g_Math.GET.GameRandom.Next(1, 10);
            this.AveStock = g_Math.GET.GameRandom.Next(1, 10);
            this.AmountGainedPerDay = g_Math.GET.GameRandom.Next(3);
            this.PricePerTonneNorm = g_Math.GET.GameRandom.Next(100) * 10;

        }

        public void SetStocks(e_WeaponType in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int in_NormPrice)
        {
            this.Weapon.WeaponType = in_Type;
            this.AmountToSell = in_Amount;
            this.AveStock = in_AveStock;
            this.AmountGainedPerDay = in_GainedPerDay; ;
            this.PricePerTonneNorm = in_NormPrice;

        }

        public void Kill()
        {
            // Clears the weapon first. Update later tests Weapon.GetWeaponType() against UNSET to
            // decide whether the item is active.
            this.Weapon.Kill();
            this.AmountToSell = 0;
            this.AveStock = 0;
            this.AmountGainedPerDay = 0;
            this.PricePerWeapon = 0;
            this.PricePerTonneNorm = 0;
        }

        public void Update()
        {
            if (this.Weapon.GetWeaponType() != e_WeaponType.UNSET)
            {
                // Each call starts again from the base price, so surcharges from earlier calls
                // never pile up.
                this.PricePerWeapon = this.PricePerTonneNorm;

                if (this.AmountToSell < this.AveStock)
                    this.AmountToSell += this.AmountGainedPerDay;

                // Example: with AmountToSell 5, AveStock 8 and AmountGainedPerDay 4, stock grows
                // to 9. The difference is then 1, 1 / 4 adds 0 to the price, and stock falls by 1
                // to 8. Starting from 12 instead, the difference is 4, the price rises by 1 and
                // stock falls to 11. When AmountGainedPerDay is under 4, the reduction is 0 and
                // the surplus stays.
                if (this.AmountToSell > this.AveStock)
                {
                    int difference = this.AmountToSell - this.AveStock;
                    this.PricePerWeapon += (difference / 4);
                    this.AmountToSell -= this.AmountGainedPerDay / 4;
                }
            }
        }
    }
}
