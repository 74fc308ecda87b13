namespace Library.Galaxy_Stuff
{
    using System.Linq;
    using Library.Sales;
    using Library.Ships;
    using Microsoft.Xna.Framework.Content;

    public class PlanetInfo
    {
        

        /// <summary>
        /// The type of this planet in the galaxy
        /// </summary>
        public e_PlanetType m_MyType;

        /// <summary>
        /// The speed at which the planet orbits the sun
        /// </summary>
        public float m_OrbitSpeed;

        /// <summary>
        /// The distance the planet is orbiting from the center of the sun
        /// </summary>
        public float m_OrbitDistance;

        /// <summary>
        /// The planet name
        /// </summary>
        public string m_PlanetName;

        public string m_SubDirectory;

        public string m_ParentName;

        public string m_Description;

        public string m_ExtendedDescription;


        /// <summary>
        /// Does this planet have a serviceing bay
        /// </summary>
        public bool m_HasServo;

        /// <summary>
        /// Does this planet have missions
        /// </summary>
        public bool m_HasMission;

        /// <summary>
        /// Does this planet have escorts to hire
        /// </summary>
        public bool m_HasEscorts;

        /// <summary>
        /// Does this planet have a gun shop
        /// </summary>
        public bool m_HasGunShop;

        /// <summary>
        /// Does this planet have an outfitter
        /// </summary>
        public bool m_HasOutFitter;

        /// <summary>
        /// Does this planet have a market
        /// </summary>
        public bool m_HasMarket;

        /// <summary>
        /// Does this planet have a Shipyard
        /// </summary>
        public bool m_HasShipYard;


        /// <summary>
        /// What level of ships are found at this planet
        /// </summary>
        public int m_ShipLevel;

        /// <summary>
        /// What level of weapons are found at this planet
        /// </summary>
        public int m_WeaponLevel;

        /// <summary>
        /// What is the economic level of this planet?
        /// </summary>
        public int m_EconomicLevel;

        /// <summary>
        /// How much power the federation exerts here
        /// </summary>
        public int m_InfluenceFederation;

        /// <summary>
        /// How much power the Empire does here
        /// </summary>
        public int m_InfluenceEmpire;

        /// <summary>
        /// How much power do the machines have here
        /// </summary>
        public int m_InfluenceMachines;

        /// <summary>
        /// How much power do the GEA have here
        /// </summary>
        public int m_InfluenceGEA;

        /// <summary>
        /// How much power does local piracy exert here
        /// </summary>
         public int m_InfluencePirates;

        /// <summary>
        /// What is the local influence of traders
        /// </summary>
        public int m_InfluenceTraders;

        /// <summary>
        /// What is the influence of the player at this planet
        /// </summary>
        public int m_InfluencePlayer;

        /// <summary>
        /// How dark and how far back does the shadow cast its atmosphere
        /// </summary>
        public int m_ShadowStrength;


        /// <summary>
        /// The size of this planet so the shadow can be cast based off the planets size.
        /// </summary>
        public float m_PlanetSize;

        /// <summary>
        /// The market items available at the planet
        /// </summary>
        public str_MarketItems m_MarketItems;

        /// <summary>
        /// The weapon items available at the planet
        /// </summary>
        public str_WeaponShopItems m_WeaponItems;

        public str_UpgradeShopItems m_UpgradeItems;

        public str_ShipShopItems m_ShipItems;

        public string Get_PlanetName()
        {
            return m_PlanetName;
        }

        public string Get_Description()
        {
            return m_Description;
        }

        public string Get_LandingPic()
        {
            return m_PlanetName + "Land";
        }

        public string Get_SubDirectory()
        {
            return m_SubDirectory;
        }

        public string Get_ExtendedDescription()
        {
            return m_ExtendedDescription;
        }

        public bool Get_HasServo()
        {
            return m_HasServo;
        }

        public bool Get_HasMissions()
        {
            return m_HasMission;
        }

        public bool Get_HasEscorts()
        {
            return m_HasEscorts;
        }

        public bool Get_HasGunShop()
        {
            return m_HasGunShop;
        }

        public bool Get_HasMarket()
        {
            return m_HasMarket;
        }

        public bool Get_HasShipYard()
        {
            return m_HasShipYard;
        }

        public bool Get_HasOutFitter()
        {
            return m_HasOutFitter;
        }

        public unsafe PlanetInfo()
        {
            this.m_MyType = e_PlanetType.UNSET;
            this.m_OrbitSpeed = 0f;
            this.m_OrbitDistance = 0f;
            this.m_PlanetName = "Unset Planet";
            this.m_ParentName = "Unset Parent";
            this.m_SubDirectory = "Unset Sub";
            this.m_Description = "This is an unexplored planet. Who knows what wonders or horrors lurk here, it would be wise to leave quickly.";
            this.m_ExtendedDescription = "NO Discritpion";
            this.m_HasServo = false;
            this.m_HasMission = false;
            this.m_HasEscorts = false;
            this.m_HasGunShop = false;
            this.m_HasShipYard = false;
            this.m_HasMarket = false;
            this.m_HasOutFitter = false;
            this.m_MarketItems.Update();
            this.m_WeaponItems.Update();

            for (int i = 0; i < 23; i++)
            {
                this.m_ShipItems.GetShipItem(i)->Kill();
            }

            for (int i = 0; i < 10; i++)
            {
                this.m_MarketItems.GetMarketItem(i)->Kill();
            }

            for (int i = 0; i < 23; i++)
            {
                this.m_WeaponItems.GetWeaponItem(i)->Kill();
            }

            for (int i = 0; i < 23; i++)
            {
                this.m_UpgradeItems.GetUpgradeItem(i)->Kill();
            }
        }
        
        public void Update()
        {
            this.m_MarketItems.Update();
            this.m_WeaponItems.Update();
            this.m_UpgradeItems.Update();
            this.m_ShipItems.Update();

        }
    }
}
