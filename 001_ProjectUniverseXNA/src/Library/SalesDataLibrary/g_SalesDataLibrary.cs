/*
 * Builds an in-memory price list for the shop: one shared instance holds three dictionaries that
 * map upgrade types, weapon types and ship key strings to a SalesData record with a base price,
 * mass, display name and description. The dictionaries start empty when the instance is built, and
 * only Startup fills them, so Startup must run once before any lookup. Callers reach the data
 * through the static GET property and read the dictionaries directly. Nothing here prices, filters
 * or edits the entries after loading. A second Startup call adds the same keys again, and the
 * Dictionary Add calls throw.
 */
using Library.Galaxy_Stuff;
using Library.Sales;
namespace Library.SalesDataLibrary
{
    /// <summary>
    /// Process-wide catalogue reached only through GET. The private constructor stops any other
    /// instance, so every caller shares the same three dictionaries.
    /// </summary>
    public class g_SalesDataLibrary
    {
        /// <summary>
        /// Keyed by the upgrade enum, with each key entered once in Startup under the Upgrade Data
        /// region.
        /// </summary>
        public System.Collections.Generic.Dictionary<e_UpgradeType, SalesData> UpgradesData;
        /// <summary>
        /// Keyed by a plain string made of a faction word followed by a ship class word in
        /// capitals, such as EMPIRESHUTTLE. The default string comparer is case-sensitive, so a
        /// lookup must match that spelling and case exactly.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, SalesData> ShipsData;
        /// <summary>
        /// Besides real weapons, holds three placeholder keys: ERROR, UNSET and EMPTYSLOT. A
        /// weapon slot in any of those states still finds a record.
        /// </summary>
        public System.Collections.Generic.Dictionary<e_WeaponType, SalesData> WeaponsData;

        /// <summary>
        /// Created by the static initializer the first time the class is used. The runtime runs
        /// that initializer once, so there is a single instance.
        /// </summary>
        private static readonly g_SalesDataLibrary Instance = new g_SalesDataLibrary();

        /// <summary>
        /// Always returns the same instance. Its dictionaries stay empty until Startup has run.
        /// </summary>
        public static g_SalesDataLibrary GET
        {
            get { return Instance; }
        }
        /// <summary>
        /// Only allocates the three dictionaries and leaves them empty, so entries appear only when
        /// Startup is called.
        /// </summary>
        private g_SalesDataLibrary()
        {
            UpgradesData = new System.Collections.Generic.Dictionary<e_UpgradeType, SalesData>();
            ShipsData = new System.Collections.Generic.Dictionary<string, SalesData>();
            WeaponsData = new System.Collections.Generic.Dictionary<e_WeaponType, SalesData>();
        }

