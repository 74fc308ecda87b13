/*
 * Names every kind of menu window, numbered from zero. UNSET is 0 and means no window has been
 * chosen.
 */
namespace Project_Universe_XNA.Menu
{
    enum e_WindowType
    {
        UNSET = 0,
        GAMELOOP,
        CONFIRM,
        PLANETLAND,
        MARKET,
        MARKETPURCHASE,
        MARKETSALES,
        SERVOMENU,
        CARGOWINDOW,
        WEAPONSHOPSELLING,
        WEAPONSHOPPURCHASE,
        WEAPONSHOP,
        WEAPONSALESSHOP,
        CONTROLLERWINDOW,
        UPGRADESALES,
        UPGRADESHOP,
        UPGRADEBUY,
        UPGRADESELL,
        PAUSEMENU,
        SHOPSMENU,
        TIPSWINDOW,
        BARMENU,
        SHIPBUYCONFIRM,
        SHIPBUYCONFIRM2,
        EXTENDEDDESCRIPTION,
        SHIPMENU,
        PLAYERSTATS,
        PLAYERHISTORY,
        ACHIEVEMENTSWINDOW,
        ACHIEVEMENTSLONEWINDOW,
        BUYZOMBIES,
        BUYPHYSICS,
		BUYALPHA,
        PLAYERSTATSWINDOW1,
		PLAYERSTATSWINDOW2,
		PLAYERSTATSWINDOW3,
        CODEBOX,
        OPTIONSMENU,
        TWEAKMENU,
		PLAYERINFOPANE,
        /// <summary>
        /// Equals 40, the number of window kinds above. Inserting an entry shifts every later
        /// value.
        /// </summary>
        MAXTYPES,
    }
}
