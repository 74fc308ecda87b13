/*
 * Builds a GalaxyData by reading exactly c_MaxSolarSystems system names in stream order, ignoring
 * existingInstance.
 */
using Library.Constants;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework.Content;

namespace XMLReaders
{
	public class GalaxyDataReader : ContentTypeReader<GalaxyData>
	{
		protected override GalaxyData Read(ContentReader input, GalaxyData existingInstance)
		{
			var galaxyData = new GalaxyData();

			for (var i = 0; i < GameConstants.c_MaxSolarSystems; i++)
			{
				galaxyData.AllSystemNames[i] = input.ReadObject<string>();
			}
			
			return galaxyData;
		}
	}
}
