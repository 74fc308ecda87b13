/*
 * Reads a market item's type, average stock, daily gain and normal price in that order, then
 * derives its starting stock and price.
 */
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Sales;
using Microsoft.Xna.Framework.Content;

namespace XMLReaders
{
	public class MarketItemReader : ContentTypeReader<str_MarketItem>
	{
		protected override str_MarketItem Read(ContentReader input, str_MarketItem existingInstance)
		{
			var marketItem = default(str_MarketItem);
			marketItem.MyType = input.ReadObject<e_MarketItemType>();
			marketItem.AveStock = input.ReadObject<int>();
			marketItem.AmountGainedPerDay = input.ReadObject<int>();
			marketItem.PricePerTonneNorm = input.ReadObject<int>();
			// Price falls as stock rises above the average. For example, AveStock 50 with a random
			// term of 50 gives AmountToSell 100, so 50/100 × a normal price of 40 = 20, doubled to
			// 40. The float cast avoids integer division, and the int cast truncates.
			marketItem.AmountToSell = marketItem.AveStock + g_Math.GET.GameRandom.Next(50, 50);
			marketItem.PricePerTonne = (int)((float)marketItem.AveStock / marketItem.AmountToSell * marketItem.PricePerTonneNorm);
			marketItem.PricePerTonne = marketItem.PricePerTonne * 2;
			return marketItem;
		}
	}
}
