namespace Library.Galaxy_Stuff
{
    using System.Linq;
    using Library.Constants;
    using Library.Sales;
    using Library.Ships;
    using Microsoft.Xna.Framework.Content;

    public class PlanetInfo
    {
        

        /// <summary>
        /// The type of this planet in the galaxy
        /// </summary>
        public e_PlanetType MyType;

        /// <summary>
        /// The speed at which the planet orbits the sun
        /// </summary>
        public float OrbitSpeed;

        /// <summary>
        /// The distance the planet is orbiting from the center of the sun
        /// </summary>
        public float OrbitDistance;

        /// <summary>
        /// The planet name
        /// </summary>
        public string PlanetName;

        public string SubDirectory;

        public string ParentName;

        public string Description;

        public string ExtendedDescription;


        /// <summary>
        /// Does this planet have a serviceing bay
        /// </summary>
        public bool HasServo;

        /// <summary>
        /// Does this planet have missions
        /// </summary>
        public bool HasMission;

        /// <summary>
        /// Does this planet have escorts to hire
        /// </summary>
        public bool HasEscorts;

        /// <summary>
        /// Does this planet have a gun shop
        /// </summary>
        public bool HasGunShop;

        /// <summary>
        /// Does this planet have an outfitter
        /// </summary>
        public bool HasOutFitter;

        /// <summary>
        /// Does this planet have a market
        /// </summary>
        public bool HasMarket;

        /// <summary>
        /// Does this planet have a Shipyard
        /// </summary>
        public bool HasShipYard;


        /// <summary>
        /// What level of ships are found at this planet
        /// </summary>
        public int ShipLevel;

        /// <summary>
        /// What level of weapons are found at this planet
        /// </summary>
        public int WeaponLevel;

        /// <summary>
        /// What is the economic level of this planet?
        /// </summary>
        public int EconomicLevel;

        /// <summary>
        /// How much power the federation exerts here
        /// </summary>
        public int InfluenceFederation;

        /// <summary>
        /// How much power the Empire does here
        /// </summary>
        public int InfluenceEmpire;

        /// <summary>
        /// How much power do the machines have here
        /// </summary>
        public int InfluenceMachines;

        /// <summary>
        /// How much power do the GEA have here
        /// </summary>
        public int InfluenceGEA;

        /// <summary>
        /// How much power does local piracy exert here
        /// </summary>
         public int InfluencePirates;

        /// <summary>
        /// What is the local influence of traders
        /// </summary>
        public int InfluenceTraders;

        /// <summary>
        /// What is the influence of the player at this planet
        /// </summary>
        public int InfluencePlayer;

        /// <summary>
        /// How dark and how far back does the shadow cast its atmosphere
        /// </summary>
        public int ShadowStrength;


        /// <summary>
        /// The size of this planet so the shadow can be cast based off the planets size.
        /// </summary>
        public float PlanetSize;

        /// <summary>
        /// The market items available at the planet
        /// </summary>
        public str_MarketItems MarketItems;

        /// <summary>
        /// The weapon items available at the planet
        /// </summary>
        public str_WeaponShopItems WeaponItems;

        public str_UpgradeShopItems UpgradeItems;

        public str_ShipShopItems ShipItems;

        public string Get_PlanetName()
        {
            return PlanetName;
        }

        public string Get_Description()
        {
            return Description;
        }

        public string Get_LandingPic()
        {
            return PlanetName + "Land";
        }

        public string Get_SubDirectory()
        {
            return SubDirectory;
        }

        public string Get_ExtendedDescription()
        {
            return ExtendedDescription;
        }

        public bool Get_HasServo()
        {
            return HasServo;
        }

        public bool Get_HasMissions()
        {
            return HasMission;
        }

        public bool Get_HasEscorts()
        {
            return HasEscorts;
        }

        public bool Get_HasGunShop()
        {
            return HasGunShop;
        }

        public bool Get_HasMarket()
        {
            return HasMarket;
        }

        public bool Get_HasShipYard()
        {
            return HasShipYard;
        }

        public bool Get_HasOutFitter()
        {
            return HasOutFitter;
        }

        public unsafe PlanetInfo()
        {
            this.MyType = e_PlanetType.UNSET;
            this.OrbitSpeed = 0f;
            this.OrbitDistance = 0f;
            this.PlanetName = "Unset Planet";
            this.ParentName = "Unset Parent";
            this.SubDirectory = "Unset Sub";
            this.Description = "This is an unexplored planet. Who knows what wonders or horrors lurk here, it would be wise to leave quickly.";
            this.ExtendedDescription = "NO Discritpion";
            this.HasServo = false;
            this.HasMission = false;
            this.HasEscorts = false;
            this.HasGunShop = false;
            this.HasShipYard = false;
            this.HasMarket = false;
            this.HasOutFitter = false;
            this.MarketItems.Update();
            this.WeaponItems.Update();

            for (int i = 0; i < GameConstants.c_MaxShipItemsPerPlanet; i++)
            {
                this.ShipItems.GetShipItem(i)->Kill();
            }

            for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
            {
                this.MarketItems.GetMarketItem(i)->Kill();
            }

            for (int i = 0; i < GameConstants.c_MaxWeaponItemsPerPlanet; i++)
            {
                this.WeaponItems.GetWeaponItem(i)->Kill();
            }

            for (int i = 0; i < GameConstants.c_MaxUpgradeItemsPerPlanet; i++)
            {
                this.UpgradeItems.GetUpgradeItem(i)->Kill();
            }
        }
        
        public void Update()
        {
            this.MarketItems.Update();
            this.WeaponItems.Update();
            this.UpgradeItems.Update();
            this.ShipItems.Update();

        }
    }
}
