using System;

namespace Library.Galaxy_Stuff
{
    [System.Serializable]
   public enum e_MarketItemType
    {
       UNSET,
       CRYSTAL,
       TRINIUM,
       ADAMANTUM,
       ORE,
       ARALDYTEORE,
       MEDICALSUPPLIES,
       COMPUTERSUPPLIES,
       ENGINEERINGSUPPLIES,
       UNPROCESSEDFUEL,
       SCRAPMETAL,
       URANIUM,
       MAX_MARKET_TYPES
    }
}
