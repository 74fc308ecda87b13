/*
 * A content pipeline reader that builds a Planet from a compiled asset. It reads fields in a fixed
 * order, scales several of them into game units and randomises the starting orbit angle. It then
 * creates a Farseer circle body and geometry sized from the planet size, registers both with the
 * shared physics simulator, and fills four fixed-size sales tables through pointers. The read
 * order must match the order the asset was written in, because ContentReader is sequential.
 * existingInstance is ignored, and every call adds a new body and geometry to the simulator.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Library.Constants;
using Library.Galaxy_Stuff;

namespace XMLReaders
{
    public class PlanetReader : ContentTypeReader<Planet>
    {
        protected override unsafe Planet Read(ContentReader input, Planet existingInstance)
        {              
            Planet _NewPlanet = new Planet();

            _NewPlanet.PlanetInfo.MyType = input.ReadObject<e_PlanetType>();
            _NewPlanet.PlanetInfo.OrbitSpeed = input.ReadObject<float>();
            // A stored orbit speed of 30 becomes 0.01. Dividing the distance by 0.25 multiplies it
            // by four, so 100 becomes 400.
            _NewPlanet.PlanetInfo.OrbitSpeed /= 3000.0f;
            _NewPlanet.PlanetInfo.OrbitDistance = input.ReadObject<float>();
            _NewPlanet.PlanetInfo.OrbitDistance /= 0.25f;

            // Suns take a further division by three, so a stored 100 ends at about 133.3.
            if (_NewPlanet.PlanetInfo.MyType == e_PlanetType.SUN)
            {
                _NewPlanet.PlanetInfo.OrbitDistance /= 3.0f;
            }

            // The starting angle is random between 0 and 2π, so planets begin at different points
            // on their orbits on each load.
            _NewPlanet.AngleRadians = Library.Helper.g_Math.GET.GetRandomFloat(0.0f, MathHelper.TwoPi);

            _NewPlanet.PlanetInfo.PlanetName = input.ReadObject<string>();
            _NewPlanet.PlanetInfo.SubDirectory = input.ReadObject<string>();
            _NewPlanet.PlanetInfo.ParentName = input.ReadObject<string>();
            _NewPlanet.PlanetInfo.Description = input.ReadObject<string>();
            _NewPlanet.PlanetInfo.ExtendedDescription = input.ReadObject<string>();

            // The seven flags must appear in the asset in exactly this order.
            _NewPlanet.PlanetInfo.HasServo = input.ReadObject<bool>();
            _NewPlanet.PlanetInfo.HasMission = input.ReadObject<bool>();
            _NewPlanet.PlanetInfo.HasEscorts = input.ReadObject<bool>();

            _NewPlanet.PlanetInfo.HasGunShop = input.ReadObject<bool>();
            _NewPlanet.PlanetInfo.HasOutFitter = input.ReadObject<bool>();
            _NewPlanet.PlanetInfo.HasMarket = input.ReadObject<bool>();
            _NewPlanet.PlanetInfo.HasShipYard = input.ReadObject<bool>();
            
            _NewPlanet.PlanetInfo.ShipLevel = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.WeaponLevel = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.EconomicLevel = input.ReadObject<int>();

            // The seven influence values follow, read as ints.
            _NewPlanet.PlanetInfo.InfluenceFederation = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluenceEmpire = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluenceMachines = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluenceGEA = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluencePirates = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluenceTraders = input.ReadObject<int>();
            _NewPlanet.PlanetInfo.InfluencePlayer = input.ReadObject<int>();

            _NewPlanet.PlanetInfo.ShadowStrength = input.ReadObject<int>();

            _NewPlanet.PlanetInfo.PlanetSize = input.ReadObject<float>();
            // A stored size of 450 becomes 1.0, which gives a collision radius of 70 below.
            _NewPlanet.PlanetInfo.PlanetSize /= 450.0f;

            // Radius 70 × PlanetSize and mass 100; the geometry below uses the same radius.
            _NewPlanet.Body = FarseerGames.FarseerPhysics.Factories.BodyFactory.Instance.CreateCircleBody
                (70.0f * _NewPlanet.PlanetInfo.PlanetSize, 100.0f);

            _NewPlanet.Body.ResetDynamics();
            // Both the body and the geometry carry the Planet as their Tag, so collision code can
            // reach the planet from either.
            _NewPlanet.Body.Tag = _NewPlanet;
            _NewPlanet.Geom = FarseerGames.FarseerPhysics.Factories.GeomFactory.Instance.CreateCircleGeom(_NewPlanet.Body,
                                                                                                70.0f * _NewPlanet.PlanetInfo.PlanetSize,
                                                                                                5,
                                                                                                FarseerGames.FarseerPhysics.Collisions.PUGameTypes.PLANET);
            _NewPlanet.Geom.MyObjectType = FarseerGames.FarseerPhysics.Collisions.PUGameTypes.PLANET;
            _NewPlanet.Geom.CollisionEnabled = true;
            _NewPlanet.Geom.Body.Enabled = true;
            // Category 31 collides only with category 31.
            _NewPlanet.Geom.CollisionCategories = FarseerGames.FarseerPhysics.CollisionCategory.Cat31;
            _NewPlanet.Geom.CollidesWith = FarseerGames.FarseerPhysics.CollisionCategory.Cat31;
            _NewPlanet.Geom.Tag = _NewPlanet;
            _NewPlanet.Geom.OnCollision += OnPlanetCollsion;

            Project_Universe_XNA.Physicss.g_Physics.GET.PhysicsSimulator.Add(_NewPlanet.Body);
            Project_Universe_XNA.Physicss.g_Physics.GET.PhysicsSimulator.Add(_NewPlanet.Geom);



            // Each table's Update runs before its slots are overwritten with data from the asset.
            _NewPlanet.PlanetInfo.MarketItems.Update();

            // Exactly c_MaxTradeItemsPerPlanet entries are read, and each is written through the
            // pointer to slot i. The asset must hold that many entries, or the reads after this
            // loop go out of step.
            for (int i = 0; i < GameConstants.c_MaxTradeItemsPerPlanet; i++)
            {
                (*_NewPlanet.PlanetInfo.MarketItems.GetMarketItem(i)) = input.ReadObject<Library.Sales.str_MarketItem>();
            }

            _NewPlanet.PlanetInfo.WeaponItems.Update();

            // The weapon, ship and upgrade tables follow the same pattern, each with its own fixed
            // count.
            for (int i = 0; i < GameConstants.c_MaxWeaponItemsPerPlanet; i++)
            {
                *_NewPlanet.PlanetInfo.WeaponItems.GetWeaponItem(i) = input.ReadObject<Library.Sales.str_WeaponItem>();
            }

            _NewPlanet.PlanetInfo.ShipItems.Update();

            for (int i = 0; i < GameConstants.c_MaxShipItemsPerPlanet; i++)
            {
                (*_NewPlanet.PlanetInfo.ShipItems.GetShipItem(i)) = input.ReadObject<Library.Sales.str_ShipItem>();
            }

            _NewPlanet.PlanetInfo.UpgradeItems.Update();

            for (int i = 0; i < GameConstants.c_MaxUpgradeItemsPerPlanet; i++)
            {
                *_NewPlanet.PlanetInfo.UpgradeItems.GetUpgradeItem(i) = input.ReadObject<Library.Sales.str_UpgradeItem>();
            }

            return _NewPlanet;
        }

        /// <summary>
        /// Returns true for every contact, so the engine processes all planet collisions.
        /// </summary>
        private bool OnPlanetCollsion(FarseerGames.FarseerPhysics.Collisions.Geom geom1, FarseerGames.FarseerPhysics.Collisions.Geom geom2,
            FarseerGames.FarseerPhysics.Collisions.ContactList contactList)
        {
            return true;
        }
    }
}
