/*
 * Shows a death notice window with one OK button. While active it updates the button against the
 * window position, keeps the button selected on any up or down input, and closes on A, which
 * passes control to the pause menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Menu
{
    internal class ServoWindow : Window
    {
        private readonly Button ButtonLeave;

        public ServoWindow()
            : base(Vector2.Zero, "Our Deepest Sympathies", "Bar/deathwindow",null)
        {
            Type = e_WindowType.SERVOMENU;
            // The button sits at half the width and four fifths of the height, near the bottom
            // centre of the window.
            Vector2 temp = Size;
            temp.X /= 2;
            temp.Y /= 5;

            ButtonLeave = new Button(new Vector2(temp.X, temp.Y * 4), Size, "OK");
        }
        
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                ButtonLeave.Update(Position);

                // There is only one button, so both up and down select it again and keep it
                // highlighted.
                if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
                {
                    ButtonLeave.Select();
                }
                if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
                {
                    ButtonLeave.Select();
                }
                // A closes the window whatever is selected.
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
                ButtonLeave.Render();
            }

        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {

            IsActive = false;
            // Unlike UpgradeBuyWindow, this always moves to the pause menu instead of going back
            // to the caller.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.PAUSEMENU);
            
        }
    }
}
