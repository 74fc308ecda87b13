/*
 * The game's data (solar system, planets with their shop items, ship data, weapon sets, weapons)
 * as the XmlImporter reads it from "XML Content", and the ContentTypeWriters that write it in
 * exactly the order the game's readers (XMLReaders/*Reader.cs) read it, each value with
 * WriteObject. Item slots a planet leaves out are written as empty entries. The extension does not
 * reference Library.dll: the enums are copies (DataEnums.cs) written as the Library enums.
 */
using System;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace ContentPipeline
{
    /// <summary>
    /// PlanetNames and LinkingSystems may hold fewer entries than the 16 and 5 slots the writer
    /// emits. Both arrays must be non-null, because the writer reads their Length.
    /// </summary>
    public class DataSolarSystem
    {
        public string SolarSystemName;
        public string[] PlanetNames;
        public string[] LinkingSystems;
        public int SystemPositionX;
        public int SystemPositionY;
        /// <summary>
        /// This is a string, not a bool, and it is written as a string.
        /// </summary>
        public string IsAsteroidField;
        public int AsteroidSpeed;
        public int AsteroidDistance;
        public int AsteroidScale;
        public int AsteroidBandWidth;
        public int AsteroidCrystal;
        public int AsteroidTrinium;
        public int AsteroidAraldyteOre;
        public int AsteroidOre;
        public int AsteroidAdamantum;
        public int AsteroidUranium;
        public int AsteroidRawFuel;
        public int AsteroidSmall;
        public int AsteroidMedium;
        public int AsteroidLarge;
    }

    /// <summary>
    /// Each of the four item arrays must be non-null and may be shorter than the fixed slot count
    /// the writer emits. Only its first 10 (market) or 23 (weapon, ship, upgrade) entries are
    /// written.
    /// </summary>
    public class DataPlanet
    {
        public e_PlanetType MyType;
        public float OrbitSpeed;
        public float OrbitDistance;
        public string PlanetName;
        public string SubDirectory;
        public string ParentName;
        public string Description;
        public string ExtendedDescription;
        public bool HasServo;
        public bool HasMission;
        public bool HasEscorts;
        public bool HasGunShop;
        public bool HasOutFitter;
        public bool HasMarket;
        public bool HasShipYard;
        public int ShipLevel;
        public int WeaponLevel;
        public int EconomicLevel;
        public int InfluenceFederation;
        public int InfluenceEmpire;
        public int InfluenceMachines;
        public int InfluenceGEA;
        public int InfluencePirates;
        public int InfluenceTraders;
        public int InfluencePlayer;
        public int ShadowStrength;
        public float PlanetSize;
        public DataMarketItem[] MarketItems;
        public DataWeaponItem[] WeaponItems;
        public DataShipItem[] ShipItems;
        public DataUpgradeItem[] UpgradeItems;
    }

    /// <summary>
    /// The defaults, NONE and three zeros, are exactly what DataPlanetWriter writes for a market
    /// slot the planet leaves out.
    /// </summary>
    public class DataMarketItem
    {
        public e_MarketItemType MyType = e_MarketItemType.NONE;
        public int AveStock;
        public int AmountGainedPerDay;
        public int PricePerTonneNorm;
    }

    /// <summary>
    /// A padded weapon slot comes out as UNSET (0) with zero stock, gain and price.
    /// </summary>
    public class DataWeaponItem
    {
        public e_WeaponType MyType = e_WeaponType.UNSET;
        public int AveStock;
        public int AmountGainedPerDay;
        public int PricePerTonneNorm;
    }

    /// <summary>
    /// MyType is set to UNSET on purpose, because 0 in e_ShipType is SHUTTLE. A padded ship slot
    /// therefore carries type 7 and faction UNSET (0).
    /// </summary>
    public class DataShipItem
    {
        public e_ShipType MyType = e_ShipType.UNSET;
        public e_ShipFaction MyName = e_ShipFaction.UNSET;
        public int AveStock;
        public int AmountGainedPerDay;
        public int PricePerTonneNorm;
    }

    /// <summary>
    /// A padded upgrade slot is UNSET (0) followed by three zeros.
    /// </summary>
    public class DataUpgradeItem
    {
        public e_UpgradeType MyType = e_UpgradeType.UNSET;
        public int AveStock;
        public int AmountGainedPerDay;
        public int PricePerTonneNorm;
    }

    public class DataWeapon
    {
        public e_WeaponType WeaponType;
        public int WeaponValue;
        public float MaxHeat;
        public bool AmmoBased;
        public float BulletSpeed;
        public float Accuracy;
        public float LifeSpan;
        public float Damage;
        public float ArmourDamage;
    }

    /// <summary>
    /// The slot counts and the three arrays are written independently. The writer never checks an
    /// array's length against LeftSlots, RightSlots or CenterSlots.
    /// </summary>
    public class DataWeaponSet
    {
        public int LeftSlots;
        public int RightSlots;
        public int CenterSlots;
        public int MaxActiveLeft;
        public int MaxActiveRight;
        public int MaxActiveTurret;
        public e_WeaponType[] Turret;
        public e_WeaponType[] Right;
        public e_WeaponType[] Left;
    }

    public class DataShip
    {
        public float TurnSpeed;
        public float MaxSpeed;
        public float Acceleration;
        public e_IllegalRatings Legality;
        public e_ShipType ShipType;
        public e_ShipFaction ShipFaction;
        public float ShieldMax;
        public float ShieldChargeRate;
        public float HullMax;
        public float Scale;
        public int CargoSpace;
        public float FuelMax;
    }

    [ContentTypeWriter]
    public class DataSolarSystemWriter : ContentTypeWriter<DataSolarSystem>
    {
        /// <summary>
        /// Every value goes through WriteObject, so each one is preceded by its type-reader id.
        /// SolarSystemReader must read them back one by one in this same order.
        /// </summary>
        protected override void Write(ContentWriter output, DataSolarSystem value)
        {
            output.WriteObject(value.SolarSystemName);
            for (int i = 0; i < 16; i++)
            {
                // Missing names become the literal string "Null", and names past the 16th are
                // dropped. For example, 3 planets give 3 names followed by 13 "Null" entries.
                output.WriteObject(i < value.PlanetNames.Length ? value.PlanetNames[i] : "Null");
            }
            for (int i = 0; i < 5; i++)
            {
                // This works the same way with 5 slots. Two linked systems give two names and
                // three "Null" entries.
                output.WriteObject(i < value.LinkingSystems.Length ? value.LinkingSystems[i] : "Null");
            }
            output.WriteObject(value.SystemPositionX);
            output.WriteObject(value.SystemPositionY);
            output.WriteObject(value.IsAsteroidField);
            output.WriteObject(value.AsteroidSpeed);
            output.WriteObject(value.AsteroidDistance);
            output.WriteObject(value.AsteroidScale);
            output.WriteObject(value.AsteroidBandWidth);
            output.WriteObject(value.AsteroidCrystal);
            output.WriteObject(value.AsteroidTrinium);
            output.WriteObject(value.AsteroidAraldyteOre);
            output.WriteObject(value.AsteroidOre);
            output.WriteObject(value.AsteroidAdamantum);
            output.WriteObject(value.AsteroidUranium);
            output.WriteObject(value.AsteroidRawFuel);
            output.WriteObject(value.AsteroidSmall);
            output.WriteObject(value.AsteroidMedium);
            output.WriteObject(value.AsteroidLarge);
        }

        /// <summary>
        /// The runtime reader and type are assembly-qualified "Type, Assembly" names, resolved by
        /// name when the content loads. Renaming the class, its namespace or the assembly stops the
        /// .xnb from loading.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.SolarSystemReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Source.Galaxy_Stuff.SolarSystem, Library"; }
    }

    [ContentTypeWriter]
    public class DataPlanetWriter : ContentTypeWriter<DataPlanet>
    {
        /// <summary>
        /// The scalars are written first in reader order, then four fixed-length item blocks.
        /// PlanetReader expects 10 + 23 + 23 + 23 = 79 items regardless of how many the XML lists.
        /// </summary>
        protected override void Write(ContentWriter output, DataPlanet value)
        {
            // The enum copy is written through DataPlanetTypeWriter as its member number.
            output.WriteObject(value.MyType);
            output.WriteObject(value.OrbitSpeed);
            output.WriteObject(value.OrbitDistance);
            output.WriteObject(value.PlanetName);
            output.WriteObject(value.SubDirectory);
            output.WriteObject(value.ParentName);
            output.WriteObject(value.Description);
            output.WriteObject(value.ExtendedDescription);
            output.WriteObject(value.HasServo);
            output.WriteObject(value.HasMission);
            output.WriteObject(value.HasEscorts);
            output.WriteObject(value.HasGunShop);
            output.WriteObject(value.HasOutFitter);
            output.WriteObject(value.HasMarket);
            output.WriteObject(value.HasShipYard);
            output.WriteObject(value.ShipLevel);
            output.WriteObject(value.WeaponLevel);
            output.WriteObject(value.EconomicLevel);
            output.WriteObject(value.InfluenceFederation);
            output.WriteObject(value.InfluenceEmpire);
            output.WriteObject(value.InfluenceMachines);
            output.WriteObject(value.InfluenceGEA);
            output.WriteObject(value.InfluencePirates);
            output.WriteObject(value.InfluenceTraders);
            output.WriteObject(value.InfluencePlayer);
            output.WriteObject(value.ShadowStrength);
            output.WriteObject(value.PlanetSize);
            for (int i = 0; i < 10; i++)
            {
                // Missing entries are fresh DataMarketItem objects with default values. For
                // example, 4 listed items are followed by 6 NONE entries with zero stock and
                // price. Entries past the 10th are dropped.
                output.WriteObject(i < value.MarketItems.Length ? value.MarketItems[i] : new DataMarketItem());
            }
            for (int i = 0; i < 23; i++)
            {
                // There are 23 weapon slots, padded with UNSET entries.
                output.WriteObject(i < value.WeaponItems.Length ? value.WeaponItems[i] : new DataWeaponItem());
            }
            for (int i = 0; i < 23; i++)
            {
                // There are 23 ship slots, padded with entries whose type is UNSET (7) and whose
                // faction is UNSET (0).
                output.WriteObject(i < value.ShipItems.Length ? value.ShipItems[i] : new DataShipItem());
            }
            for (int i = 0; i < 23; i++)
            {
                // There are 23 upgrade slots, padded with UNSET entries.
                output.WriteObject(i < value.UpgradeItems.Length ? value.UpgradeItems[i] : new DataUpgradeItem());
            }
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.PlanetReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Galaxy_Stuff.Planet, Library"; }
    }

    [ContentTypeWriter]
    public class DataMarketItemWriter : ContentTypeWriter<DataMarketItem>
    {
        /// <summary>
        /// Each item is written as its type, then average stock, daily gain and normal price per
        /// tonne. Each value carries its own type id.
        /// </summary>
        protected override void Write(ContentWriter output, DataMarketItem value)
        {
            output.WriteObject(value.MyType);
            output.WriteObject(value.AveStock);
            output.WriteObject(value.AmountGainedPerDay);
            output.WriteObject(value.PricePerTonneNorm);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.MarketItemReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Sales.str_MarketItem, Library"; }
    }

    [ContentTypeWriter]
    public class DataWeaponItemWriter : ContentTypeWriter<DataWeaponItem>
    {
        protected override void Write(ContentWriter output, DataWeaponItem value)
        {
            output.WriteObject(value.MyType);
            output.WriteObject(value.AveStock);
            output.WriteObject(value.AmountGainedPerDay);
            output.WriteObject(value.PricePerTonneNorm);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.WeaponItemReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Sales.str_WeaponItem, Library"; }
    }

    [ContentTypeWriter]
    public class DataShipItemWriter : ContentTypeWriter<DataShipItem>
    {
        protected override void Write(ContentWriter output, DataShipItem value)
        {
            output.WriteObject(value.MyType);
            // The faction comes between the type and the numbers. It is the only place where the
            // ship item differs from the other three item writers.
            output.WriteObject(value.MyName);
            output.WriteObject(value.AveStock);
            output.WriteObject(value.AmountGainedPerDay);
            output.WriteObject(value.PricePerTonneNorm);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.ShipItemReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Sales.str_ShipItem, Library"; }
    }

    [ContentTypeWriter]
    public class DataUpgradeItemWriter : ContentTypeWriter<DataUpgradeItem>
    {
        protected override void Write(ContentWriter output, DataUpgradeItem value)
        {
            output.WriteObject(value.MyType);
            output.WriteObject(value.AveStock);
            output.WriteObject(value.AmountGainedPerDay);
            output.WriteObject(value.PricePerTonneNorm);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.UpgradeItemReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Sales.str_UpgradeItem, Library"; }
    }

    /// <summary>ShipDataReader reads the scale twice (the second read is the one kept), so it is written twice.</summary>
    [ContentTypeWriter]
    public class DataShipWriter : ContentTypeWriter<DataShip>
    {
        /// <summary>
        /// Legality, ShipType and ShipFaction go through their enum writers as numbers. Everything
        /// else is written in the order ShipDataReader reads it.
        /// </summary>
        protected override void Write(ContentWriter output, DataShip value)
        {
            output.WriteObject(value.TurnSpeed);
            output.WriteObject(value.MaxSpeed);
            output.WriteObject(value.Acceleration);
            output.WriteObject(value.Legality);
            output.WriteObject(value.ShipType);
            output.WriteObject(value.ShipFaction);
            output.WriteObject(value.ShieldMax);
            output.WriteObject(value.ShieldChargeRate);
            output.WriteObject(value.HullMax);
            output.WriteObject(value.Scale);
            output.WriteObject(value.Scale);
            output.WriteObject(value.CargoSpace);
            output.WriteObject(value.FuelMax);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.ShipDataReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Ships.str_ShipData, Library"; }
    }

    [ContentTypeWriter]
    public class DataWeaponWriter : ContentTypeWriter<DataWeapon>
    {
        /// <summary>
        /// WeaponType is written as its e_WeaponType number. The rest are numbers and the AmmoBased
        /// flag, in reader order.
        /// </summary>
        protected override void Write(ContentWriter output, DataWeapon value)
        {
            output.WriteObject(value.WeaponType);
            output.WriteObject(value.WeaponValue);
            output.WriteObject(value.MaxHeat);
            output.WriteObject(value.AmmoBased);
            output.WriteObject(value.BulletSpeed);
            output.WriteObject(value.Accuracy);
            output.WriteObject(value.LifeSpan);
            output.WriteObject(value.Damage);
            output.WriteObject(value.ArmourDamage);
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "XMLReaders.WeaponReader, ProjectUniverseXNA"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Weapon.str_Weapon, Library"; }
    }

    /// <summary>
    /// str_WeaponGroupItem has no reader in the game: it is read reflectively, its fields in
    /// declaration order, each value raw. Slots left out are EMPTYSLOT.
    /// </summary>
    [ContentTypeWriter]
    public class DataWeaponSetWriter : ContentTypeWriter<DataWeaponSet>
    {
        protected override void Write(ContentWriter output, DataWeaponSet value)
        {
            // WriteRawObject leaves out the type id that WriteObject adds. This matches the
            // reflective reader, which reads each field's value directly.
            output.WriteRawObject(value.LeftSlots);
            output.WriteRawObject(value.RightSlots);
            output.WriteRawObject(value.CenterSlots);
            output.WriteRawObject(value.MaxActiveLeft);
            output.WriteRawObject(value.MaxActiveRight);
            output.WriteRawObject(value.MaxActiveTurret);
            for (int i = 0; i < 4; i++)
            {
                // The four turret slots are written first. For example, a Turret array of two
                // weapons gives those two followed by EMPTYSLOT (22) twice. Entries past the
                // fourth are dropped.
                output.WriteRawObject(i < value.Turret.Length ? value.Turret[i] : e_WeaponType.EMPTYSLOT);
            }
            for (int i = 0; i < 7; i++)
            {
                // The seven right slots come next and are padded with EMPTYSLOT.
                output.WriteRawObject(i < value.Right.Length ? value.Right[i] : e_WeaponType.EMPTYSLOT);
            }
            for (int i = 0; i < 7; i++)
            {
                // The seven left slots come last, giving 4 + 7 + 7 = 18 weapon values after the
                // six counts.
                output.WriteRawObject(i < value.Left.Length ? value.Left[i] : e_WeaponType.EMPTYSLOT);
            }
        }

        /// <summary>
        /// The generic argument is wrapped in double brackets so it can carry its own assembly
        /// name.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "Microsoft.Xna.Framework.Content.ReflectiveReader`1[[" + GetRuntimeType(targetPlatform) + "]]"; }

        public override string GetRuntimeType(TargetPlatform targetPlatform) { return "Library.Weapon.str_WeaponGroupItem, Library"; }
    }

    /// <summary>Writes an enum copy as the Library enum of the same name, read by the game with EnumReader.</summary>
    public abstract class DataEnumWriter<T> : ContentTypeWriter<T>
    {
        /// <summary>
        /// Convert.ToInt32 turns the enum into its member number, for example
        /// e_WeaponType.EMPTYSLOT into 22. The number is written raw as an int with no type id,
        /// which EnumReader reads back as the Library enum.
        /// </summary>
        protected override void Write(ContentWriter output, T value)
        {
            output.WriteRawObject(Convert.ToInt32(value));
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform) { return "Microsoft.Xna.Framework.Content.EnumReader`1[[" + GetRuntimeType(targetPlatform) + "]]"; }

        /// <summary>
        /// The copies live in the same namespace as the Library enums, so FullName, for example
        /// Library.Galaxy_Stuff.e_PlanetType, plus ", Library" names the Library type. Moving a
        /// copy to another namespace changes this name.
        /// </summary>
        public override string GetRuntimeType(TargetPlatform targetPlatform) { return typeof(T).FullName + ", Library"; }
    }

    /// <summary>
    /// The abstract generic base cannot itself be created, so each enum type gets its own concrete
    /// subclass marked ContentTypeWriter. That way the pipeline has a writer for every enum field
    /// it meets.
    /// </summary>
    [ContentTypeWriter] public class DataPlanetTypeWriter : DataEnumWriter<e_PlanetType> { }
    [ContentTypeWriter] public class DataMarketItemTypeWriter : DataEnumWriter<e_MarketItemType> { }
    [ContentTypeWriter] public class DataWeaponTypeWriter : DataEnumWriter<e_WeaponType> { }
    [ContentTypeWriter] public class DataShipTypeWriter : DataEnumWriter<e_ShipType> { }
    [ContentTypeWriter] public class DataShipFactionWriter : DataEnumWriter<e_ShipFaction> { }
    [ContentTypeWriter] public class DataUpgradeTypeWriter : DataEnumWriter<e_UpgradeType> { }
    [ContentTypeWriter] public class DataIllegalRatingsWriter : DataEnumWriter<e_IllegalRatings> { }
}
