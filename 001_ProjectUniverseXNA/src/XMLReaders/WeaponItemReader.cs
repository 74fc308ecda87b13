using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Library.Sales;
using Project_Universe_XNA.DisplayStates;

namespace XMLReaders
{
    public class WeaponItemReader : ContentTypeReader<str_WeaponItem>
    {

    }
}
