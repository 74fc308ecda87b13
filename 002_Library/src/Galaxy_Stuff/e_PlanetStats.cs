/*
 * Groups a body's tech levels, economy, faction, names and kind in one struct.
 */
using System;

namespace Library.Galaxy_Stuff
{
    public struct e_PlanetStats
    {
         public int WeaponTech;
            public int ShipTech;
            public int Economy;
            public String Faction;
            public string PlanetName;
            public string SubDirectory;
            /// <summary>
            /// Defaults to UNSET.
            /// </summary>
            public e_PlanetType MyType;
    }
}
