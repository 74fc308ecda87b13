/*
 * Shows a buy-the-game window for trial mode and leaves it for the pause menu when B is pressed or
 * the game stops being a trial. Pressing A tries a purchase for the current controller's signed-in
 * gamer. Guests and gamers without purchase privileges get an error window, other gamers get the
 * marketplace, and with no gamer the sign-in guide opens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Menu
{
    class BuyMeWindow : Window
    {
        public BuyMeWindow()
            :base(Vector2.Zero,"", "BuyAlphaWindow", "BuyStuff")
        {
            Type = e_WindowType.BUYALPHA; 
            // Return target by default; CleanWindow resets it to UNSET.
            this.WhoCalledMe = e_WindowType.PAUSEMENU;
        }

        public void PurchaseGame()
        {
            try
            {
                SignedInGamer Player1 = SignedInGamer.SignedInGamers[g_Controller.Get.CurrentController];
                if (Player1 != null)
                {
                    if (Player1.IsGuest)
                    {
                        g_WindowManager.GET.OpenErrorWindowInMenu(Type, "Guest cannot buy!");
                    }
                    else if (Player1.Privileges.AllowPurchaseContent)
                    {
                        Guide.ShowMarketplace(g_Controller.Get.CurrentController);
                    }
                    else
                    {
                        g_WindowManager.GET.OpenErrorWindowInMenu(Type, "Need Purchase privileges!");
                    }
                }
                else
                {
                    // Requests one sign-in pane and does not limit it to online profiles.
                    Guide.ShowSignIn(1, false);
                }
            }
            catch
            {
                // Any exception raised while checking the gamer or opening the guide shows the
                // same privileges error.
                g_WindowManager.GET.OpenErrorWindowInMenu(Type, "Need Purchase privileges!");

            }
        }

        public override void Update()
        {
            if (IsActive)
            {

                // Leaving trial mode also closes the window, so it never stays open once the game
                // counts as bought.
                if (g_Controller.Get.B.Get_State_Menu == ButtonPressed.Pressed || !Guide.IsTrialMode)
                {
                    SwapWindow(e_WindowType.PAUSEMENU);
                }

                base.Update();
            
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    PurchaseGame();  
                }

            
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
               
                base.Render();
             
            }
        }
        public override void CleanWindow()
        {
            this.WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
           
        }
        public override void CloseWindow()
        {
            IsActive = false;
            // Switches to the in-game state before handing control back to the window that opened
            // this one.
            g_GameStateManager.GET.SetInGameState();
            SwapWindow(WhoCalledMe);
 
        }
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
            
        }

    }
}
