using Library.Galaxy_Stuff;

namespace Project_Universe_XNA.ProjectDelta
{
    /// <summary>
    /// Given an enum type, it returns the string representation.
    /// </summary>
    class g_EnumTranslator
    {
        private static readonly g_EnumTranslator instance = new g_EnumTranslator();

        public static g_EnumTranslator GET
        {
            get { return instance; }
        }

        private g_EnumTranslator()
        {

        }

        public static string GetMarketItemName(e_MarketItemType in_MarketItem)
        {
            switch (in_MarketItem)
            {
                case e_MarketItemType.ADAMANTUM:
                    {
                        return "Adamantum";
                    }
                case e_MarketItemType.ARALDYTE_ORE:
                    {
                        return "Araldyte Ore";
                    }
                case e_MarketItemType.COMPUTER_SUPPLIES:
                    {
                        return "Computer Supplies";
                    }
                case e_MarketItemType.CRYSTAL:
                    {
                        return "Crystal";
                    }
                case e_MarketItemType.ENGINEERING_SUPPLIES:
                    {
                        return "Engineering Supplies";
                    }
                case e_MarketItemType.MEDICAL_SUPPLIES:
                    {
                        return "Medical Supplies";
                    }
                case e_MarketItemType.ORE:
                    {
                        return "Ore";
                    }
                case e_MarketItemType.SCRAP_METAL:
                    {
                        return "Scrap Metal";
                    }
                case e_MarketItemType.TRINIUM:
                    {
                        return "Trinium";
                    }
                case e_MarketItemType.UNPROCESSED_FUEL:
                    {
                        return "Un-processed Fuel";
                    }
                case e_MarketItemType.URANIUM:
                    {
                        return "Uranium";
                    }
                case e_MarketItemType.UNSET:
                    {
                        return "UNSET";
                    }
                case e_MarketItemType.MAX:
                    {
                        return "Max types encountered, this should be impossible. Check for planet stocks";
                    }
                default:
                    {
                        return "Unknown market item. Check for planet stocks";
                    }
            }
        }

        public static string GetShipType(e_ShipType in_Type)
        {
            switch (in_Type)
            {
                case e_ShipType.Cruiser:
                    {
                        return "Cruiser";
                    }
                case e_ShipType.Destroyer:
                    {
                        return "Destroyer";
                    }
                case e_ShipType.Dreadnaught:
                    {
                        return "Dreadnaught";
                    }
                case e_ShipType.Fighter:
                    {
                        return "Fighter";
                    }
                case e_ShipType.Frigate:
                    {
                        return "Frigate";
                    }
                case e_ShipType.Gunship:
                    {
                        return "Gunship";
                    }
                case e_ShipType.Shuttle:
                    {
                        return "Shuttle";
                    }
                case e_ShipType.UNSET:
                    {
                        return "UNSET";
                    }
                default:
                    {
                        return "Unknown ship type";
                    }
            }
        }

        public static string GetShipName(e_ShipFaction ShipFaction, e_ShipType ShipType)
        {
            string Name = string.Empty;

            if (ShipFaction == e_ShipFaction.Feds)
            {
                if (ShipType == e_ShipType.Shuttle)
                {
                    return "THIS IS AN ERROR Fed Shuttle";
                }
                else if (ShipType == e_ShipType.Fighter)
                {
                    return "Hawk";
                }
                else if (ShipType == e_ShipType.Gunship)
                {
                    return "Falcon";
                }
                else if (ShipType == e_ShipType.Frigate)
                {
                    return "Harrier";
                }
                else if (ShipType == e_ShipType.Destroyer)
                {
                    return "Vulture";
                }
                else if (ShipType == e_ShipType.Cruiser)
                {
                    return "Eagle";
                }
            }
            else if (ShipFaction == e_ShipFaction.Mutineers)
            {
                if (ShipType == e_ShipType.Shuttle)
                {
                    return "Shade";
                }
                else if (ShipType == e_ShipType.Fighter)
                {
                    return "Spook";
                }
                else if (ShipType == e_ShipType.Gunship)
                {
                    return "Eidolon";
                }
                else if (ShipType == e_ShipType.Frigate)
                {
                    return "Ghost";
                }
                else if (ShipType == e_ShipType.Destroyer)
                {
                    return "Specter";
                }
                else if (ShipType == e_ShipType.Cruiser)
                {
                    return "Revenant";
                }
            }
            else if (ShipFaction == e_ShipFaction.Pirates)
            {
                if (ShipType == e_ShipType.Shuttle)
                {
                    return "Boar";
                }
                else if (ShipType == e_ShipType.Fighter)
                {
                    return "Pirate Hawk";
                }
                else if (ShipType == e_ShipType.Gunship)
                {
                    return "Reaver";
                }
                else if (ShipType == e_ShipType.Frigate)
                {
                    return "Pirate Esvien";
                }
                else if (ShipType == e_ShipType.Destroyer)
                {
                    return "THIS IS AN ERROR Pirate Destroyer";
                }
                else if (ShipType == e_ShipType.Cruiser)
                {
                    return "THIS IS AN ERROR Pirate Cruiser";
                }
            }
            else if (ShipFaction == e_ShipFaction.Traders)
            {
                if (ShipType == e_ShipType.Shuttle)
                {
                    return "T-1000";
                }
                else if (ShipType == e_ShipType.Fighter)
                {
                    return "THIS IS AN ERROR Trade Fighter";
                }
                else if (ShipType == e_ShipType.Gunship)
                {
                    return "Darleck";
                }
                else if (ShipType == e_ShipType.Frigate)
                {
                    return "Exenay";
                }
                else if (ShipType == e_ShipType.Destroyer)
                {
                    return "Esvien";
                }
                else if (ShipType == e_ShipType.Cruiser)
                {
                    return "Maverick";
                }
            }
            else
            {
                //Error
                return string.Empty;
            }

            return Name;
        }

