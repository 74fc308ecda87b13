/*
 * A modal yes/no prompt. Activating OK raises the camera's quit flag, and activating NO returns to
 * the window that opened this one. Each frame, Update first moves the selection between the two
 * buttons on a left or right input, then turns an A press into activation of the selected button.
 * It then acts on whichever button is in the activated state. OpenWindow preselects NO before the
 * window shows, and CloseWindow hands control back to the window manager using WhoCalledMe.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Cameras;

namespace Project_Universe_XNA.Menu
{
    class ConfirmWindow : Window
    {
        readonly Button ButtonOK;
        readonly Button ButtonNo;

        public ConfirmWindow()
            : base(new Vector2(640,360), "Are You Sure?", "ConfirmWindowSmall", "Confirm")
        {
            Type = e_WindowType.CONFIRM;
            // Unit splits the window into a 32-by-32 grid, so button positions scale with Size: OK
            // sits at column 10 and NO at column 23, both on row 22.
            Vector2 Unit = Size / 32f;

            ButtonOK = new Button(new Vector2(Unit.X * 10f, (Unit.Y * 22f)), Size, "OK", "SmallButton");
            ButtonNo = new Button(new Vector2(Unit.X * 23, (Unit.Y * 22f)), Size, "NO", "SmallButton");
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // Left selects OK and right selects NO; because of the else-if, left wins when
                // both are pressed in the same frame.
                if (g_Controller.Get.DLeft.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.LEFT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    ButtonOK.Select();
                    ButtonNo.Deselect();
                }
                else if (g_Controller.Get.DRight.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.RIGHT.Get_State_Menu == ButtonPressed.Pressed)
                {
                    ButtonNo.Select();
                    ButtonOK.Deselect();
                }

                #region Check Selection

                // Activation happens here, and the activated state is acted on further down in the
                // same frame.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if (ButtonOK.Get_ButtonState == e_ButtonState.SELECTED)
                    {
                        ButtonOK.Activate();
                    }

                    if (ButtonNo.Get_ButtonState == e_ButtonState.SELECTED)
                    {
                        ButtonNo.Activate();
                    }
                }

                // OK neither closes the window nor deselects itself; it only raises ShouldGameDie
                // on the camera singleton.
                if (ButtonOK.Get_ButtonState == e_ButtonState.ACTIVATED)
                {       
                    g_Camera.GET.ShouldGameDie = true;
                }
                else if (ButtonNo.Get_ButtonState == e_ButtonState.ACTIVATED)
                {
                    // Both buttons are deselected before closing, and OpenWindow selects NO again
                    // on the next opening.
                    ButtonOK.Deselect();
                    ButtonNo.Deselect();
                    CloseWindow();
                }
                #endregion Check Selection

                // Buttons are updated with the window's current Position after input handling, so
                // they follow the window.
                ButtonOK.Update(Position);
                ButtonNo.Update(Position);
            }
        } //update

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                ButtonOK.Render();
                ButtonNo.Render();
            }
        } // render

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // NO is preselected, so an A press straight after opening cancels rather than quits.
            ButtonNo.Select();
            OpenWindowReal(in_CalledBy);
        }

        /// <summary>
        /// Unlike CloseWindow, this only resets the caller and deactivates; it touches neither the
        /// buttons nor the window manager.
        /// </summary>
        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            ButtonOK.Deselect();
            // The caller is passed as both arguments to ChangeWindow.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, WhoCalledMe);
        }
    }
}
