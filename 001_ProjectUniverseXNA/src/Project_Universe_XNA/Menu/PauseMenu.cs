/*
 * Runs the pause menu as seven vertical slots driven by gamepad input. Each active Update moves a
 * wrapping index with edge-triggered d-pad and stick input. It then deselects every button and
 * selects the one at the index. On A it runs that slot's action: closing the menu, starting or
 * loading a game, or swapping to the options, purchase, awards, controls or exit-confirm window.
 * Slot 4 is shared, holding the Purchase button in trial mode and the Awards button otherwise;
 * Guide.IsTrialMode decides which one at selection, activation and render time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Project_Universe.Source;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.Controllers;

namespace Project_Universe_XNA.Menu
{
    internal class PauseMenu : Window
    {
        private readonly Button ButtonNewGame;
        private readonly Button ButtonLoad;
        private readonly Button ButtonResume;
        private readonly Button OptionsMenu;
        private readonly Button ButtonExit;
        private readonly Button AwardsButton;
        private readonly Button BuyMe;
        private readonly Button ControllsButton;
        /// <summary>
        /// Index of the highlighted slot, from 0 for Resume to 6 for Exit; it persists between
        /// frames and only CleanWindow resets it.
        /// </summary>
        private int SelectedButton = 0;
        /// <summary>
        /// Highest valid index, inclusive: the wrap check treats 6 as the last slot, which gives
        /// seven slots.
        /// </summary>
        private int MaxButtons = 6;

        public PauseMenu()
            : base(Vector2.Zero, "Pause Menu", "Window",null)
        {
            Type = e_WindowType.PAUSEMENU;
            Vector2 temp = Size;
            temp.X /= 2;
            temp.Y /= 64;

            // temp.Y is a sixty-fourth of the height, so slots start at 10 units and sit 7 units
            // apart; in a 640-high window Resume is at 100 and Exit at 520.
            ButtonResume = new Button(new Vector2(temp.X, temp.Y * 10), Size, "Resume");
            ButtonNewGame = new Button(new Vector2(temp.X, temp.Y * 17), Size, "New Game");
            ButtonLoad = new Button(new Vector2(temp.X, temp.Y * 24), Size, "Load");
            OptionsMenu = new Button(new Vector2(temp.X, temp.Y * 31), Size, "Options");
            // Awards and Purchase share the 38-unit slot because trial mode decides which of the
            // two is used.
            AwardsButton = new Button(new Vector2(temp.X, temp.Y * 38), Size, "Awards","SpecialButton","",Color.White);
            BuyMe = new Button(new Vector2(temp.X, temp.Y * 38), Size, "Purchase!", "SpecialButton", "", Color.White);
            ControllsButton = new Button(new Vector2(temp.X, temp.Y * 45), Size, "Controls");
            ButtonExit = new Button(new Vector2(temp.X, temp.Y * 52), Size, "Exit");
            

        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                ButtonResume.Update(Position);
                ButtonNewGame.Update(Position);
                ButtonLoad.Update(Position);
                OptionsMenu.Update(Position);
                ButtonExit.Update(Position);
                BuyMe.Update(Position);
                AwardsButton.Update(Position);
                ControllsButton.Update(Position);

                
                // Each direction counts only on the frame its input changes, found by comparing
                // the current and previous pad states, so holding the d-pad moves just one step.
                if (g_Controller.Get.currentGamePadState.DPad.Down == ButtonState.Pressed &&
                    g_Controller.Get.previousGamePadState.DPad.Down == ButtonState.Released)
                {
                    SelectedButton++;
                }

                if (g_Controller.Get.currentGamePadState.DPad.Up == ButtonState.Pressed &&
                    g_Controller.Get.previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    SelectedButton--;
                }

                // A stick counts as pressed when it crosses 0.5 or -0.5 on this frame; pushing up
                // gives a positive Y, which lowers the index and moves the highlight up.
                if (g_Controller.Get.currentGamePadState.ThumbSticks.Left.Y > 0.5f &&
                    g_Controller.Get.previousGamePadState.ThumbSticks.Left.Y < 0.5f)
                {
                    SelectedButton--;
                }

                if (g_Controller.Get.currentGamePadState.ThumbSticks.Left.Y < -0.5f &&
                    g_Controller.Get.previousGamePadState.ThumbSticks.Left.Y > -0.5f)
                {
                    SelectedButton++;
                }

                if (g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y > 0.5f &&
                    g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y < 0.5f)
                {
                    SelectedButton--;
                }

                if (g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y < -0.5f &&
                    g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y > -0.5f)
                {
                    SelectedButton++;
                }

                // The index wraps both ways: from 0, pressing up gives -1 and lands on 6 (Exit);
                // from 6, pressing down gives 7 and lands on 0.
                if (SelectedButton < 0)
                {
                    SelectedButton = MaxButtons;
                }
                else if (SelectedButton > MaxButtons)
                {
                    SelectedButton = 0;
                }


                // Clearing every button first means only the one chosen by the switch below stays
                // highlighted.
                ButtonResume.Deselect();
                ButtonNewGame.Deselect();
                ButtonLoad.Deselect();
                OptionsMenu.Deselect();
                ButtonExit.Deselect();
                ControllsButton.Deselect();
                BuyMe.Deselect();
                AwardsButton.Deselect();
                switch (SelectedButton)
                {
                    case 0:
                        ButtonResume.Select();
                        break;
                    case 1:
                        ButtonNewGame.Select();
                        break;
                    case 2:
                        ButtonLoad.Select();
                        break;
                    case 3:
                        OptionsMenu.Select();
                        break;
                    case 4:
                        if (Guide.IsTrialMode)
                        {
                            BuyMe.Select();
                        }
                        else
                        {
                            AwardsButton.Select();
                        }
                        break;
                    case 5:
                        ControllsButton.Select();
                        break;
                    case 6:
                        ButtonExit.Select();
                        break;
                }



                // Actions use the index already moved this frame, so a move and a press on the
                // same frame act on the new slot.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    switch (SelectedButton)
                    {
                        case 0:
                            ButtonResume.Activate();
                            g_WindowManager.GET.CloseMenu();
                            break;
                        case 1:
                            ButtonNewGame.Activate();
                            // The new game is set up before the menu closes.
                            g_SaveState.GET.NewGame();
                            g_WindowManager.GET.CloseMenu();
                            break;
                        case 2:
                            ButtonLoad.Activate();
                            if (Guide.IsTrialMode)
                            {
                                g_Textor.GET.AddAndMoveAllDown("Cannot load a game in Trial Mode!");
                            }
                            g_SaveState.GET.LoadGame();
                            g_WindowManager.GET.CloseMenu();
                            break;
                        case 3:
                            OptionsMenu.Activate();
                            // Options, purchase, awards, controls and exit each swap to another
                            // window instead of closing the menu.
                            SwapWindow(e_WindowType.OPTIONSMENU);
                            break;
                        case 4:
                            if (Guide.IsTrialMode)
                            {
                                BuyMe.Activate();
                                SwapWindow(e_WindowType.BUYALPHA);
                            }
                            else
                            {
                                AwardsButton.Activate();
                                SwapWindow(e_WindowType.ACHIEVEMENTSLONEWINDOW);
                            }
                            break;
                        case 5:
                            ControllsButton.Activate();
                            SwapWindow(e_WindowType.CONTROLLERWINDOW);
                            break;
                        case 6:
                            ButtonExit.Activate();
                            // Exit goes through a confirmation window and does not quit directly.
                            SwapWindow(e_WindowType.CONFIRM);
                            break;
                    }
                }
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                ButtonResume.Render();
                ButtonNewGame.Render();
                ButtonLoad.Render();
                OptionsMenu.Render();
                ButtonExit.Render();
                ControllsButton.Render();
                AwardsButton.Render();
                // The Purchase button is drawn only in trial mode.
                if (Guide.IsTrialMode)
                {
                    BuyMe.Render();
                }
                else
                {
                    ControllsButton.Render();
                }
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }

        public override void CleanWindow()
        {
            // Resetting the index to 0 makes the next opening start on Resume.
            SelectedButton = 0;
            ButtonResume.Deselect();
            ButtonNewGame.Deselect();
            ButtonLoad.Deselect();
            OptionsMenu.Deselect();
            ButtonExit.Deselect();
            AwardsButton.Deselect();
            BuyMe.Deselect();
            ControllsButton.Deselect();
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.CloseMenu();
        }
    }
}
