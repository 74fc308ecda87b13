namespace Library.Sales
{
    using System;
    using Library.Galaxy_Stuff;
    using Library.Helper;
    using Library.Ships;
    using Library.Weapon;
    using Microsoft.Xna.Framework.Content;

    public struct str_ShipItem
    {
        [ContentSerializerIgnore]
        public str_ShipData m_MyData;

        [ContentSerializerIgnore]
        str_WeaponGroupItem m_WeaponGroupSettings;

        [ContentSerializerIgnore]
        public int m_AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int m_PricePerShip;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_ShipType m_MyType;

        /// <summary>
        /// The faction of the ship on the market
        /// </summary>
        public e_ShipFaction m_MyName;

        /// <summary>
        /// The average amount of ship this planet might have
        /// </summary>
        public int m_AveStock;

        /// <summary>
        /// The amount of extra ship each day
        /// </summary>
        public int m_AmountGainedPerDay;

        /// <summary>
        /// The normal price of a ship when the daily prices are applied
        /// </summary>
        public int m_PricePerTonneNorm;

        public e_ShipFaction Get_Type()
        {
            return this.m_MyData.m_ShipFaction;
        }

        public int Get_AveStock()
        {
            return this.m_AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.m_AmountGainedPerDay;
        }

        public int Get_PricePerShipAve()
        {
            return this.m_PricePerTonneNorm;
        }

        public int Get_PricePerShip()
        {
            return this.m_PricePerShip;
        }

        public void SetStocks(e_ShipFaction in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int m_NormPrice)
        {
            this.m_AmountToSell = in_Amount;
            this.m_AveStock = in_AveStock;
            this.m_AmountGainedPerDay = in_GainedPerDay; ;
            this.m_PricePerShip = m_NormPrice;
        }

        public void Kill()
        {
            this.m_MyData.SetNull();

            this.m_AmountToSell = 0;
            this.m_AveStock = 0;
            this.m_AmountGainedPerDay = 0;
            this.m_PricePerShip = 0;
            this.m_PricePerTonneNorm = 0;
        }

        public void Update()
        {
            if (this.m_MyData.m_ShipFaction != e_ShipFaction.UNSET)
            {
                this.m_PricePerShip = this.m_PricePerTonneNorm;

                if (this.m_AmountToSell < this.m_AveStock)
                    this.m_AmountToSell += this.m_AmountGainedPerDay;

                if (this.m_AmountToSell > this.m_AveStock)
                {
                    int difference = this.m_AmountToSell - this.m_AveStock;
                    this.m_PricePerShip += (difference / 4);
                    this.m_AmountToSell -= this.m_AmountGainedPerDay / 4;
                }
            }
        }

        public String GetLongName()
        {
            return this.m_MyName.ToString() + this.m_MyType.ToString();
        }
    }
}
