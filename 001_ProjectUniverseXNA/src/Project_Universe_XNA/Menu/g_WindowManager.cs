/*
 * Builds the full set of menu windows once and drives them each frame: Update advances every
 * window, the player stats panel and the error box, and Render draws only active windows while the
 * game state is MENU. Windows are looked up by e_WindowType with a linear search over the list,
 * first match first. Most opening helpers switch g_GameStateManager to MENU, and CloseMenu
 * switches it back to GAME. The error box and the player stats panel live outside the list, so the
 * list-wide helpers do not see them. Startup must run before any other member, because the list
 * and both panels are null until then.
 */
#region USINGZ
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.GameManager;
using Library;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Sales;
#endregion

namespace Project_Universe_XNA.Menu {
    
    class g_WindowManager {
        #region SINGELTON

        private static readonly g_WindowManager Instance = new g_WindowManager();

        public static g_WindowManager GET {
            get {
                return Instance;
            }
        }

        private g_WindowManager() {

        }

        #endregion

        #region VARIABLES

        /// <summary>
        /// Null until Startup. The order of additions sets the update and draw order and decides
        /// which window GetWindow and WhoIsOpen return when several match.
        /// </summary>
        List<Window> WindowList;

        public int MarketIndex;
         /// <summary>
         /// These fields are declared unsafe, so the project must allow unsafe code to build.
         /// </summary>
         public unsafe str_WeaponItem* WeaponItemIndex;
         public unsafe str_ShipItem* ShipItemIndex;

        public int UpgradeIndex;

        /// <summary>
        /// Set to a new PlanetInfo by Startup and replaced by each OpenPlanetMenu call.
        /// </summary>
        public PlanetInfo CurrentPlanetData;

        /// <summary>
        /// Not in WindowList, so AnyWindowsOpen, WhoIsOpen, GetWindow, CloseMenu and
        /// CloseAllWindows all ignore it; it is updated and rendered by its own calls.
        /// </summary>
        public ErrorBox ErrorBox;

