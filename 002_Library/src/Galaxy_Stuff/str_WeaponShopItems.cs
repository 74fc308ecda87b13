/*
 * Holds a planet's twenty-four weapon-shop items inline and lets callers reach each by index
 * through a pointer, so updates and clears act on the stored item rather than on a copy.
 * PlanetInfo's constructor calls Update, which performs the one-time reset, and then kills each
 * item through GetWeaponItem. Later calls to PlanetInfo.Update move stock and prices on.
 */
namespace Library.Galaxy_Stuff
{
    using Library.Sales;
    using Microsoft.Xna.Framework.Content;

    public partial struct str_WeaponShopItems
    {

        public str_WeaponItem m_Item0;
        public str_WeaponItem m_Item1;
        public str_WeaponItem m_Item2;
        public str_WeaponItem m_Item3;
        public str_WeaponItem m_Item4;
        public str_WeaponItem m_Item5;
        public str_WeaponItem m_Item6;
        public str_WeaponItem m_Item7;
        public str_WeaponItem m_Item8;
        public str_WeaponItem m_Item9;
        public str_WeaponItem m_Item10;
        public str_WeaponItem m_Item11;
        public str_WeaponItem m_Item12;
        public str_WeaponItem m_Item13;
        public str_WeaponItem m_Item14;
        public str_WeaponItem m_Item15;
        public str_WeaponItem m_Item16;
        public str_WeaponItem m_Item17;
        public str_WeaponItem m_Item18;
        public str_WeaponItem m_Item19;
        public str_WeaponItem m_Item20;
        public str_WeaponItem m_Item21;
        public str_WeaponItem m_Item22;
        public str_WeaponItem m_Item23;
        /// <summary>
        /// Update compares this with 99999. Only Initialise sets it, so a default struct is reset
        /// on its first Update and never again.
        /// </summary>
        private int isInitialised;

        /// <summary>
        /// Gives all items their default value, dropping any stock set earlier.
        /// </summary>
        public void Initialise()
        {
            this.isInitialised = 99999;
            this.m_Item0 = new str_WeaponItem();
            this.m_Item1 = new str_WeaponItem();
            this.m_Item2 = new str_WeaponItem();
            this.m_Item3 = new str_WeaponItem();
            this.m_Item4 = new str_WeaponItem();
            this.m_Item5 = new str_WeaponItem();
            this.m_Item6 = new str_WeaponItem();
            this.m_Item7 = new str_WeaponItem();
            this.m_Item8 = new str_WeaponItem();
            this.m_Item9 = new str_WeaponItem();
            this.m_Item10 = new str_WeaponItem();
            this.m_Item11 = new str_WeaponItem();
            this.m_Item12 = new str_WeaponItem();
            this.m_Item13 = new str_WeaponItem();
            this.m_Item14 = new str_WeaponItem();
            this.m_Item15 = new str_WeaponItem();
            this.m_Item16 = new str_WeaponItem();
            this.m_Item17 = new str_WeaponItem();
            this.m_Item18 = new str_WeaponItem();
            this.m_Item19 = new str_WeaponItem();
            this.m_Item20 = new str_WeaponItem();
            this.m_Item21 = new str_WeaponItem();
            this.m_Item22 = new str_WeaponItem();
            this.m_Item23 = new str_WeaponItem();
        }

        public unsafe void Update()
        {
            if (this.isInitialised != 99999)
                this.Initialise();

            // The bound of 24 matches m_Item0 through m_Item23. Each item's Update returns without
            // change when its weapon type is UNSET.
            for (int i = 0; i < 24; i++)
            {
                this.GetWeaponItem(i)->Update();
            }
        }

        /// <summary>
        /// Points at item in_Index, 0 to 23: the items are laid out one after another from m_Item0.
        /// </summary>
        public unsafe str_WeaponItem* GetWeaponItem(int in_Index)
        {
            // Adds in_Index elements to the address of m_Item0; for example, index 23 lands on
            // m_Item23, the last field.
            fixed (str_WeaponItem* item = &m_Item0)
            {
                return item + in_Index;
            }
        }
    }
}
