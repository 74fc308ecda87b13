/*
 * Shows the current planet's extended description in a text box. OpenWindow opens the window and
 * loads the text from the window manager's current planet. Update closes it when A is pressed, and
 * CloseWindow hands control back to the caller as the planet landing screen.
 */
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.Source.Textors;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Constants;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Menu
{
    class ExtendedDiscriptionWindow : Window
    {
        readonly TextBox PlanetInfo;
        public ExtendedDiscriptionWindow()
            : base(new Vector2(640, 360), "Planet History", "ExtendedDecriptionWindow", "Bar")
        {
            Type = e_WindowType.EXTENDEDDESCRIPTION;
            // The text box is centered horizontally and placed 40 units above the window's
            // vertical middle.
            PlanetInfo = new TextBox(
                Position,
                Size,
                new Vector2(Size.X/2, (Size.Y/2) -40),
                "Bar",
                "TextBox",
                10
                );

        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // Uses the menu state of the A button, so one press closes the window.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    CloseWindow();
                }

                PlanetInfo.Update(Position);
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                PlanetInfo.Render(false);
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
            PlanetInfo.ChangeText(g_WindowManager.GET.CurrentPlanetData.Get_ExtendedDescription(), Color.White);
        }

        /// <summary>
        /// Restores the fallback text and forgets the caller, so a stale description or return
        /// target is not carried into the next use.
        /// </summary>
        public override void CleanWindow()
        {
            PlanetInfo.ChangeText("No extra information found.");
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.PLANETLAND);
        }
    }
}
