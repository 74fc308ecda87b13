/*
 * Shows the player's cargo hold as up to ten rows, each an item button and an amount box, and
 * dumps the highlighted item's stock on X. OpenWindow packs the non-empty hold slots into the top
 * rows before calling OpenWindowReal. While the window is active, Update moves SelectIndex one
 * step per fresh stick or d-pad push. It then wraps the index and steps it past rows whose
 * MarketItemType is NONE. Render draws only rows still labelled with an item. The right bumper and
 * right trigger swap to the achievements window; these inputs are debounced by the shared
 * controller HackTimer. CloseWindow clears the rows and returns the game to its in-game loop.
 */
using Project_Universe_XNA.Players;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Source.Textors;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Constants;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;



namespace Project_Universe_XNA.Menu
{
    class CargoWindow : Window
    {
        /// <summary>
        /// Parallel arrays: the same index is one row, with the name button here and its amount in
        /// MarketItemStock.
        /// </summary>
        private readonly ValueBox[] MarketItemButtons;
        private readonly ValueBox[] MarketItemStock;

        /// <summary>
        /// Update can move it outside 0..9, then brings it back into that range within the same
        /// call.
        /// </summary>
        public int SelectIndex;
        public Texture2D Selectorsprite;

        public CargoWindow()
            : base(Vector2.Zero, "\n\nCargo", "Background1", "PlayerStats")
        {
            Type = e_WindowType.CARGOWINDOW;
            MarketItemButtons = new ValueBox[10];
            MarketItemStock = new ValueBox[10];

            // The window height is split into twelve rows, and items use rows 3 to 12, leaving the
            // top three for the title. With a height of 600 each row is 50 high, and the first
            // item row sits at y 153.
            float RowHeight = Size.Y / 12;
            

            for (int i = 3; i < (10 + 3); i++)
            {
                //Name value box
                MarketItemButtons[i - 3] = new ValueBox(Size, new Vector2(250, RowHeight * i + 3), "UNSET", "ValueButtonLongest");
                MarketItemStock[i - 3] = new ValueBox(Size, new Vector2(470, RowHeight * i + 3));
            }
        }


        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                for (int i = 0; i < 10;i++ )
                {
                    MarketItemButtons[i].Update(Position);
                    MarketItemStock[i].Update(Position);
                }

                // HackTimer is a debounce shared between windows. A swap sets it to HackTimerMax,
                // and these inputs are only acted on while it is zero or below.
                if (Controllers.g_Controller.Get.HackTimer <= 0)
                {
                    //Right Bumper
                    if (Controllers.g_Controller.Get.currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        // Acts only on the frame the button goes from released to pressed, so
                        // holding it swaps once.
                        if (Controllers.g_Controller.Get.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                        {
                            SwapWindow(e_WindowType.ACHIEVEMENTSWINDOW);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                }

                // The left trigger only restarts the debounce timer and does not change windows.
                if (Controllers.g_Controller.Get.HackTimer <= 0)
                {
                    //Left Trigger
                    if (Controllers.g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                        {
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }

                    //Right Trigger
                    if (Controllers.g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Triggers.Right < 0.5f)
                        {
                            SwapWindow(e_WindowType.ACHIEVEMENTSWINDOW);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                }


                //Left Thumb Up
                if(Controllers.g_Controller.Get.currentGamePadState.ThumbSticks.Left.Y > 0.5f)
                {
                    // Crossing the 0.5 threshold counts as one push. Up lowers the index because
                    // rows are laid out from the top down.
                    if(Controllers.g_Controller.Get.previousGamePadState.ThumbSticks.Left.Y < 0.5f)
                    {
                        SelectIndex--;
                    }
                }

                //Left Thumb Down
                if (Controllers.g_Controller.Get.currentGamePadState.ThumbSticks.Left.Y < -0.5f)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.ThumbSticks.Left.Y > -0.5f)
                    {
                        SelectIndex++;
                    }
                }

                //Right Thumb Up
                if (Controllers.g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y > 0.5f)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y < 0.5f)
                    {
                        SelectIndex--;
                    }
                }

                //Right Thumb Down
                if (Controllers.g_Controller.Get.currentGamePadState.ThumbSticks.Right.Y < -0.5f)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.ThumbSticks.Right.Y > -0.5f)
                    {
                        SelectIndex++;
                    }
                }