        /// <summary>
        /// Also outside the list: updated every frame and drawn in both the MENU and GAME states.
        /// </summary>
        public Project_Universe_XNA.Menu.Planet.PlayerStatsWindow PlayerStats;

        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Calling this again throws away every window and starts a fresh list. It also resets
        /// MarketIndex, the error box, the stats panel and CurrentPlanetData.
        /// </summary>
        public void Startup() {
            //SPECIAL SET UP CODE
            MarketIndex = 0;

            //INDIVIDUAL WINDOW SET UP CODE
            WindowList = new List<Window>();
            PauseMenu pauseMenu = new PauseMenu();
            WindowList.Add(pauseMenu);
            ConfirmWindow cWindow = new ConfirmWindow();
            WindowList.Add(cWindow);
            PlanetWindow pWindow = new PlanetWindow();
            WindowList.Add(pWindow);
            ShopWindow sWindow = new ShopWindow();
            WindowList.Add(sWindow);
            MarketWindow mWindow = new MarketWindow();
            WindowList.Add(mWindow);
            MarketPurchaseWindow mpWindow = new MarketPurchaseWindow();
            WindowList.Add(mpWindow);
            WindowMarketSales mWindowSales = new WindowMarketSales();
            WindowList.Add(mWindowSales);

            Project_Universe_XNA.Menu.Planet.ShipBuyingWindow shipBuyingWindow = new Project_Universe_XNA.Menu.Planet.ShipBuyingWindow();
            WindowList.Add(shipBuyingWindow);

            ExtendedDiscriptionWindow extendedDescriptionWindow = new ExtendedDiscriptionWindow();
            WindowList.Add(extendedDescriptionWindow);

            WeaponShop wShop = new WeaponShop();
            WindowList.Add(wShop);
            WeaponShopPurchase wSPurchase = new WeaponShopPurchase();
            WindowList.Add(wSPurchase);

            Project_Universe_XNA.Menu.Planet.ShipBuyConfirm shipBuyConfirm1 = new Project_Universe_XNA.Menu.Planet.ShipBuyConfirm();
            WindowList.Add(shipBuyConfirm1);

            Project_Universe_XNA.Menu.Planet.ShipBuyConfirm2 shipBuyConfirm2 = new Project_Universe_XNA.Menu.Planet.ShipBuyConfirm2();
            WindowList.Add(shipBuyConfirm2);

            Project_Universe_XNA.Menu.PlayerStats playerStatsWindow = new Project_Universe_XNA.Menu.PlayerStats();
            WindowList.Add(playerStatsWindow);

            UpgradeShop upgradeShop = new UpgradeShop();
            WindowList.Add(upgradeShop);

            UpgradeBuyWindow upgradeBuyWindow = new UpgradeBuyWindow();
            WindowList.Add(upgradeBuyWindow);

            UpgradeShopSales upgradeSalesShop = new UpgradeShopSales();
            WindowList.Add(upgradeSalesShop);

            UpgradeSellingWindow upgradeSellWindow = new UpgradeSellingWindow();
            WindowList.Add(upgradeSellWindow);

            WeaponSalesShop weaponSales = new WeaponSalesShop();
            WindowList.Add(weaponSales);

            WeaponShopSelling weaponSell = new WeaponShopSelling();
            WindowList.Add(weaponSell);

            BarWindow barWin = new BarWindow();
            WindowList.Add(barWin);

            ServoWindow servoWin = new ServoWindow();
            WindowList.Add(servoWin);

            TipsWindow tipWin = new TipsWindow();
            WindowList.Add(tipWin);

            ControllerWindow conWin = new ControllerWindow();
            WindowList.Add(conWin);

            CargoWindow cargoWin = new CargoWindow();
            WindowList.Add(cargoWin);

            // Created here but deliberately not added to WindowList.
            ErrorBox = new ErrorBox();

            ZombiesWindow zomWin = new ZombiesWindow();
            WindowList.Add(zomWin);

            PhysicsLabWindow phWin = new PhysicsLabWindow();
            WindowList.Add(phWin);

            BuyMeWindow byeWin = new BuyMeWindow();
            WindowList.Add(byeWin);


            CodeBoxWindow codeWin = new CodeBoxWindow();
            WindowList.Add(codeWin);

            OptionsMenu optWin = new OptionsMenu();
            WindowList.Add(optWin);

            HUDTweakWindow hudWin = new HUDTweakWindow();
            WindowList.Add(hudWin);

            AchievementsWindow achieveWin = new AchievementsWindow();
            WindowList.Add(achieveWin);

            Project_Universe_XNA.Menu.Planet.PlayerShipWindow1 shipKengy = new Project_Universe_XNA.Menu.Planet.PlayerShipWindow1();
            WindowList.Add(shipKengy);

            Project_Universe_XNA.Menu.Planet.PlayerShipWindow2 shipKengy2 = new Project_Universe_XNA.Menu.Planet.PlayerShipWindow2();
            WindowList.Add(shipKengy2);

            Project_Universe_XNA.Menu.Planet.PlayerShipWindow3 shipKengy3 = new Project_Universe_XNA.Menu.Planet.PlayerShipWindow3();
            WindowList.Add(shipKengy3);

            AchievementsLoneWindow achieveLoneWin = new AchievementsLoneWindow();
            WindowList.Add(achieveLoneWin);

			Project_Universe_XNA.Menu.Planet.PlayerHistoryWindow playerHistoryWindow = new Project_Universe_XNA.Menu.Planet.PlayerHistoryWindow();
			WindowList.Add(playerHistoryWindow);

            CurrentPlanetData = new PlanetInfo();

            PlayerStats = new Project_Universe_XNA.Menu.Planet.PlayerStatsWindow();
        }

        /// <summary>
        /// Returns at once whenever the Guide overlay is visible, so nothing advances that frame.
        /// Every listed window is updated whether or not it is active.
        /// </summary>
        public void Update(GameTime in_GameTime) {
            if (Guide.IsVisible) { return; }

            PlayerStats.Update(in_GameTime);
            foreach (Window aWindow in WindowList) {
                aWindow.Update(in_GameTime);
            }
            ErrorBox.Update();
        }

        /// <summary>
        /// Windows and the error box appear only in MENU; in any other state they are updated but
        /// stay hidden.
        /// </summary>
        public void Render() {
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.MENU) {
                foreach (Window aWindow in WindowList) {
                    if (aWindow.Get_Active) {
                        aWindow.Render();
                    }
                }

                ErrorBox.Render();
            }

            // The stats panel stays visible during play as well, but not in LOADING or INTRO.
            if (g_GameStateManager.GET.Get_GameState == e_GameStates.MENU || g_GameStateManager.GET.Get_GameState == e_GameStates.GAME) {
                PlayerStats.Render();
            }
        }

