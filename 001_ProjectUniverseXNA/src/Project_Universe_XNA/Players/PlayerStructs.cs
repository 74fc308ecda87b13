/*
 * Two small player value types: a cargo pile of one market item and its amount, and a timed action
 * string.
 */
namespace Project_Universe_XNA.Players
{
    using System;
    using Library;
    using Library.Galaxy_Stuff;
    using Microsoft.Xna.Framework;
    using Project_Universe_XNA.Cameras;
    using Project_Universe_XNA.ContentLoader;
    using Project_Universe_XNA.Menu;
    using Project_Universe_XNA.GameManager;

    public struct str_CargoPile
    {
        public e_MarketItemType StockType;
        public int Ammount;

        /// <summary>
        /// Kill changes only the struct it is called on, so on a copy, such as one read through a
        /// List indexer, the stored pile stays full.
        /// </summary>
        public void Kill()
        {
            this.StockType = e_MarketItemType.NONE;
            this.Ammount = 0;
        }
    }

    public struct PlayerAction
    {
        public DateTime Time;
        public String Action;

        public PlayerAction(DateTime in_Time, String in_Action)
        {
            Time = in_Time;
            Action = in_Action;
        }
    }
}
