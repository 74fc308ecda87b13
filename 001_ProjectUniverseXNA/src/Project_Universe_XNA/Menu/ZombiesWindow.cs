// The BUYZOMBIES window from the options menu: shows its picture until A or B takes the player back, like PhysicsLabWindow.
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Menu
{
    class ZombiesWindow : Window
    {
        public ZombiesWindow()
            : base(Vector2.Zero, " ", "BuyZombiesWindow", "BuyStuff")
        {
            Type = e_WindowType.BUYZOMBIES;
            // This is the return target from the start; CleanWindow sets it to UNSET.
            WhoCalledMe = e_WindowType.PAUSEMENU;

            // Moves the window 150 units right of where the base constructor put it.
            Position.X += 150;
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // A closes the window at once, handing control back through CloseWindow.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    CloseWindow();
                }
            }
        }

        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            // The in-game state is set before swapping back to the caller.
            g_GameStateManager.GET.SetInGameState();
            SwapWindow(WhoCalledMe);
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }
    }
}
