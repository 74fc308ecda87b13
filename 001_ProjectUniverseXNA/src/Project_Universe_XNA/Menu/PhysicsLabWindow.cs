/*
 * Shows a purchase window for the physics lab, shifted 150 pixels right of the origin. It closes
 * as soon as the A button registers as pressed in menu input, which restores the in-game state and
 * returns to whichever window opened it.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Library.Galaxy_Stuff;

namespace Project_Universe_XNA.Menu
{
    class PhysicsLabWindow : Window
    {
        public PhysicsLabWindow()
            : base(Vector2.Zero, " ", "BuyPhysicsLabWindow", "BuyStuff")
        {
            Type = e_WindowType.BUYPHYSICS;
            WhoCalledMe = e_WindowType.PAUSEMENU;

            Position.X += 150;
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // Any A press closes the window; it has no other input handling of its own here.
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
            g_GameStateManager.GET.SetInGameState();
            // Unlike CleanWindow, this returns control to WhoCalledMe, which the constructor
            // defaults to the pause menu.
            SwapWindow(WhoCalledMe);
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }
    }
}
