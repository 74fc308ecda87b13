/*
 * Alert window that shows a message in a text box and, when the player presses A, returns to the
 * screen that opened it. Each OpenWindow overload first closes every other window. It then sends a
 * market-purchase caller back to the market, opens through OpenWindowReal and sets the message
 * last, so the box always shows the newest call's text. Closing resets the text and hands control
 * back through the window manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Menu
{
    class ErrorBox : Window
    {
        readonly TextBox ErrorText;

        public ErrorBox()
            : base(new Vector2(640,360), "Alert!", "ConfirmWindow", "Confirm")
            {
                // Splits the window into a 32 by 32 grid, and the text box spans 16 by 10 cells; a
                // 640 by 360 size would give a 320 by 112.5 box.
                Vector2 Cell = Size / 32;
                ErrorText = new TextBox(Position, Size, new Vector2(Cell.X * 16, Cell.Y * 10), "Confirm", "ConfirmWindow", 6);
                ErrorText.ChangeText("Undefined Error" ,Color.White);
                
            }

        public override void Update()
        {
            if(IsActive)
            {
                base.Update();
                if (Project_Universe_XNA.Controllers.g_Controller.Get.A.Get_State_Menu ==
                    Project_Universe_XNA.Controllers.ButtonPressed.Pressed)
                {
                    CloseWindow();
                }
                // Once the game leaves trial mode, a trial-purchase message that is still showing
                // is swapped for a thank-you while the box stays open.
                if (ErrorText.TextOriginal == "Cannot buy this       in trial mode" && !Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                {
                    ErrorText.ChangeText("Thank You For        Buying Our Game");
                }
                ErrorText.Update(Position);
            }
        }
        public override void Render()
        {
            if(IsActive)
            {
                base.Render();
                ErrorText.Render(false);
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindow(in_CalledBy, "UNSET ERROR. Menu called incorectly.Sorry!");
        }

        public void OpenWindow(e_WindowType in_CalledBy, string in_ErrorText)
        {
            g_WindowManager.GET.CloseAllWindows();
            Title = "Alert!";
            // A caller on the purchase screen is recorded as the market, so closing the alert goes
            // back to the market screen rather than the purchase screen.
            if (in_CalledBy == e_WindowType.MARKETPURCHASE)
            {
                in_CalledBy = e_WindowType.MARKET;
            }
            OpenWindowReal(in_CalledBy);
            ErrorText.ChangeText(in_ErrorText);
        }
        public void OpenWindow(e_WindowType in_CalledBy, string in_Message, string in_NewTitle)
        {
            Title = in_NewTitle;
            g_WindowManager.GET.CloseAllWindows();
            if (in_CalledBy == e_WindowType.MARKETPURCHASE)
            {
                in_CalledBy = e_WindowType.MARKET;
            }
            OpenWindowReal(in_CalledBy);
            ErrorText.ChangeText(in_Message);
        }

        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }
        public override void CloseWindow()
        {
            ErrorText.ChangeText("Error not defined");
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, WhoCalledMe);
        }
    }
}