                //Dpad Up
                if (Controllers.g_Controller.Get.currentGamePadState.DPad.Up == ButtonState.Pressed)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.DPad.Up == ButtonState.Released)
                    {
                        SelectIndex--;
                    }
                }

                //Dpad Down
                if (Controllers.g_Controller.Get.currentGamePadState.DPad.Down == ButtonState.Pressed)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.DPad.Down == ButtonState.Released)
                    {
                        SelectIndex++;
                    }
                }

                #region Out of bounds
                // Moving up past the top wraps to the last row, then walks upward to the last
                // filled row. The loop stops at index 1, so if every row is empty the index ends
                // on 0.
                if (SelectIndex < 0)
                {
                    SelectIndex = MarketItemButtons.Length - 1;

                    for (int index = MarketItemButtons.Length-1; index > 0; index--)
                    {
                        if (MarketItemButtons[SelectIndex].MarketItemType != e_MarketItemType.NONE)
                        {
                            break;
                        }
                        SelectIndex--;
                    }
                }

                // Skips forward over empty rows. With items only in rows 0 to 2, pressing down
                // from row 2 reaches 3, walks to 10, and the check below wraps it to 0.
                while (SelectIndex < MarketItemButtons.Length )
                {
                    if (MarketItemButtons[SelectIndex].MarketItemType != e_MarketItemType.NONE)
                    {
                        break;
                    }
                    SelectIndex++;
                }


                if (SelectIndex >= MarketItemButtons.Length)
                {
                    SelectIndex = 0;
                }

                #endregion

                //Select Item
                if (Controllers.g_Controller.Get.currentGamePadState.Buttons.X == ButtonState.Pressed)
                {
                    if (Controllers.g_Controller.Get.previousGamePadState.Buttons.X == ButtonState.Released)
                    {
                        // The dump only happens when StockSpace() is non-zero. The message
                        // DumpStock returns is shown in an error window and also logged as a
                        // timestamped PlayerAction.
                        if(Player.GET.StockSpace() != 0)
                        {
                            string _error = Player.GET.DumpStock(MarketItemButtons[SelectIndex].MarketItemType);
                            //Create Error Window
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.CARGOWINDOW, _error);
                            
                            Player.GET.PlayerActions.Add(new PlayerAction(System.DateTime.Now, _error));
                        }
                        else
                        {
                            g_WindowManager.GET.OpenErrorWindowInMenu(e_WindowType.CARGOWINDOW, "There is no stock to dump.");
                            return;
                        }
                    }
                }
            }
        }

        public override void Render()
        {
            if (IsActive)
            {

                base.Render();

                for (int i = 0; i < 10; i++)
                {
                    // Rows still labelled "UNSET" are skipped along with their amount box. The
                    // selected row is drawn green.
                    if (MarketItemButtons[i].PrimaryLabel != "UNSET" )
                    {
                        if (i == SelectIndex)
                        {
                            MarketItemButtons[i].Render(Color.Green);
                        }
                        else
                        {
                            MarketItemButtons[i].Render();
                        }
                        MarketItemStock[i].Render();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike CloseWindow, this only deactivates the window and leaves the rows and game state
        /// as they are.
        /// </summary>
        public override void CleanWindow()
        {
            IsActive = false;
        }

        public override void CloseWindow()
        {
            //Clean up and resert.
            for (int i = 0; i < MarketItemButtons.Length; i++)
            {
                MarketItemButtons[i].ChangeSecondaryLabeHACKTASTIC(e_MarketItemType.NONE);
            }

            IsActive = false;
            g_GameStateManager.GET.SetInGameState();
            // Returns control to whichever window opened this one, as the game loop.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.GAMELOOP);
        }
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // The tutorial text is cued only the first time, because TutStats stays set on the
            // player.
            if (Player.GET.TutStats == false)
            {
                Player.GET.TutStats = true;
                g_Textor.GET.CueTutorialText("Welcome to your statistics!", "Just press the bumpers to see.");
            }


            // PlayerCargoIndex walks the hold while ItemButtonArrayIndex counts filled rows, so
            // gaps are packed away. Items in hold slots 0 and 3 land in rows 0 and 1.
            int ItemButtonArrayIndex = 0;   
            for (int PlayerCargoIndex = 0; PlayerCargoIndex < 10; PlayerCargoIndex++)
            {
                // Clears the row first, so it ends up empty if no later filled slot is found.
                MarketItemButtons[ItemButtonArrayIndex].ChangeSecondaryLabeHACKTASTIC(e_MarketItemType.NONE);

                // Skips slots with no item type or an amount of 0. Running past the end of the
                // hold opens the window right away and ends the fill.
                while (Player.GET.CargoHold[PlayerCargoIndex].StockType == e_MarketItemType.NONE || Player.GET.CargoHold[PlayerCargoIndex].Ammount == 0)
                {
                    PlayerCargoIndex++;
                    if (PlayerCargoIndex >= Player.GET.CargoHold.Length)
                    {
                        OpenWindowReal(in_CalledBy);
                        return;
                    }
                }

                MarketItemButtons[ItemButtonArrayIndex].ChangeSecondaryLabeHACKTASTIC(Player.GET.CargoHold[PlayerCargoIndex].StockType);
                MarketItemStock[ItemButtonArrayIndex].ChangeLabel(Player.GET.CargoHold[PlayerCargoIndex].Ammount.ToString());

                ItemButtonArrayIndex++;                
            }

            OpenWindowReal(in_CalledBy);
        }
    }
}