        /// <summary>
        /// Fills all three dictionaries in one pass: upgrades, then weapons, then ships. Each entry
        /// is a fresh SalesData given a BaseValue, Description, ItemName and Mass, then added under
        /// its key. Dictionary.Add throws ArgumentException on a repeated key. Reusing a key
        /// already used here, or calling Startup a second time, stops the load part-way, and the
        /// entries added before the failing one stay in place.
        /// </summary>
        public void Startup()
        {
#region Upgrade Data
            // Upgrade names are short labels. The descriptions carry the amounts shown to the
            // player, such as 30 kL or 200 Giga-Watts. Those amounts are text only, and nothing in
            // this method applies them.
            SalesData SD1 = new SalesData();
            SD1.BaseValue = 45000;
            SD1.Description = "This will extend your sensors range and grant you manual control with the Dpad. Only one is needed.";
            SD1.ItemName = "E-Sensors";
            SD1.Mass = 20;
            UpgradesData.Add(e_UpgradeType.SENSORBOOSTLOW, SD1);

            SalesData SD2 = new SalesData();
            SD2.BaseValue = 35000;
            SD2.Description = "This will reduce sensor distortion when traveling fast and taking damage by 50%";
            SD2.ItemName = "Distort Filter";
            SD2.Mass = 25;
            UpgradesData.Add(e_UpgradeType.SENSORBOOSTHIGH, SD2);

            // The targeting, mainframe and armour descriptions speak of gains per upgrade. Each
            // entry still stores a single BaseValue and Mass for one unit.
            SalesData SD3 = new SalesData();
            SD3.BaseValue = 20000;
            SD3.Description = "Boosts all weapon accuracy by 10% per upgrade by using advanced motion compensation.";
            SD3.ItemName = "3D Targeting";
            SD3.Mass = 10;
            UpgradesData.Add(e_UpgradeType.COMPUTERUPGRADELOW, SD3);

            SalesData SD4 = new SalesData();
            SD4.BaseValue = 28000;
            SD4.Description = "This boosts Intelligent recoil dampening, increasing accuracy by 25% per upgrade.";
            SD4.ItemName = "Mainframe";
            SD4.Mass = 30;
            UpgradesData.Add(e_UpgradeType.COMPUTERUPGRADEMED, SD4);

            // COMPUTERUPGRADEHIGH shares the Mass of COMPUTERUPGRADEMED, 30, but its BaseValue is 45000 against
            // 28000.
            SalesData SD5 = new SalesData();
            SD5.BaseValue = 45000;
            SD5.Description = "This simulates counter fire forces, increasing accuracy by 40% per upgrade.";
            SD5.ItemName = "Mainframe v7";
            SD5.Mass = 30;
            UpgradesData.Add(e_UpgradeType.COMPUTERUPGRADEHIGH, SD5);

            // Both fuel tank texts promise bonus fuel. Only price, mass, name and text are stored
            // for them here.
            SalesData SD6 = new SalesData();
            SD6.BaseValue = 8000;
            SD6.Description = "A small, furion cell tank extension, increases fuel capacity by 30 kL. Bonus fuel included.";
            SD6.ItemName = "Mini Fueltank";
            SD6.Mass = 15;
            UpgradesData.Add(e_UpgradeType.FUELSMALL, SD6);

            SalesData SD7 = new SalesData();
            SD7.BaseValue = 15000;
            SD7.Description = "This is large furion cell tank extension. Flamable, but increases capacity by 100 kL. Bonus fuel included.";
            SD7.ItemName = "Large Fueltank";
            SD7.Mass = 40;
            UpgradesData.Add(e_UpgradeType.FUELLARGE, SD7);

            SalesData SD8 = new SalesData();
            SD8.BaseValue = 27000;
            SD8.Description = "Poly-Adamithtrium energy cells, increase sheild capacity by 200 Giga-Watts";
            SD8.ItemName = "Batteries";
            SD8.Mass = 30;
            UpgradesData.Add(e_UpgradeType.SHIELDBATTERY, SD8);

            SalesData SD9 = new SalesData();
            SD9.BaseValue = 30000;
            SD9.Description = "Increase the rate of charge for your sheilds by 4 Giga-Watts per second using dyson energy fields.";
            SD9.ItemName = "Charger";
            SD9.Mass = 20;
            UpgradesData.Add(e_UpgradeType.SHIELDCHARGER, SD9);

            // The three armour entries can be compared by price per hull unit from their texts.
            // Scrap Armour is 9000 / 100 = 90, Reactive Plate is 22000 / 280 ≈ 79, and Mega Armour
            // is 45000 / 750 = 60.
            SalesData SD10 = new SalesData();
            SD10.BaseValue = 9000;
            SD10.Description = "Scrap metal plating increasing hull by 100 units, but is quite heavy for the protection it offers.";
            SD10.ItemName = "Scrap Armour";
            SD10.Mass = 25;
            UpgradesData.Add(e_UpgradeType.ARMORLOW, SD10);

            SalesData SD11 = new SalesData();
            SD11.BaseValue = 22000;
            SD11.Description = "Decent, reactive armour increases hull by 280 units.";
            SD11.ItemName = "Reactive Plate";
            SD11.Mass = 30;
            UpgradesData.Add(e_UpgradeType.ARMORMED, SD11);

            SalesData SD12 = new SalesData();
            SD12.BaseValue = 45000;
            SD12.Description = "Reflective mega armour, offers 750 units of defense for it's incredible mass.";
            SD12.ItemName = "Mega Armour";
            SD12.Mass = 70;
            UpgradesData.Add(e_UpgradeType.ARMORHI, SD12);

            // Tune-Up is the only upgrade with Mass 0, and at 50000 it is the third most expensive
            // upgrade after Thrust Focus at 70000 and Reactor at 55000.
            SalesData SD13 = new SalesData();
            SD13.BaseValue = 50000;
            SD13.Description = "Re-fit the engines, allign the rotors and more to increase Acceleration by 8 m/s, Shield charging by 1 GW p/s and turn speed by 0.4 r/s";
            SD13.ItemName = "Tune-Up";
            SD13.Mass = 0;
            UpgradesData.Add(e_UpgradeType.TUNEUP, SD13);

            SalesData SD14 = new SalesData();
            SD14.BaseValue = 20000;
            SD14.Description = "Adds an afterburner, allowing for a fuel consuming burst of speed.";
            SD14.ItemName = "Afterburner";
            SD14.Mass = 20;
            UpgradesData.Add(e_UpgradeType.AFTERBURNER, SD14);

            SalesData SD15 = new SalesData();
            SD15.BaseValue = 70000;
            SD15.Description = "New alloys and hotter impulse burn for an extra 25 m/s of acceleration.";
            SD15.ItemName = "Thrust Focus";
            SD15.Mass = 30;
            UpgradesData.Add(e_UpgradeType.ACCELERATIONBOOST, SD15);

            SalesData SD16 = new SalesData();
            SD16.BaseValue = 28000;
            SD16.Description = "The Vector thruster re-adjusts the thrust force for 1.2 r/s more turning speed.";
            SD16.ItemName = "Vector Thrust";
            SD16.Mass = 20;
            UpgradesData.Add(e_UpgradeType.TURNRATEBOOST, SD16);

            SalesData SD17 = new SalesData();
            SD17.BaseValue = 55000;
            SD17.Description = "A Thorium reactor increases shield recharge rate by 3 GW p/s and Acceleration by 15 m/s.";
            SD17.ItemName = "Reactor";
            SD17.Mass = 35;
            UpgradesData.Add(e_UpgradeType.REACTOR, SD17);


#endregion
#region Weapons Data
            // Record for a weapon in an error state: BaseValue 0 and a Mass of 99999, far above
            // every real weapon.
            SalesData SD_Error;
            SD_Error = new SalesData();
            SD_Error.Description = "An Error has occured with this weapon.";
            SD_Error.Mass = 99999;
            SD_Error.BaseValue = 0;
            WeaponsData.Add(e_WeaponType.ERROR, SD_Error);
            SD_Error.ItemName = "Error";

            // UNSET and EMPTYSLOT both have BaseValue 0 and Mass 0. Their descriptions mark them as
            // slot states, an unset slot and an empty slot that needs a weapon, rather than goods
            // to buy.
            SalesData SD_UNSET = new SalesData();
            SD_UNSET.Description = "This is an unset slot, dont sell it.";
            SD_UNSET.Mass = 0;
            SD_UNSET.BaseValue = 0;
            WeaponsData.Add(e_WeaponType.UNSET, SD_UNSET);
            SD_UNSET.ItemName = "Unset";

            SalesData SD_EMPTY = new SalesData();
            SD_EMPTY.Description = "This is an empty slot, needs a weapon in it";
            SD_EMPTY.Mass = 0;
            SD_EMPTY.BaseValue = 0;
            WeaponsData.Add(e_WeaponType.EMPTYSLOT, SD_EMPTY);
            SD_EMPTY.ItemName = "No Weapons";

            // Lasers run from Blaster1 to Blaster5. Value does not rise with the number: Blaster4 at
            // 13000 sits below Blaster2 at 15000, so enum order is not price order.
            SalesData SD_LASER1;
            SD_LASER1 = new SalesData();
            SD_LASER1.Description = "This laser has a moderate fire rate, but very poor damage. A lightweight design makes it good for asteroid harvesting.";
            SD_LASER1.Mass = 15;
            SD_LASER1.BaseValue = 9000;
            WeaponsData.Add(e_WeaponType.Blaster1, SD_LASER1);
            SD_LASER1.ItemName = "Small Laser";

            SalesData SD_LASER2;
            SD_LASER2 = new SalesData();
            SD_LASER2.Description = "A moderately damaging energy weapon with an average fire rate, best used in groups for wearing down shields.";
            SD_LASER2.Mass = 25;
            SD_LASER2.BaseValue = 15000;
            WeaponsData.Add(e_WeaponType.Blaster2, SD_LASER2);
            SD_LASER2.ItemName = "Medium Laser";

            SalesData SD_LASER3;
            SD_LASER3 = new SalesData();
            SD_LASER3.Description = "The pinacle of modern laser technology, with a high damage it is devastating to shields despite it's slow fire rate.";
            SD_LASER3.Mass = 40;
            SD_LASER3.BaseValue = 27000;
            WeaponsData.Add(e_WeaponType.Blaster3, SD_LASER3);
            SD_LASER3.ItemName = "Large Laser";

            SalesData SD_LASER4;
            SD_LASER4 = new SalesData();
            SD_LASER4.Description = "A rapid fire pulse cannon, deals little damage but the high fire rate makes it a excellent defense against fighters.";
            SD_LASER4.Mass = 20;
            SD_LASER4.BaseValue = 13000;
            WeaponsData.Add(e_WeaponType.Blaster4, SD_LASER4);
            SD_LASER4.ItemName = "Pulse Laser";

            SalesData SD_LASER5;
            SD_LASER5 = new SalesData();
            SD_LASER5.Description = "This cannon with it's high fire rate and moderate damage will tear through shields and hull alike, even against some larger vessels.";
            SD_LASER5.Mass = 40;
            SD_LASER5.BaseValue = 23000;
            WeaponsData.Add(e_WeaponType.Blaster5, SD_LASER5);
            SD_LASER5.ItemName = "Pulse Cannon";

            // The chainguns MachineGun1 to MachineGun3 rise together in mass and price: 10 for 6000, 16
            // for 15000, then 25 for 25000.
            SalesData SD_BULLET1;
            SD_BULLET1 = new SalesData();
            SD_BULLET1.Description = "Although a relatively old design of weapon, in large groups these can be devastating to hull in close range.";
            SD_BULLET1.Mass = 10;
            SD_BULLET1.BaseValue = 6000;
            WeaponsData.Add(e_WeaponType.MachineGun1, SD_BULLET1);
            SD_BULLET1.ItemName = "7.62mm Chaingun";

            SalesData SD_BULLET2;
            SD_BULLET2 = new SalesData();
            SD_BULLET2.Description = "This chaingun is essentially 2 machine guns jimmied together, and tweaked for slightly better range. A pirate favourite.";
            SD_BULLET2.Mass = 16;
            SD_BULLET2.BaseValue = 15000;
            WeaponsData.Add(e_WeaponType.MachineGun2, SD_BULLET2);
            SD_BULLET2.ItemName = "9mm Chaingun";

            SalesData SD_BULLET3;
            SD_BULLET3 = new SalesData();
            SD_BULLET3.Description = "This chaingun will shred through hull, but shields deflect the cheap depleted uranium rounds with relative ease.";
            SD_BULLET3.Mass = 25;
            SD_BULLET3.BaseValue = 25000;
            WeaponsData.Add(e_WeaponType.MachineGun3, SD_BULLET3);
            SD_BULLET3.ItemName = "12.6mm Chaingun";

            // The missile set RavenMissle1 to Missle4 includes the Stellar Mine, Mine1.
            // Missle4 at 78000 has the highest BaseValue of any weapon in the table.
            SalesData SD_MISSILE1;
            SD_MISSILE1 = new SalesData();
            SD_MISSILE1.Description = "This small dumbfire rocket sports a liquid explosive tip lowering it's size and mass allowing fast payload delivery.";
            SD_MISSILE1.Mass = 26;
            SD_MISSILE1.BaseValue = 17000;
            WeaponsData.Add(e_WeaponType.RavenMissle1, SD_MISSILE1);
            SD_MISSILE1.ItemName = "Micro Rocket";

            SalesData SD_MISSILE2;
            SD_MISSILE2 = new SalesData();
            SD_MISSILE2.Description = "A unique weapon that drops stationary mines. Ideal for setting traps and ridding ones self of a persuing enemy.";
            SD_MISSILE2.Mass = 55;
            SD_MISSILE2.BaseValue = 65000;
            WeaponsData.Add(e_WeaponType.Mine1, SD_MISSILE2);
            SD_MISSILE2.ItemName = "Stellar Mine";

            SalesData SD_MISSILE3;
            SD_MISSILE3 = new SalesData();
            SD_MISSILE3.Description = "A mid sized chemical explosive cored rocket that wears away shields and hull in equal measures.";
            SD_MISSILE3.Mass = 45;
            SD_MISSILE3.BaseValue = 35000;
            WeaponsData.Add(e_WeaponType.RavenMissle2, SD_MISSILE3);
            SD_MISSILE3.ItemName = "Cougar Rocket";

            SalesData SD_MISSILE4;
            SD_MISSILE4 = new SalesData();
            SD_MISSILE4.Description = "A powerfull high yield direct fire rocket. A few well aimed shots will convert even the largest ships to dust.";
            SD_MISSILE4.Mass = 55;
            SD_MISSILE4.BaseValue = 50000;
            WeaponsData.Add(e_WeaponType.RavenMissle3, SD_MISSILE4);
            SD_MISSILE4.ItemName = "Puma Rocket";

            SalesData SD_MISSILE5;
            SD_MISSILE5 = new SalesData();
            SD_MISSILE5.Description = "The supercooled EMP core within this Adamuntum shelled rocket wreaks absolute havok on all but the best shielding systems. Very slow fire rate.";
            SD_MISSILE5.Mass = 60;
            SD_MISSILE5.BaseValue = 70000;
            WeaponsData.Add(e_WeaponType.RavenMissle4, SD_MISSILE5);
            SD_MISSILE5.ItemName = "Tesla Rocket";

            SalesData SD_MISSILE6;
            SD_MISSILE6 = new SalesData();
            SD_MISSILE6.Description = "While this may be the cheapest heat seaking missile system, but do not understimate the awesome power of unleashing hoards of these at your foes.";
            SD_MISSILE6.Mass = 25;
            SD_MISSILE6.BaseValue = 30000;
            WeaponsData.Add(e_WeaponType.Missle1, SD_MISSILE6);
            SD_MISSILE6.ItemName = "Swarm Missile";

            SalesData SD_MISSILE7;
            SD_MISSILE7 = new SalesData();
            SD_MISSILE7.Description = "Rumored to be a pirate invention, these mid-range missiles use radar to track their targets.";
            SD_MISSILE7.Mass = 35;
            SD_MISSILE7.BaseValue = 38000;
            WeaponsData.Add(e_WeaponType.Missle2, SD_MISSILE7);
            SD_MISSILE7.ItemName = "Reaver Missile";

            SalesData SD_MISSILE8;
            SD_MISSILE8 = new SalesData();
            SD_MISSILE8.Description = "Named after the Terran God of War, due to their knack for starting them. Pirates love their equal damage to shields and hull.";
            SD_MISSILE8.Mass = 45;
            SD_MISSILE8.BaseValue = 55000;
            WeaponsData.Add(e_WeaponType.Missle3, SD_MISSILE8);
            SD_MISSILE8.ItemName = "Hades Missile";

            SalesData SD_MISSILE9;
            SD_MISSILE9 = new SalesData();
            SD_MISSILE9.Description = "With a large payload and a powerful tracking system, these missiles will chase down most targets for thousands of kilometers with deadly persistance.";
            SD_MISSILE9.Mass = 55;
            SD_MISSILE9.BaseValue = 78000;
            WeaponsData.Add(e_WeaponType.Missle4, SD_MISSILE9);
            SD_MISSILE9.ItemName = "Thor Missile";

            // Railguns run from Railgun1 to Railgun3. Railgun3 at Mass 75 is the heaviest real
            // weapon.
            SalesData SD_RAILGUN1;
            SD_RAILGUN1 = new SalesData();
            SD_RAILGUN1.Description = "The smallest of the rail gun series, accelerates a small titanium shell with a copper core to deadly velocities.";
            SD_RAILGUN1.Mass = 30;
            SD_RAILGUN1.BaseValue = 30000;
            WeaponsData.Add(e_WeaponType.Railgun1, SD_RAILGUN1);
            SD_RAILGUN1.ItemName = "120mm Railgun";

            SalesData SD_RAILGUN2;
            SD_RAILGUN2 = new SalesData();
            SD_RAILGUN2.Description = "Despite the great mass of this highly damaging concussive weapon, it is highly effective at putting new windows in ships.";
            SD_RAILGUN2.Mass = 55;
            SD_RAILGUN2.BaseValue = 42000;
            WeaponsData.Add(e_WeaponType.Railgun2, SD_RAILGUN2);
            SD_RAILGUN2.ItemName = "180mm Railgun";

            SalesData SD_RAILGUN3;
            SD_RAILGUN3 = new SalesData();
            SD_RAILGUN3.Description = "One of the most powerful weapons currently in existance, dealing great damage to both shields and hull without mercy.";
            SD_RAILGUN3.Mass = 75;
            SD_RAILGUN3.BaseValue = 59000;
            WeaponsData.Add(e_WeaponType.Railgun3, SD_RAILGUN3);
            SD_RAILGUN3.ItemName = "240mm Railgun";
#endregion
#region Ship Data
            // Each ship's ItemName is the same capitalised string as its key, while the
            // descriptions call the ships by other names, such as the Shade or the Hawk. Every
            // ship has Mass 5, so mass does not separate ships the way it does upgrades and
            // weapons.
            SalesData SD_EF1 = new SalesData();
            SD_EF1.BaseValue = 40000;
            SD_EF1.Description = "Small but nimble, the Shade is better suited to personal transport rather than cargo or combat.";
            SD_EF1.ItemName = "EMPIRESHUTTLE";
            SD_EF1.Mass = 5;
            // Keys join EMPIRE, PIRATE, TRADE or FEDERATION with SHUTTLE, FIGHTER, GUNSHIP,
            // FRIGATE, DESTROYER or CRUISER, with no separator.
            ShipsData.Add("EMPIRESHUTTLE", SD_EF1);

            SalesData SD_EF2 = new SalesData();
            SD_EF2.BaseValue = 52000;
            SD_EF2.Description = "One of the few spacecraft developed and built entirely by pirates. It is fast, small and quite agile.";
            SD_EF2.ItemName = "PIRATESHUTTLE";
            SD_EF2.Mass = 5;
            ShipsData.Add("PIRATESHUTTLE", SD_EF2);

            SalesData SD_EF3 = new SalesData();
            SD_EF3.BaseValue = 48000;
            SD_EF3.Description = "An old Earth design, that is quite capable of carrying modest amounts of cargo between worlds for small profits.";
            SD_EF3.ItemName = "TRADESHUTTLE";
            SD_EF3.Mass = 5;
            ShipsData.Add("TRADESHUTTLE", SD_EF3);

            // Prices climb by class. Shuttles cost 40000 to 52000, fighters 87000 to 98000,
            // gunships 155000 to 190000, frigates 260000 to 300000, destroyers 420000 to 510000
            // and cruisers 850000 to 1100000.
            SalesData SD_E2 = new SalesData();
            SD_E2.BaseValue = 87000;
            SD_E2.Description = "Spooks use state of the art Empire designs to maximise manuverabilty.";
            SD_E2.ItemName = "EMPIREFIGHTER";
            SD_E2.Mass = 5;
            ShipsData.Add("EMPIREFIGHTER", SD_E2);

            SalesData SD_E3 = new SalesData();
            SD_E3.BaseValue = 98000;
            SD_E3.Description = "Utilizing their stolen Federation technology, the Pirate Hawk sacrifices hull and cargo space for more speed and shields.";
            SD_E3.ItemName = "PIRATEFIGHTER";
            SD_E3.Mass = 5;
            ShipsData.Add("PIRATEFIGHTER", SD_E3);

            SalesData SD_E4 = new SalesData();
            SD_E4.BaseValue = 90000;
            SD_E4.Description = "The Hawk is an ideal balance of speed, agility, shields, hull and cargo space. A great entry level warship.";
            SD_E4.ItemName = "FEDERATIONFIGHTER";
            SD_E4.Mass = 5;
            ShipsData.Add("FEDERATIONFIGHTER", SD_E4);

            // The cheapest faction changes by class. The Empire fighter at 87000 is the lowest
            // fighter, but the Trade gunship at 155000 is the lowest gunship.
            SalesData SD_E5 = new SalesData();
            SD_E5.BaseValue = 170000;
            SD_E5.Description = "An expansion of the Sppok Fighter design allows for better shields and more weapons while retaining great handling.";
            SD_E5.ItemName = "EMPIREGUNSHIP";
            SD_E5.Mass = 5;
            ShipsData.Add("EMPIREGUNSHIP", SD_E5);

            SalesData SD_E6 = new SalesData();
            SD_E6.BaseValue = 190000;
            SD_E6.Description = "Constructed from stolen blue prints scaling down a larger class of ship, has proven quite effective in creating a highly combat worthy spacecraft.";
            SD_E6.ItemName = "PIRATEGUNSHIP";
            SD_E6.Mass = 5;
            ShipsData.Add("PIRATEGUNSHIP", SD_E6);

            SalesData SD_E7 = new SalesData();
            SD_E7.BaseValue = 155000;
            SD_E7.Description = "An old Earth design, but built using scavenged parts with a strong focus on cargo space. Many have been in service for hundreds of years.";
            SD_E7.ItemName = "TRADEGUNSHIP";
            SD_E7.Mass = 5;
            ShipsData.Add("TRADEGUNSHIP", SD_E7);

            SalesData SD_E8 = new SalesData();
            SD_E8.BaseValue = 175000;
            SD_E8.Description = "Originally designed as a fighter, however during development the engineers added more ambitious features increasing the overall size until it could no longer be classed as a fighter.";
            SD_E8.ItemName = "FEDERATIONGUNSHIP";
            SD_E8.Mass = 5;
            ShipsData.Add("FEDERATIONGUNSHIP", SD_E8);

            SalesData SD_E9 = new SalesData();
            SD_E9.BaseValue = 300000;
            SD_E9.Description = "While at first glance this ships shielding system seems grossly underpowered, it has a state of the art reactor recharging the limited shields at an incredible rate.";
            SD_E9.ItemName = "EMPIREFRIGATE";
            SD_E9.Mass = 5;
            ShipsData.Add("EMPIREFRIGATE", SD_E9);

            SalesData SD_E10 = new SalesData();
            SD_E10.BaseValue = 285000;
            SD_E10.Description = "The pinnacle of pirate technology, designed with simplicity in mind forgoes expensive and complex shielding systems in favour of a large and strong hull supported by a Adamantum skeletal frame.";
            SD_E10.ItemName = "PIRATEFRIGATE";
            SD_E10.Mass = 5;
            ShipsData.Add("PIRATEFRIGATE", SD_E10);

            SalesData SD_E11 = new SalesData();
            SD_E11.BaseValue = 260000;
            SD_E11.Description = "This frigate class vessel can haul a lot of cargo, while defending itself with a duel turret system. Large fuel tanks make after-burners extreemly useful for escaping brave enemies.";
            SD_E11.ItemName = "TRADEFRIGATE";
            SD_E11.Mass = 5;
            ShipsData.Add("TRADEFRIGATE", SD_E11);

            SalesData SD_E12 = new SalesData();
            SD_E12.BaseValue = 270000;
            SD_E12.Description = "The downside of being the first space-faring faction often means lots of your ships are experimental version of existing designs. This one stems from the original fighter design, but is much larger.";
            SD_E12.ItemName = "FEDERATIONFRIGATE";
            SD_E12.Mass = 5;
            ShipsData.Add("FEDERATIONFRIGATE", SD_E12);

            // The destroyer and cruiser classes have EMPIRE, TRADE and FEDERATION keys only.
            SalesData SD_E13 = new SalesData();
            SD_E13.BaseValue = 460000;
            SD_E13.Description = "And older design, outfitted with quad shield systems that have been tweaked for shield regeneration, instead of capacity.";
            SD_E13.ItemName = "EMPIREDESTROYER";
            SD_E13.Mass = 5;
            ShipsData.Add("EMPIREDESTROYER", SD_E13);

            SalesData SD_E14 = new SalesData();
            SD_E14.BaseValue = 510000;
            SD_E14.Description = "An expanded version of a pre-existing design has served many succesfull large scale trading operations in transporting huge volumes of cargo with moderate protection.";
            SD_E14.ItemName = "TRADEDESTROYER";
            SD_E14.Mass = 5;
            ShipsData.Add("TRADEDESTROYER", SD_E14);

            SalesData SD_E15 = new SalesData();
            SD_E15.BaseValue = 420000;
            SD_E15.Description = "Forsaking the thin bird-like designs of Federation ships, the Vulture is hardy and durable.";
            SD_E15.ItemName = "FEDERATIONDESTROYER";
            SD_E15.Mass = 5;
            ShipsData.Add("FEDERATIONDESTROYER", SD_E15);

            SalesData SD_E16 = new SalesData();
            SD_E16.BaseValue = 850000;
            SD_E16.Description = "The revenant is the state-of-the-art Empire vessel. It has incredible shield generation, like it's smaller bretheren and is capable of regenerating all of it's shields in very little in under 2 minutes.";
            SD_E16.ItemName = "EMPIRECRUISER";
            SD_E16.Mass = 5;
            ShipsData.Add("EMPIRECRUISER", SD_E16);

            SalesData SD_E17 = new SalesData();
            SD_E17.BaseValue = 900000;
            SD_E17.Description = "The largest spacecraft ever built by human hands, it is capable of transporting thousands of tonnes of cargo and defending it easily. Always constructed in Zero-G environments due to the sheer mass.";
            SD_E17.ItemName = "TRADECRUISER";
            SD_E17.Mass = 5;
            ShipsData.Add("TRADECRUISER", SD_E17);

            // At 1100000, FEDERATIONCRUISER has the highest BaseValue in the whole catalogue and
            // is the only one above one million.
            SalesData SD_E18 = new SalesData();
            SD_E18.BaseValue = 1100000;
            SD_E18.Description = "The Eagle uses the Federation's adabtable wing technology to give it vastly superior handing for a ship of its size. With the ability to hold over 10 sets of weapons, it is greatest force ever to be reckoned with.";
            SD_E18.ItemName = "FEDERATIONCRUISER";
            SD_E18.Mass = 5;
            ShipsData.Add("FEDERATIONCRUISER", SD_E18);
#endregion
        }
    }
}
