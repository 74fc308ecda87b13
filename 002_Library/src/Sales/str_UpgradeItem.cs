namespace Library.Sales
{
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Microsoft.Xna.Framework.Content;

    public struct str_UpgradeItem
    {
        [ContentSerializerIgnore]
        public int AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int PricePerTonne;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_UpgradeType MyType;

        /// <summary>
        /// The average amount of stock this planet might have
        /// </summary>
        public int AveStock;

        /// <summary>
        /// The amount of extra stock the planet gets each day
        /// </summary>
        public int AmountGainedPerDay;

        /// <summary>
        /// The normal price of market ware stats when the daily prices are applied
        /// </summary>
        public int PricePerTonneNorm;

        public e_UpgradeType Get_Type()
        {
            return this.MyType;
        }

        public int Get_AveStock()
        {
            return this.AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.AmountGainedPerDay;
        }

        public int Get_PricePerTonneAve()
        {
            return this.PricePerTonneNorm;
        }

        public int Get_PricePerTonne()
        {
            return this.PricePerTonne;
        }

        public void SetRandomType()
        {
            this.MyType = (e_UpgradeType)g_Math.GET.GameRandom.Next(1, 18);
            this.AmountToSell = g_Math.GET.GameRandom.Next(1, 10);
            this.AveStock = g_Math.GET.GameRandom.Next(2, 10);
            this.AmountGainedPerDay = g_Math.GET.GameRandom.Next(3);
            this.PricePerTonneNorm = g_Math.GET.GameRandom.Next(1000) * 10;
        }

        public void SetStocks(e_UpgradeType in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int in_NormPrice)
        {
            this.MyType = in_Type;
            this.AmountToSell = in_Amount;
            this.AveStock = in_AveStock;
            this.AmountGainedPerDay = in_GainedPerDay; ;
            this.PricePerTonneNorm = in_NormPrice;
        }

        public void Kill()
        {
            this.MyType = e_UpgradeType.UNSET;
            this.AmountToSell = 0;
            this.AveStock = 0;
            this.AmountGainedPerDay = 0;
            this.PricePerTonneNorm = 0;
            this.PricePerTonne = 0;
        }

        public void Update()
        {
            if (this.MyType != e_UpgradeType.UNSET)
            {
                this.PricePerTonne = this.PricePerTonneNorm;

                if (this.AmountToSell < this.AveStock)
                    this.AmountToSell += this.AmountGainedPerDay;

                if (this.AmountToSell > this.AveStock)
                {
                    int difference = this.AmountToSell - this.AveStock;
                    this.PricePerTonne += (difference / 4);
                    this.AmountToSell -= this.AmountGainedPerDay / 4;
                }
            }
        }
    }
}
