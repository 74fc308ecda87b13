/*
 * Turns game enum values into display strings for market goods, ship types, faction ship names,
 * weapons, weapon mounts and upgrades. Every method is static and built from a switch or an if
 * chain, so the singleton reached through GET carries no state and is not needed to call them. No
 * method throws on an unexpected value: each falls back to a fixed message, an empty string or,
 * for upgrades, the enum's own name. Callers therefore always get a string to show, but must not
 * take that as proof the value was valid.
 */
using Library.Galaxy_Stuff;

namespace Project_Universe_XNA.ProjectDelta
{
    /// <summary>
    /// Given an enum type, it returns the string representation.
    /// </summary>
    class g_EnumTranslator
    {
        /// <summary>
        /// Created once when the class is first used; the private constructor stops any other
        /// instance from being made.
        /// </summary>
        private static readonly g_EnumTranslator instance = new g_EnumTranslator();

        public static g_EnumTranslator GET
        {
            get { return instance; }
        }

        private g_EnumTranslator()
        {

        }

        /// <summary>
        /// Maps each market good to its shop label. Labels are hand-written rather than formatted
        /// from the enum names; for example, UNPROCESSED_FUEL becomes "Un-processed Fuel". A new
        /// good needs its own case here, or it shows the default message.
        /// </summary>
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
                // NONE shows "UNSET", while MAX returns a diagnostic message that asks for planet
                // stocks to be checked, the same hint the default branch gives.
                case e_MarketItemType.NONE:
                    {
                        return "UNSET";
                    }
                case e_MarketItemType.MAX:
                    {
                        return "Max types encountered, this should be impossible. Check for planet stocks";
                    }
                // Any value with no case lands here, including an integer cast to the enum that
                // matches no member.
                default:
                    {
                        return "Unknown market item. Check for planet stocks";
                    }
            }
        }

        /// <summary>
        /// Maps a hull class to its generic label, regardless of faction; GetShipName gives the
        /// faction-specific model name instead. UNSET yields "UNSET", and any other value without a
        /// case yields "Unknown ship type".
        /// </summary>
        public static string GetShipType(e_ShipType in_Type)
        {
            switch (in_Type)
            {
                case e_ShipType.CRUISER:
                    {
                        return "Cruiser";
                    }
                case e_ShipType.DESTROYER:
                    {
                        return "Destroyer";
                    }
                case e_ShipType.DREADNAUGHT:
                    {
                        return "Dreadnaught";
                    }
                case e_ShipType.FIGHTER:
                    {
                        return "Fighter";
                    }
                case e_ShipType.FRIGATE:
                    {
                        return "Frigate";
                    }
                case e_ShipType.GUNSHIP:
                    {
                        return "Gunship";
                    }
                case e_ShipType.SHUTTLE:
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

        /// <summary>
        /// Looks up a ship's model name from its faction and hull class, checking the faction first
        /// and then the type. Each of the four handled factions covers the six types SHUTTLE,
        /// FIGHTER, GUNSHIP, FRIGATE, DESTROYER and CRUISER; for example, EMPIRE with CRUISER gives
        /// "Revenant" and TRADE with SHUTTLE gives "T-1000". Pairs that have no model return a
        /// visible "THIS IS AN ERROR" label rather than failing, and an unknown faction returns an
        /// empty string.
        /// </summary>
        public static string GetShipName(e_ShipFaction ShipFaction, e_ShipType ShipType)
        {
            string Name = string.Empty;

            if (ShipFaction == e_ShipFaction.FEDERATION)
            {
                if (ShipType == e_ShipType.SHUTTLE)
                {
                    // A Federation shuttle has no model, so this labelled string is shown instead
                    // of a name; the Pirate destroyer, the Pirate cruiser and the Trade fighter do
                    // the same.
                    return "THIS IS AN ERROR Fed Shuttle";
                }
                else if (ShipType == e_ShipType.FIGHTER)
                {
                    return "Hawk";
                }
                else if (ShipType == e_ShipType.GUNSHIP)
                {
                    return "Falcon";
                }
                else if (ShipType == e_ShipType.FRIGATE)
                {
                    return "Harrier";
                }
                else if (ShipType == e_ShipType.DESTROYER)
                {
                    return "Vulture";
                }
                else if (ShipType == e_ShipType.CRUISER)
                {
                    return "Eagle";
                }
            }
            else if (ShipFaction == e_ShipFaction.EMPIRE)
            {
                if (ShipType == e_ShipType.SHUTTLE)
                {
                    return "Shade";
                }
                else if (ShipType == e_ShipType.FIGHTER)
                {
                    return "Spook";
                }
                else if (ShipType == e_ShipType.GUNSHIP)
                {
                    return "Eidolon";
                }
                else if (ShipType == e_ShipType.FRIGATE)
                {
                    return "Ghost";
                }
                else if (ShipType == e_ShipType.DESTROYER)
                {
                    return "Specter";
                }
                else if (ShipType == e_ShipType.CRUISER)
                {
                    return "Revenant";
                }
            }
            else if (ShipFaction == e_ShipFaction.PIRATE)
            {
                if (ShipType == e_ShipType.SHUTTLE)
                {
                    return "Boar";
                }
                else if (ShipType == e_ShipType.FIGHTER)
                {
                    // The Pirate fighter and frigate reuse names from other factions with a
                    // "Pirate" prefix: the Federation fighter "Hawk" and the Trade destroyer
                    // "Esvien".
                    return "Pirate Hawk";
                }
                else if (ShipType == e_ShipType.GUNSHIP)
                {
                    return "Reaver";
                }
                else if (ShipType == e_ShipType.FRIGATE)
                {
                    return "Pirate Esvien";
                }
                else if (ShipType == e_ShipType.DESTROYER)
                {
                    return "THIS IS AN ERROR Pirate Destroyer";
                }
                else if (ShipType == e_ShipType.CRUISER)
                {
                    return "THIS IS AN ERROR Pirate Cruiser";
                }
            }
            else if (ShipFaction == e_ShipFaction.TRADE)
            {
                if (ShipType == e_ShipType.SHUTTLE)
                {
                    return "T-1000";
                }
                else if (ShipType == e_ShipType.FIGHTER)
                {
                    return "THIS IS AN ERROR Trade Fighter";
                }
                else if (ShipType == e_ShipType.GUNSHIP)
                {
                    return "Darleck";
                }
                else if (ShipType == e_ShipType.FRIGATE)
                {
                    return "Exenay";
                }
                else if (ShipType == e_ShipType.DESTROYER)
                {
                    return "Esvien";
                }
                else if (ShipType == e_ShipType.CRUISER)
                {
                    return "Maverick";
                }
            }
            else
            {
                //Error
                return string.Empty;
            }

            // Reached only when a known faction meets a type outside the six checked, such as
            // DREADNAUGHT or UNSET; Name is still empty here, so the caller gets the same empty
            // string as for an unknown faction.
            return Name;
        }

        /// <summary>
        /// Maps each weapon variant to its shop name. The names do not follow the enum identifiers;
        /// for example, RavenMissle2 is "Cougar Rocket" and Missle2 is "Revear Missile". When
        /// changing a label, find it by its case, not by the identifier, and note the cases are not
        /// in enum order.
        /// </summary>
        public static string GetWeaponName(e_WeaponType in_Weapon)
        {
            switch (in_Weapon)
            {
                case e_WeaponType.Mine1:
                    {
                        return "Stellar Mine";
                    }
                case e_WeaponType.RavenMissle2:
                    {
                        return "Cougar Rocket";
                    }
                // This variant shares the "UNSET" label with e_WeaponType.UNSET, so the two cannot
                // be told apart from the returned text.
                case e_WeaponType.CROW_ROCKET_NO_LAUNCHER:
                    {
                        return "UNSET";
                    }
                case e_WeaponType.Missle3:
                    {
                        return "Hades Missile";
                    }
                // The three chaingun tiers carry calibres in their names: MachineGun1 is 7.62mm,
                // MachineGun2 is 9mm and MachineGun3 is 12.6mm.
                case e_WeaponType.MachineGun2:
                    {
                        return "9mm Chaingun";
                    }
                case e_WeaponType.Blaster3:
                    {
                        return "Large Laser";
                    }
                case e_WeaponType.Blaster2:
                    {
                        return "Medium Laser";
                    }
                case e_WeaponType.Blaster1:
                    {
                        return "Small Laser";
                    }
                case e_WeaponType.MachineGun1:
                    {
                        return "7.62mm Chaingun";
                    }
                case e_WeaponType.Missle1:
                    {
                        return "Swarm Missile";
                    }
                case e_WeaponType.Blaster5:
                    {
                        return "Pulse Cannon";
                    }
                case e_WeaponType.Blaster4:
                    {
                        return "Pulse Laser";
                    }
                case e_WeaponType.RavenMissle3:
                    {
                        return "Puma Rocket";
                    }
                // The rail gun tiers grow by 60mm per tier: Railgun1 is 120mm, Railgun2 is 180mm
                // and Railgun3 is 240mm.
                case e_WeaponType.Railgun3:
                    {
                        return "240mm Rail Gun";
                    }
                case e_WeaponType.Railgun2:
                    {
                        return "180mm Rail Gun";
                    }
                case e_WeaponType.Railgun1:
                    {
                        return "120mm Rail Gun";
                    }
                case e_WeaponType.Missle2:
                    {
                        return "Revear Missile";
                    }
                case e_WeaponType.RavenMissle1:
                    {
                        return "Micro Rocket";
                    }
                case e_WeaponType.MachineGun3:
                    {
                        return "12.6mm Chaingun";
                    }
                case e_WeaponType.RavenMissle4:
                    {
                        return "Tesla Rocket";
                    }
                case e_WeaponType.Missle4:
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

        /// <summary>
        /// Maps a weapon mount to a label. Right is labelled plain "Cannon", and UNSET returns a
        /// note about the left cannon rather than "UNSET". Every other location falls to "Unknown
        /// weapon location".
        /// </summary>
        public static string GetLocationName(e_WeaponLocation in_Location)
        {
            switch (in_Location)
            {
                case e_WeaponLocation.Right:
                    {
                        return "Cannon";
                    }
                case e_WeaponLocation.Turret:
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

        /// <summary>
        /// Maps each upgrade to its shop name; the names are hand-picked, so COMPUTERUPGRADELOW is
        /// "3D Targeting" and ACCELERATIONBOOST is "Thrust Focus".
        /// </summary>
        public static string GetUpgradeName(e_UpgradeType in_Upgrade)
        {
            switch (in_Upgrade)
            {
                case e_UpgradeType.ARMORHI:
                    {
                        return "Mega Armour";
                    }
                case e_UpgradeType.ARMORMED:
                    {
                        return "Reactive Plate";
                    }
                case e_UpgradeType.ARMORLOW:
                    {
                        return "Scrap Armour";
                    }
                case e_UpgradeType.COMPUTERUPGRADEHIGH:
                    {
                        return "Mainframe v7";
                    }
                case e_UpgradeType.COMPUTERUPGRADEMED:
                    {
                        return "Mainframe";
                    }
                case e_UpgradeType.COMPUTERUPGRADELOW:
                    {
                        return "3D Targeting";
                    }
                case e_UpgradeType.SENSORBOOSTLOW:
                    {
                        return "E-Sensors";
                    }
                case e_UpgradeType.SENSORBOOSTHIGH:
                    {
                        return "Distort Filter";
                    }
                case e_UpgradeType.FUELSMALL:
                    {
                        return "Mini fueltank";
                    }
                case e_UpgradeType.FUELLARGE:
                    {
                        return "Large Fueltank";
                    }
                case e_UpgradeType.SHIELDBATTERY:
                    {
                        return "Batteries";
                    }
                case e_UpgradeType.SHIELDCHARGER:
                    {
                        return "Charger";
                    }
                case e_UpgradeType.ACCELERATIONBOOST:
                    {
                        return "Thrust Focus";
                    }
                case e_UpgradeType.AFTERBURNER:
                    {
                        return "Afterburner";
                    }
                case e_UpgradeType.TURNRATEBOOST:
                    {
                        return "Vector Thrust";
                    }
                case e_UpgradeType.REACTOR:
                    {
                        return "Reactor";
                    }
                case e_UpgradeType.TUNEUP:
                    {
                        return "Tune-Up";
                    }
                default:
                    {
                        // Unlike the other methods, an upgrade with no case shows its raw enum
                        // identifier rather than a fixed message, so a new upgrade appears under
                        // its code name until a case is added.
                        return in_Upgrade.ToString();
                    }
            }
        }
    }
}
