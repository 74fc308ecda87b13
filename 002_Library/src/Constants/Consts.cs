/*
 * Holds screen layout values in a single instance: a 1280 by 720 screen and menus of 6 rows and 4
 * columns.
 */
namespace Library.Constants
{
    public class Consts
    {
        public static Consts GET { get { return instance; } }

        public float ScreenWidth;
        public float ScreenHeight;
        public float ScreenWidthDiv2;
        public float ScreenHeightDiv2;
        public int MaxVerticalItems;
        public int MaxHorizontalItems;
        private Consts()
        {
            ScreenWidth = GameConstants.ScreenWidth;
            ScreenHeight = GameConstants.ScreenHeight;
            // The half sizes are worked out once here (640 and 360), so changing ScreenWidth or
            // ScreenHeight later does not update them.
            ScreenWidthDiv2 = ScreenWidth / 2;
            ScreenHeightDiv2 = ScreenHeight / 2;
            MaxVerticalItems = 6;
            MaxHorizontalItems = 4;
        }

        //  For Sigleton
        static Consts() { }

        //  For Sigleton
        private static readonly Consts instance = new Consts();
    }
}