        /// <summary>
        /// The ref parameter is only read. Every window of type PLANETLAND is opened, with GAMELOOP
        /// given as the caller.
        /// </summary>
        public void OpenPlanetMenu(ref PlanetInfo in_CurrentPlanet) {
            g_GameStateManager.GET.SetMenuState();
            CurrentPlanetData = in_CurrentPlanet;

            foreach (Window aWindow in WindowList) {
                if (aWindow.Get_Type() == e_WindowType.PLANETLAND) {
                    aWindow.OpenWindow(e_WindowType.GAMELOOP);
                }
            }
        }


        /// <summary>
        /// Returns null when no listed window has that type; the error box is never returned.
        /// </summary>
        public Window GetWindow(e_WindowType in_WantedWindow)
        {
            foreach (Window aWindow in WindowList)
            {
                if (aWindow.Get_Type() == in_WantedWindow)
                {
                    return aWindow;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike ChangeWindow, this opens every matching window even when others are already
        /// active. The state becomes MENU even if nothing matches.
        /// </summary>
        public void OpenMenu(e_WindowType in_WantedWindow) {
            g_GameStateManager.GET.SetMenuState();

            foreach (Window aWindow in WindowList) {
                if (aWindow.Get_Type() == in_WantedWindow) {
                    aWindow.OpenWindow(e_WindowType.GAMELOOP);
                }
            }
        }

        /// <summary>
        /// Leaves any open windows as they are and gives the error box GAMELOOP as its caller.
        /// </summary>
        public void OpenErrorWindowInGame(string in_ErrorMessage) {
            g_GameStateManager.GET.SetMenuState();

            ErrorBox.OpenWindow(e_WindowType.GAMELOOP, in_ErrorMessage);
        }

        /// <summary>
        /// Closes every listed window first, so after the error box the caller must reopen its own
        /// window. in_WhoCalledMe is handed to the error box.
        /// </summary>
        public void OpenErrorWindowInMenu(e_WindowType in_WhoCalledMe, string in_ErrorMessage) {
            this.CloseAllWindows();

            g_GameStateManager.GET.SetMenuState();

            ErrorBox.OpenWindow(in_WhoCalledMe, in_ErrorMessage);
        }

        /// <summary>
        /// Same as the overload above, but also passes a replacement title.
        /// </summary>
        public void OpenErrorWindowInMenu(e_WindowType in_WhoCalledMe, string in_ErrorMessage, string in_NewTitle) {
            this.CloseAllWindows();

            g_GameStateManager.GET.SetMenuState();

            ErrorBox.OpenWindow(in_WhoCalledMe, in_ErrorMessage, in_NewTitle);
        }

        /// <summary>
        /// Calls CleanWindow on each listed window but does not clear IsActive itself, unlike
        /// CloseAllWindows. The error box is left alone, and the state always becomes GAME.
        /// </summary>
        public void CloseMenu() {

            //TO USE IF YOU NEED TO CLOSE OUT OF A MENU FORCIBLY
            foreach (Window aWindow in WindowList) {
                aWindow.CleanWindow();
            }


            g_GameStateManager.GET.SetInGameState();
        }

        /// <summary>
        /// Checks listed windows only, so an open error box still gives false.
        /// </summary>
        public bool AnyWindowsOpen() {
            foreach (Window aWindow in WindowList) {
                if (aWindow.Get_Active) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first active window in list order. For example, if the pause menu and the
        /// confirm window are both active, the pause menu's type is returned because it was added
        /// first. Returns UNSET when none is active.
        /// </summary>
        public e_WindowType WhoIsOpen() {
            for (int i = 0; i < WindowList.Count; ++i)
            {
                if (WindowList[i].Get_Active)
                {
                    return WindowList[i].Type;
                }
            }
            return e_WindowType.UNSET;
        }

        #region CHANGING WINDOWS FUNCTIONS

        /// <summary>
        /// Does nothing while any listed window is active, so the calling window must deactivate
        /// itself before calling. Only the first window of the wanted type is opened, with
        /// in_CalledBy given as its caller. The game state is not changed.
        /// </summary>
        public void ChangeWindow(e_WindowType in_CalledBy, e_WindowType in_CallWhich) {

            if (!AnyWindowsOpen()) {
                foreach (Window aWindow in WindowList) {
                    if (aWindow.Get_Type() == in_CallWhich) {
                        aWindow.OpenWindow(in_CalledBy);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsActive before cleaning each window and leaves the game state and the error box
        /// untouched.
        /// </summary>
        public void CloseAllWindows()
        {
            foreach (Window aWindow in WindowList)
            {
                aWindow.IsActive = false;
                aWindow.CleanWindow();
            }
        }

        #endregion

        #endregion

    }
}
