/*
 * Shows the player's gamer tag and current code from the codes manager in a box until A is
 * pressed. The code is refreshed when the window opens and again on every active frame, so the
 * text shows the latest value. Closing puts the game back into its in-game state and then swaps to
 * the window recorded in WhoCalledMe.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Menu
{
    internal class CodeBoxWindow : Window
    {

        public CodeBoxWindow()
            : base(Vector2.Zero, " ", "CodeBoxWindow",
            "BuyStuff")
        {
            Type = e_WindowType.CODEBOX;
            // The pause menu is the starting return target.
            WhoCalledMe = e_WindowType.PAUSEMENU;
            // Shifts the box 150 pixels to the right of the base window position.
            Position.X += 150;

        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                CodesManager.g_CodesManager.GET.RefreshCode();
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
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
                // The text is drawn at the fixed screen point (170, 586) at 1.5 scale, so moving
                // the window does not move it.
                g_Camera.GET.HudRenderTextCodeBox(CodesManager.g_CodesManager.GET.PlayerGamerTag + " :  " + CodesManager.g_CodesManager.GET.CodeAlpha, new Vector2(170f, 586f), 1.5f, Color.White);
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
            // The game state is set first, and only then does SwapWindow return to the caller.
            g_GameStateManager.GET.SetInGameState();
            SwapWindow(WhoCalledMe);
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            CodesManager.g_CodesManager.GET.RefreshCode();
            OpenWindowReal(in_CalledBy);
        }
    }
}
