/*
 * Builds a ship data record from compiled content by reading its fields one at a time. The reads
 * must stay in exactly the order the content was written, because ContentReader reads a plain
 * stream with no field names. Current shields, hull and fuel start at their maximums, while
 * heading, position, speed, offset and used cargo start at zero.
 */
using Microsoft.Xna.Framework.Content;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;

namespace XMLReaders
{
    public class ShipDataReader : ContentTypeReader<Library.Ships.str_ShipData>
    {
        protected override Library.Ships.str_ShipData Read(ContentReader input, Library.Ships.str_ShipData existingInstance)
        {
            Library.Ships.str_ShipData ReturnShip = new Library.Ships.str_ShipData();
            ReturnShip.TurnSpeed = input.ReadObject<float>();
            ReturnShip.MaxSpeed = input.ReadObject<float>();
            ReturnShip.Acceleration = input.ReadObject<float>();
            ReturnShip.Legality = input.ReadObject<e_IllegalRatings>();
            ReturnShip.ShipType = input.ReadObject<e_ShipType>();
            ReturnShip.ShipFaction = input.ReadObject<e_ShipFaction>();
            ReturnShip.ShieldMax = input.ReadObject<float>();
            ReturnShip.Shields = ReturnShip.ShieldMax;
            ReturnShip.ShieldChargeRate = input.ReadObject<float>();
            ReturnShip.HullMax = input.ReadObject<float>();
            ReturnShip.Hull = ReturnShip.HullMax;
            ReturnShip.Scale = input.ReadObject<float>();
            ReturnShip.Scale = input.ReadObject<float>();
            ReturnShip.AngleRadians = 0.0f;
            ReturnShip.Position = Vector2.Zero;
            ReturnShip.CurrentSpeed = 0.0f;
            ReturnShip.CurrentOffset = Vector2.Zero;
            // Cargo capacity is the only integer read; changing its type or its position here
            // would misalign every read after it.
            ReturnShip.CargoSpace = input.ReadObject<int>();
            ReturnShip.UsedCargoSpace = 0;
            ReturnShip.FuelMax = input.ReadObject<float>();
            ReturnShip.CurrentFuel = ReturnShip.FuelMax;
            return ReturnShip;
        }
    }
}
