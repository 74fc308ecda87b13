/*
 * Names tradeable item kinds, with NONE as the zero default.
 */
using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
   public enum e_MarketItemType
    {
       NONE,
       CRYSTAL,
       TRINIUM,
       ADAMANTUM,
       ORE,
       ARALDYTE_ORE,
       MEDICAL_SUPPLIES,
       COMPUTER_SUPPLIES,
       ENGINEERING_SUPPLIES,
       UNPROCESSED_FUEL,
       SCRAP_METAL,
       URANIUM,
       WATER,
       /// <summary>
       /// MAX is 13, one past the last item kind.
       /// </summary>
       MAX
    }
}
