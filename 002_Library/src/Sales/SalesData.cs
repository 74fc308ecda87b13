namespace Library.Sales
{
    public class SalesData
    {
        public string m_ItemName;
        public string m_Description;
        public int m_BaseValue;
        public int m_Mass;
        public SalesData()
        {
            this.m_Description = "UNSET";
            this.m_Mass = 99999;
            this.m_BaseValue = 99999;
        }
    }
}
