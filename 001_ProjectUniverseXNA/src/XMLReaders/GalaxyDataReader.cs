using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework.Content;

namespace XMLReaders
{
	// Token: 0x0200004D RID: 77
	public class GalaxyDataReader : ContentTypeReader<GalaxyData>
	{
		// Token: 0x060001AE RID: 430 RVA: 0x000072F8 File Offset: 0x000054F8
		protected override GalaxyData Read(ContentReader input, GalaxyData existingInstance)
		{
			var galaxyData = new GalaxyData();

			for (var i = 0; i < 64; i++)
			{
				galaxyData.AllSystemNames[i] = input.ReadObject<string>();
			}
			
			return galaxyData;
		}
	}
}
