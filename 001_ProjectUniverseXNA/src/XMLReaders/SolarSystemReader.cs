/*
 * Rebuilds a SolarSystem from compiled content by reading its fields one after another, so the
 * order and types of the ReadObject calls must match exactly how the content was written, and a
 * mismatch shifts every later field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Library.Constants;
using Library.Source.Galaxy_Stuff;

namespace XMLReaders
{
    public class SolarSystemReader : ContentTypeReader<SolarSystem>
    {
        protected override SolarSystem Read(ContentReader input, SolarSystem existingInstance)
        {
            // A new object is built on every read; existingInstance is ignored.
            SolarSystem tempSolarSystem = new SolarSystem();
            tempSolarSystem.SolarSystemName = input.ReadObject<string>();
            // Exactly c_MaxPlanets names are read, so PlanetNames must hold at least that many
            // entries or the indexing throws.
            for (int i = 0; i < GameConstants.c_MaxPlanets; i++)
            {
                tempSolarSystem.PlanetNames[i] = input.ReadObject<string>();
            }
            for (int i = 0; i < GameConstants.c_MaxConnectingSystems; i++)
            {
                tempSolarSystem.LinkingSystems[i] = input.ReadObject<string>();
            }
            tempSolarSystem.SystemPositionX = input.ReadObject<int>();
            tempSolarSystem.SystemPositionY = input.ReadObject<int>();
            tempSolarSystem.IsAsteroidField = input.ReadObject<string>();
            tempSolarSystem.AsteroidSpeed = input.ReadObject<int>();
            tempSolarSystem.AsteroidDistance = input.ReadObject<int>();

            // The stored distance is scaled by 2.2 and cut to an int, so 7 becomes 15.
            tempSolarSystem.AsteroidDistance = (int)(tempSolarSystem.AsteroidDistance * 2.2f);

            tempSolarSystem.AsteroidScale = input.ReadObject<int>();
            // Integer halving drops the remainder, so a stored scale of 7 becomes 3.
            tempSolarSystem.AsteroidScale /= 2;
            tempSolarSystem.AsteroidBandWidth = input.ReadObject<int>();
            tempSolarSystem.AsteroidCrystal = input.ReadObject<int>();
            tempSolarSystem.AsteroidTrinium = input.ReadObject<int>();
            tempSolarSystem.AsteroidAraldyteOre = input.ReadObject<int>();
            tempSolarSystem.AsteroidOre = input.ReadObject<int>();
            tempSolarSystem.AsteroidAdamantum = input.ReadObject<int>();
            tempSolarSystem.AsteroidUranium = input.ReadObject<int>();
            tempSolarSystem.AsteroidRawFuel = input.ReadObject<int>();
            tempSolarSystem.AsteroidSmall = input.ReadObject<int>();
            tempSolarSystem.AsteroidMedium = input.ReadObject<int>();
            tempSolarSystem.AsteroidLarge = input.ReadObject<int>();
            return tempSolarSystem;
        }

    }
}
