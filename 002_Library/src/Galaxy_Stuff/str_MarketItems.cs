/*
 * Keeps a planet's ten market items inline in one struct and gives indexed access to them, either
 * as a pointer that changes an item in place or as a copy. Update resets the items once, then runs
 * each item's own Update in index order. PlanetInfo calls it from its constructor and from its own
 * Update.
 */
namespace Library.Galaxy_Stuff
{
    using Library.Sales;
    using Microsoft.Xna.Framework.Content;

    public partial struct str_MarketItems
    {
        public str_MarketItem m_Item0;
        public str_MarketItem m_Item1;
        public str_MarketItem m_Item2;
        public str_MarketItem m_Item3;
        public str_MarketItem m_Item4;
        public str_MarketItem m_Item5;
        public str_MarketItem m_Item6;
        public str_MarketItem m_Item7;
        public str_MarketItem m_Item8;
        public str_MarketItem m_Item9;
        /// <summary>
        /// Holds 99999 once Initialise has run. A default struct starts at 0, so the first Update
        /// triggers Initialise.
        /// </summary>
        private int isInitialised;

        /// <summary>
        /// Replaces all ten items with default values and sets the marker, so anything written into
        /// the items before this runs is lost.
        /// </summary>
        public void Initialise()
        {
            this.isInitialised = 99999;
            this.m_Item0 = new str_MarketItem();
            this.m_Item1 = new str_MarketItem();
            this.m_Item2 = new str_MarketItem();
            this.m_Item3 = new str_MarketItem();
            this.m_Item4 = new str_MarketItem();
            this.m_Item5 = new str_MarketItem();
            this.m_Item6 = new str_MarketItem();
            this.m_Item7 = new str_MarketItem();
            this.m_Item8 = new str_MarketItem();
            this.m_Item9 = new str_MarketItem();
        }

        public unsafe void Update()
        {
            if (this.isInitialised != 99999)
                this.Initialise();

            // Runs over indices 0 to 9, one for each of the ten fields.
            for (int i = 0; i <= 9; i++)
            {
                this.GetMarketItem(i)->Update();
            }
        }

        /// <summary>
        /// Points at item in_Index, 0 to 9: the items are laid out one after another from m_Item0.
        /// </summary>
        public unsafe str_MarketItem* GetMarketItem(int in_Index)
        {
            fixed (str_MarketItem* item = &m_Item0)
            {
                return item + in_Index;
            }
        }

        /// <summary>
        /// Returns a copy of item in_Index, so changes to the result do not reach the stored item.
        /// nonPointer only selects this overload. An index outside 0 to 9 yields a fresh item
        /// filled by SetRandomType.
        /// </summary>
        public str_MarketItem GetMarketItem(int in_Index, bool nonPointer)
        {
            switch (in_Index)
            {
                case 0:
                    return m_Item0;

                case 1:
                    return m_Item1;

                case 2:
                    return m_Item2;

                case 3:
                    return m_Item3;

                case 4:
                    return m_Item4;

                case 5:
                    return m_Item5;

                case 6:
                    return m_Item6;

                case 7:
                    return m_Item7;

                case 8:
                    return m_Item8;

                case 9:
                    return m_Item9;

                default:
                    {
                        var newItem = new str_MarketItem();
                        newItem.SetRandomType();
                        return newItem;
                    }
            }
        }
    }
}
