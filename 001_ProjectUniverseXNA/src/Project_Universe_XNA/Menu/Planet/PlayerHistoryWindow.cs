 /*
  * Shows the player's logged actions as rows of time and action text, and switches to the third
  * stats window when the left shoulder button or left trigger is newly pressed. Both inputs share
  * the controller's HackTimer, so one press triggers at most one swap per frame. Render also trims
  * the action list toward 20 entries, removing one per frame. CloseWindow returns the game to its
  * in-game state and switches to the game loop window.
  */
 using System;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.GameManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Universe_XNA.Menu.Planet
{
    class PlayerHistoryWindow : Window
    {
        #region Fields
        public const string UNSET = "UNSET";
        #endregion

        #region Constructors
        /// <summary>
        /// Master Constructor
        /// </summary>
        public PlayerHistoryWindow()
            : base(Microsoft.Xna.Framework.Vector2.Zero, "\n\nPlayer History", "Background6", "PlayerStats")
        {
            Type = e_WindowType.PLAYERHISTORY;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Update
        /// </summary>
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // Swaps only on the frame the shoulder goes from released to pressed, and only
                // once HackTimer has run out. Setting the timer to HackTimerMax makes the trigger
                // check below fail on this same frame.
                if (g_Controller.Get.HackTimer <= 0)
                {
                    if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        if (g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Released)
                        {
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW3);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }

                }

                if (g_Controller.Get.HackTimer <= 0)
                {
                    // The trigger counts as pressed above half travel; comparing with the previous
                    // frame means holding it fires only once.
                    if (g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                    {
                        if (g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                        {
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW3);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Render
        /// </summary>
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();

                // Only one entry is removed per frame, so a list of 23 needs three frames to reach
                // 20.
                if (Players.Player.GET.PlayerActions.Count > 20)
                {
                    Players.Player.GET.PlayerActions.RemoveAt (0);
                }

                for (int loop = 0; loop < Players.Player.GET.PlayerActions.Count; ++loop)
                {
                    // Rows stack upward: y = 205 + (Count-1-loop)*20, so with 3 entries loop 0
                    // sits at 245, loop 1 at 225 and the last at 205. Time is drawn at x 155 and
                    // the action at x 290.
                    g_Camera.GET.HudRenderTextCodeBox (Players.Player.GET.PlayerActions[loop].Time.ToShortTimeString(),
                        new Microsoft.Xna.Framework.Vector2 (155, 205+ -loop*20+(Players.Player.GET.PlayerActions.Count-1) * 20), 1, Color.White);
                    g_Camera.GET.HudRenderTextCodeBox (Players.Player.GET.PlayerActions[loop].Action,
                        new Microsoft.Xna.Framework.Vector2 (290, 205 + -loop * 20 + (Players.Player.GET.PlayerActions.Count - 1) * 20), 1, Color.White);
                }
            }
        }


        /// <summary>
        /// Called by children
        /// </summary>
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }

        /// <summary>
        /// Clean up for closure of the window
        /// </summary>
        public override void CleanWindow()
        {
            
        }

        /// <summary>
        /// CloseWindow Window
        /// </summary>
        public override void CloseWindow()
        {
            // Deactivate, set the in-game state, then let the window manager switch back to the
            // game loop window.
            IsActive = false;

            g_GameStateManager.GET.SetInGameState();

            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.GAMELOOP);
        }
        #endregion
    }
}
