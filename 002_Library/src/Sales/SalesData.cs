/*
 * Holds one sale entry's name, description, value and mass. The constructor fills placeholders and
 * leaves ItemName null.
 */
namespace Library.Sales
{
    public class SalesData
    {
        public string ItemName;
        public string Description;
        public int BaseValue;
        public int Mass;
        public SalesData()
        {
            this.Description = "UNSET";
            this.Mass = 99999;
            this.BaseValue = 99999;
        }
    }
}
