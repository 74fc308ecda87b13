namespace Library.Sales
{
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Library.Weapon;
    using Microsoft.Xna.Framework.Content;

    public struct str_WeaponItem
    {
        [ContentSerializerIgnore]
        public str_Weapon m_Weapon;

        [ContentSerializerIgnore]
        public int m_AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int m_PricePerWeapon;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_WeaponType m_MyType;

        /// <summary>
        /// The average amount of weapons this planet might have
        /// </summary>
        public int m_AveStock;

        /// <summary>
        /// The amount of extra weapons the planet gets each day
        /// </summary>
        public int m_AmountGainedPerDay;

        /// <summary>
        /// The normal price of a weapon when the daily prices are applied
        /// </summary>
        public int m_PricePerTonneNorm;

        public e_WeaponType Get_Type()
        {
            return this.m_Weapon.GetWeaponType();
        }

        public int Get_AveStock()
        {
            return this.m_AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.m_AmountGainedPerDay;
        }

        public int Get_PricePerWeaponAve()
        {
            return this.m_PricePerTonneNorm;
        }

        public int Get_PricePerWeapon()
        {
            return this.m_PricePerWeapon;
        }

        public void SetRandomType()
        {
            this.m_Weapon.m_WeaponType = (e_WeaponType)g_Math.GetInstance.GameRandom.Next(1, 23);
            this.m_AmountToSell = g_Math.GetInstance.GameRandom.Next(1, 10);
            this.m_AveStock = g_Math.GetInstance.GameRandom.Next(1, 10);
            this.m_AmountGainedPerDay = g_Math.GetInstance.GameRandom.Next(3);
            this.m_PricePerWeapon = g_Math.GetInstance.GameRandom.Next(100) * 10;

        }

        public void SetStocks(e_WeaponType in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int m_NormPrice)
        {
            this.m_Weapon.m_WeaponType = in_Type;
            this.m_AmountToSell = in_Amount;
            this.m_AveStock = in_AveStock;
            this.m_AmountGainedPerDay = in_GainedPerDay; ;
            this.m_PricePerWeapon = m_NormPrice;

        }

        public void Kill()
        {
            this.m_Weapon.Kill();
            this.m_AmountToSell = 0;
            this.m_AveStock = 0;
            this.m_AmountGainedPerDay = 0;
            this.m_PricePerWeapon = 0;
            this.m_PricePerTonneNorm = 0;
        }

        public void Update()
        {
            if (this.m_Weapon.GetWeaponType() != e_WeaponType.UNSET)
            {
                this.m_PricePerWeapon = this.m_PricePerTonneNorm;

                if (this.m_AmountToSell < this.m_AveStock)
                    this.m_AmountToSell += this.m_AmountGainedPerDay;

                if (this.m_AmountToSell > this.m_AveStock)
                {
                    int difference = this.m_AmountToSell - this.m_AveStock;
                    this.m_PricePerWeapon += (difference / 4);
                    this.m_AmountToSell -= this.m_AmountGainedPerDay / 4;
                }
            }
        }
    }
}
