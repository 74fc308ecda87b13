using System;

namespace Library.Galaxy_Stuff
{
    public struct e_PlanetStats
    {
         public int WeaponTech;
            public int ShipTech;
            public int Economy;
            public String Faction;
            public string m_PlanetName;
            public string m_SubDirectory;
            public e_PlanetType MyType;
    }
}
