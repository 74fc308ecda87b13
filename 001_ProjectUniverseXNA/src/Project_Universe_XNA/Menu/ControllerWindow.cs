/*
 * Controller-layout window with nothing to draw beyond the base window. Pressing A closes it,
 * switches the game manager back to the in-game state and swaps to the window recorded as its
 * caller.
 */
using System;
using Microsoft.Xna.Framework;


namespace Project_Universe_XNA.Menu
{
    class ControllerWindow : Window
    {
        public ControllerWindow()
            : base(
            Vector2.Zero
            , "Controller Layout"
            , "Bar/ControllerWindow"
            , null)
        {

            Type = e_WindowType.CONTROLLERWINDOW;

            // Defaults the caller to the game loop, so closing resumes play; CleanWindow later
            // resets it to UNSET.
            WhoCalledMe = e_WindowType.GAMELOOP;

            Vector2 location = Size;
            location.X = location.X / 2;
            location.Y = location.Y / 6;
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                if (Project_Universe_XNA.Controllers.g_Controller.Get.A.Get_State_Menu == 
                    Project_Universe_XNA.Controllers.ButtonPressed.Pressed)
                {
                    CloseWindow();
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
            
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }
        public override void CloseWindow()
        {
            IsActive = false;
            GameManager.g_GameStateManager.GET.SetInGameState();
            SwapWindow(WhoCalledMe);
        }
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // Unlike ErrorBox, opening here neither closes other windows nor remaps the caller.
            OpenWindowReal(in_CalledBy);
            
        }
    }
}
