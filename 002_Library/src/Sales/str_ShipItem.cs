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
        public str_ShipData MyData;

        [ContentSerializerIgnore]
        str_WeaponGroupItem m_WeaponGroupSettings;

        [ContentSerializerIgnore]
        public int AmountToSell;

        /// <summary>
        /// The price of the item at the current
        /// </summary>
        [ContentSerializerIgnore]
        public int PricePerShip;

        /// <summary>
        /// The type of item this is on the market
        /// </summary>
        public e_ShipType MyType;

        /// <summary>
        /// The faction of the ship on the market
        /// </summary>
        public e_ShipFaction MyName;

        /// <summary>
        /// The average amount of ship this planet might have
        /// </summary>
        public int AveStock;

        /// <summary>
        /// The amount of extra ship each day
        /// </summary>
        public int AmountGainedPerDay;

        /// <summary>
        /// The normal price of a ship when the daily prices are applied
        /// </summary>
        public int PricePerTonneNorm;

        public e_ShipFaction Get_Type()
        {
            return this.MyData.ShipFaction;
        }

        public int Get_AveStock()
        {
            return this.AveStock;
        }

        public int Get_AmountGainedPerDay()
        {
            return this.AmountGainedPerDay;
        }

        public int Get_PricePerShipAve()
        {
            return this.PricePerTonneNorm;
        }

        public int Get_PricePerShip()
        {
            return this.PricePerShip;
        }

        public void SetStocks(e_ShipFaction in_Type, int in_Amount, int in_AveStock, int in_GainedPerDay, int in_NormPrice)
        {
            this.MyData.ShipFaction = in_Type;
            this.AmountToSell = in_Amount;
            this.AveStock = in_AveStock;
            this.AmountGainedPerDay = in_GainedPerDay; ;
            this.PricePerTonneNorm = in_NormPrice;
        }

        public void Kill()
        {
            this.MyData.SetNull();

            this.AmountToSell = 0;
            this.AveStock = 0;
            this.AmountGainedPerDay = 0;
            this.PricePerShip = 0;
            this.PricePerTonneNorm = 0;
        }

        public void Update()
        {
            if (this.MyData.ShipFaction != e_ShipFaction.UNSET)
            {
                this.PricePerShip = this.PricePerTonneNorm;

                if (this.AmountToSell < this.AveStock)
                    this.AmountToSell += this.AmountGainedPerDay;

                if (this.AmountToSell > this.AveStock)
                {
                    int difference = this.AmountToSell - this.AveStock;
                    this.PricePerShip += (difference / 4);
                    this.AmountToSell -= this.AmountGainedPerDay / 4;
                }
            }
        }

        public String GetLongName()
        {
            return this.MyName.ToString() + this.MyType.ToString();
        }
    }
}
