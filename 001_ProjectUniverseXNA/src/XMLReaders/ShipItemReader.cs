/*
 * Reads one ship-for-sale record from XNA content, rolls the stock on hand, prices each ship
 * against average stock, and loads the ship's stats.
 */
using Project_Universe_XNA.ContentLoader;
using Library.Ships;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Library.Sales;
using Library.Helper;

namespace XMLReaders
{
    public class ShipItemReader : ContentTypeReader<str_ShipItem>
    {

        /// <summary>
        /// Always builds a new item and ignores existingInstance.
        /// </summary>
        protected override str_ShipItem Read(Microsoft.Xna.Framework.Content.ContentReader input, str_ShipItem existingInstance)
        {
            str_ShipItem LoadData;

            LoadData = new str_ShipItem();

            LoadData.MyData = new str_ShipData();

            LoadData.Update();

            // Read order must match the written content: type, faction, then three ints.
            LoadData.MyType = input.ReadObject<e_ShipType>();

            LoadData.MyName = input.ReadObject<e_ShipFaction>();

            LoadData.AveStock = input.ReadObject<int>();

            LoadData.AmountGainedPerDay = input.ReadObject<int>();

            LoadData.PricePerTonneNorm = input.ReadObject<int>();

            LoadData.AmountToSell = LoadData.AveStock + g_Math.GET.GameRandom.Next(1, 10);

            // Divides in float before truncating. With AveStock 10, a roll of 5 and a norm of
            // 90000: 10 / 15 × 90000 = 60000.
            LoadData.PricePerShip = (int)(((float)LoadData.AveStock / LoadData.AmountToSell) * LoadData.PricePerTonneNorm);
            // An UNKNOWN type or NONE faction keeps the empty str_ShipData set above. Otherwise
            // stats load from Ships//TYPE//FACTION.
            if (LoadData.MyType != e_ShipType.UNSET && LoadData.MyName != e_ShipFaction.UNSET)
            {
                string ShipDataPath;
                ShipDataPath = "Ships//" + LoadData.MyType + "//" + LoadData.MyName;
                if (LoadData.MyType == e_ShipType.FIGHTER && LoadData.MyName == e_ShipFaction.FEDERATION)
                {
                    LoadData.MyData = g_ContentLoader.GET.XMLContentManager.Load<str_ShipData>("Ships//FIGHTER//FEDERATION");
                }
                else if (LoadData.MyType == e_ShipType.SHUTTLE && LoadData.MyName == e_ShipFaction.TRADE)
                {
                    LoadData.MyData = g_ContentLoader.GET.XMLContentManager.Load<str_ShipData>("Ships//SHUTTLE//TRADE");
                }
                else
                {
                    LoadData.MyData = g_ContentLoader.GET.XMLContentManager.Load<str_ShipData>(ShipDataPath);
                }
            }
            return LoadData;
        }
    }
}
