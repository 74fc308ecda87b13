/*
 * Rebuilds a str_UpgradeItem from compiled XNA content. It reads the type, average stock, daily
 * gain and normal per-tonne price in that order, which must match the order in which they were
 * written. It then adds random stock and derives a sale price from it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Sales;

namespace XMLReaders
{
    /// <summary>Reads Upgrade Items objects from the custom reader.</summary>
    public class UpgradeItemReader : ContentTypeReader<str_UpgradeItem>
    {
        protected override str_UpgradeItem Read(ContentReader input, str_UpgradeItem existingInstance)
        {
            str_UpgradeItem result = new str_UpgradeItem();
            result.MyType = input.ReadObject<e_UpgradeType>();
            result.AveStock = input.ReadObject<int>();
            result.AmountGainedPerDay = input.ReadObject<int>();
            result.PricePerTonneNorm = input.ReadObject<int>();
            result.AmountToSell = result.AveStock + g_Math.GET.GameRandom.Next(5, 25);
            // Next(5, 25) adds 5 to 24, so the price falls below the norm. For example, AveStock
            // 100 plus 20 gives 120 to sell, and a norm of 60 becomes 100/120*60 = 50.
            result.PricePerTonne = (int)(result.AveStock / (float)result.AmountToSell * result.PricePerTonneNorm);
            return result;
        }
    }
}
