/*
 * Holds the player's award counters for asteroid tonnage, cargo sold, planets and ships boarded;
 * the region here encloses the whole namespace.
 */
#region Using Directives

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;


using Project_Universe_XNA.Source.Main;
using Project_Universe_XNA.Menu;

namespace Project_Universe.Source
{
	public struct str_PlayerAwardData
	{
		public int TonnesOfRoids;
		public int TonnesOfCargoSold;
		public int Planets;
		public int ShipsBoarded;
	}
}

#endregion
