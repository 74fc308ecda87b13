namespace Library.Sales
{
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Microsoft.Xna.Framework.Content;

    public struct str_MarketItem
    {
        
        [ContentSerializerIgnore]
        public int m_AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int m_PricePerTonne;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_MarketItemType  m_MyType;

        /// <summary>
        /// The average amount of stock this planet might have
        /// </summary>
        public int m_AveStock;

        /// <summary>
        /// The amount of extra stock the planet gets each day
        /// </summary>
        public int m_AmountGainedPerDay;

        /// <summary>
        /// The normal price of market ware stats when the daily prices are applied
        /// </summary>
        public int m_PricePerTonneNorm;

        public e_MarketItemType Get_Type()
        {
            return this.m_MyType;
        }

        public int Get_AveStock()
        {
            return this.m_AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.m_AmountGainedPerDay;
        }

        public int Get_PricePerTonneAve()
        {
            return this.m_PricePerTonneNorm;
        }

        public int Get_PricePerTonne()
        {
            return this.m_PricePerTonne;
        }

        public void SetRandomType()
        {
            this.m_MyType = (e_MarketItemType)g_Math.GetInstance.GameRandom.Next(1, 12);
            this.m_AmountToSell = g_Math.GetInstance.GameRandom.Next(50, 100);
            this.m_AveStock = g_Math.GetInstance.GameRandom.Next(500, 1000);
            this.m_AmountGainedPerDay = g_Math.GetInstance.GameRandom.Next(10);
            this.m_PricePerTonneNorm = g_Math.GetInstance.GameRandom.Next(100) * 10;
            
        }

        public void SetStocks(e_MarketItemType in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int m_NormPrice)
        {
            this.m_MyType = in_Type;
            this.m_AmountToSell = in_Amount;
            this.m_AveStock = in_AveStock;
            this.m_AmountGainedPerDay = in_GainedPerDay; ;
            this.m_PricePerTonneNorm = m_NormPrice;
            
        }

        public void Kill()
        {
            this.m_MyType = e_MarketItemType.UNSET;
            this.m_AmountToSell = 0;
            this.m_AveStock = 0;
            this.m_AmountGainedPerDay = 0;
            this.m_PricePerTonneNorm = 0;
            this.m_PricePerTonne = 0;
        }

        public void Update()
        {
            if (this.m_MyType != e_MarketItemType.UNSET)
            {
                this.m_PricePerTonne = this.m_PricePerTonneNorm;

                if (this.m_AmountToSell < this.m_AveStock)
                    this.m_AmountToSell += this.m_AmountGainedPerDay;

                if (this.m_AmountToSell > this.m_AveStock)
                {
                    int difference = this.m_AmountToSell - this.m_AveStock;
                    this.m_PricePerTonne += (difference / 4);
                    this.m_AmountToSell -= this.m_AmountGainedPerDay / 4;
                }
            }
        }
    }
}