        public static string GetWeaponName(e_WeaponType in_Weapon)
        {
            switch (in_Weapon)
            {
                case e_WeaponType.ARMING_STELLAR_MINE:
                    {
                        return "Stellar Mine";
                    }
                case e_WeaponType.COUGAR_ROCKET:
                    {
                        return "Cougar Rocket";
                    }
                case e_WeaponType.CROW_ROCKET_NO_LAUNCHER:
                    {
                        return "UNSET";
                    }
                case e_WeaponType.HADES_MISSILE:
                    {
                        return "Hades Missile";
                    }
                case e_WeaponType.LARGE_CHAINGUN_9MM:
                    {
                        return "9mm Chaingun";
                    }
                case e_WeaponType.LARGE_LASER:
                    {
                        return "Large Laser";
                    }
                case e_WeaponType.MEDIUM_LASER:
                    {
                        return "Medium Laser";
                    }
                case e_WeaponType.SMALL_LASER:
                    {
                        return "Small Laser";
                    }
                case e_WeaponType.MEDIUM_CHAINGUN_762MM:
                    {
                        return "7.62mm Chaingun";
                    }
                case e_WeaponType.SWARM_MISSILE:
                    {
                        return "Swarm Missile";
                    }
                case e_WeaponType.PULSE_CANNON:
                    {
                        return "Pulse Cannon";
                    }
                case e_WeaponType.PULSE_LASER:
                    {
                        return "Pulse Laser";
                    }
                case e_WeaponType.PUMA_ROCKET:
                    {
                        return "Puma Rocket";
                    }
                case e_WeaponType.RAIL_GUN_240MM:
                    {
                        return "240mm Rail Gun";
                    }
                case e_WeaponType.RAIL_GUN_180MM:
                    {
                        return "180mm Rail Gun";
                    }
                case e_WeaponType.RAIL_GUN_120MM:
                    {
                        return "120mm Rail Gun";
                    }
                case e_WeaponType.REVEAR_MISSILE:
                    {
                        return "Revear Missile";
                    }
                case e_WeaponType.SMALL_ROCKET:
                    {
                        return "Micro Rocket";
                    }
                case e_WeaponType.SMALL_CHAINGUN_762MM:
                    {
                        return "12.6mm Chaingun";
                    }
                case e_WeaponType.TESLA_ROCKET:
                    {
                        return "Tesla Rocket";
                    }
                case e_WeaponType.THOR_MISILE:
                    {
                        return "Thor Missile";
                    }
                case e_WeaponType.UNSET:
                    {
                        return "UNSET";
                    }
                default:
                    {
                        return "Unknown weapon type";
                    }
            }
        }

        public static string GetLocationName(e_WeaponLocation in_Location)
        {
            switch (in_Location)
            {
                case e_WeaponLocation.CANNON:
                    {
                        return "Cannon";
                    }
                case e_WeaponLocation.TURRET:
                    {
                        return "Turret";
                    }
                case e_WeaponLocation.UNSET:
                    {
                        return "Left Cannon not availible in project Delta";
                    }
                default:
                    {
                        return "Unknown weapon location";
                    }
            }
        }

        public static string GetUpgradeName(e_UpgradeType in_Upgrade)
        {
            switch (in_Upgrade)
            {
                case e_UpgradeType.ARMOUR_MEGA:
                    {
                        return "Mega Armour";
                    }
                case e_UpgradeType.ARMOUR_REACTIVE:
                    {
                        return "Reactive Plate";
                    }
                case e_UpgradeType.ARMOUR_SCRAP:
                    {
                        return "Scrap Armour";
                    }
                case e_UpgradeType.COMPUTER_MAINFRAME_7:
                    {
                        return "Mainframe v7";
                    }
                case e_UpgradeType.COMPUTER_MAINFRAME:
                    {
                        return "Mainframe";
                    }
                case e_UpgradeType.COMPUTER_TARGERTING:
                    {
                        return "3D Targeting";
                    }
                case e_UpgradeType.COMPUTER_WARFRAREANAL:
                    {
                        return "E-Sensors";
                    }
                case e_UpgradeType.COMPUTER_WARFRAREDISORT:
                    {
                        return "Distort Filter";
                    }
                case e_UpgradeType.FUELTANK_MINI:
                    {
                        return "Mini fueltank";
                    }
                case e_UpgradeType.FUELTANK_NORMAL:
                    {
                        return "Large Fueltank";
                    }
                case e_UpgradeType.POWER_BATTERIES:
                    {
                        return "Batteries";
                    }
                case e_UpgradeType.POWER_BATTERYCHARGER:
                    {
                        return "Charger";
                    }
                case e_UpgradeType.PROPULSION_THRUSTFOCUS:
                    {
                        return "Thrust Focus";
                    }
                case e_UpgradeType.PROPULSION_AFTERBURNER:
                    {
                        return "Afterburner";
                    }
                case e_UpgradeType.PROPULSION_VECTORTHRUST:
                    {
                        return "Vector Thrust";
                    }
                case e_UpgradeType.RAEACTOR:
                    {
                        return "Reactor";
                    }
                case e_UpgradeType.TURBINES_TUNED:
                    {
                        return "Tune-Up";
                    }
                default:
                    {
                        return in_Upgrade.ToString();
                    }
            }
        }
    }
}
