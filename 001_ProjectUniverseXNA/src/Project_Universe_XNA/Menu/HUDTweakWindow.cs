/*
 * A window for adjusting the HUD's screen offset. While it is active, each frame reads both
 * analogue sticks and the D-pad into g_Hud's HudOffset, clamps the result, shows the whole-number
 * values in two value boxes, and draws the HUD over the window. Pressing A closes the window.
 * Closing returns to the options menu, or to the game if the game loop opened it. On the first
 * close before the landing tutorial has run, it also queues the tutorial text and targets Terra.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Interface;
using Project_Universe_XNA.UI;
using Project_Universe_XNA.Players;
using Zombies.Awards;
using Project_Universe_XNA.Source.Textors;

namespace Project_Universe_XNA.Menu
{
    class HUDTweakWindow : Window
    {
        private readonly ValueBox TweakXBox;
        private readonly ValueBox TweakYBox;
        /// <summary>
        /// MaxTweak and MinTweak clamp only the X offset; the Y offset uses literal bounds in
        /// Update.
        /// </summary>
        private const float MaxTweak = 100;
        private const float MinTweak = -30;

        public HUDTweakWindow()
            : base(
                Vector2.Zero,
                " ",
                "TweakHudWindow",
                "Bar")
        {
            Type = e_WindowType.TWEAKMENU;
            // Box positions are in 1/32 steps of the window size: a 640x480 window gives a tile of
            // 20x15, which puts TweakXBox at (160, 375).
            Vector2 tile = Size / 32f;
            Position.X += 150;
            TweakXBox = new ValueBox(Size, new Vector2(tile.X * 8f, tile.Y * 25f), "Width:", "99999", "ValueButtonExtendedBland");
            TweakYBox = new ValueBox(Size, new Vector2(tile.X * 24, tile.Y * 25), "Height:", "99999", "ValueButtonExtendedBland");
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                // Update does not return after closing, so the offset changes below are still
                // applied in this same frame.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    SaveTweakSettings();
                    CloseWindow();
                }

                // Both sticks add their deflection every frame and can stack. Y is subtracted
                // because pushing a stick up gives a positive value, while screen Y grows
                // downward.
                g_Hud.GET.HudOffset.X += g_Controller.Get.LeftStick.X;
                g_Hud.GET.HudOffset.Y -= g_Controller.Get.LeftStick.Y;

                g_Hud.GET.HudOffset.X += g_Controller.Get.RightStick.X;
                g_Hud.GET.HudOffset.Y -= g_Controller.Get.RightStick.Y;

                // A D-pad press moves the offset by one unit only on the frame the button changes
                // from released to pressed, so holding it down does not repeat.
                if (g_Controller.Get.currentGamePadState.DPad.Up == ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.DPad.Up == ButtonState.Released)
                    {
                        g_Hud.GET.HudOffset.Y -= 1f;
                    }
                }

                if (g_Controller.Get.currentGamePadState.DPad.Down == ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.DPad.Down == ButtonState.Released)
                    {
                        g_Hud.GET.HudOffset.Y += 1f;
                    }
                }

                if (g_Controller.Get.currentGamePadState.DPad.Left == ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.DPad.Left == ButtonState.Released)
                    {
                        g_Hud.GET.HudOffset.X -= 1f;
                    }
                }

                if (g_Controller.Get.currentGamePadState.DPad.Right == ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.DPad.Right == ButtonState.Released)
                    {
                        g_Hud.GET.HudOffset.X += 1f;
                    }
                }


                // Clamping runs after all input has been added, so the combined moves cannot leave
                // the range: an X of 99.5 plus a stick value of 0.8 gives 100.3, which is clamped
                // to 100.
                if (g_Hud.GET.HudOffset.X < MinTweak)
                {
                    g_Hud.GET.HudOffset.X = MinTweak;
                }

                if (g_Hud.GET.HudOffset.X > MaxTweak)
                {
                    g_Hud.GET.HudOffset.X = MaxTweak;
                }

                if (g_Hud.GET.HudOffset.Y < -114f)
                {
                    g_Hud.GET.HudOffset.Y = -114f;
                }

                if (g_Hud.GET.HudOffset.Y > 26.31579f)
                {
                    g_Hud.GET.HudOffset.Y = 26.31579f;
                }
                // The casts truncate toward zero, so an offset of -2.7 is shown as "-2".
                TweakXBox.ChangeSecondaryLabel(((int)g_Hud.GET.HudOffset.X).ToString());
                TweakYBox.ChangeSecondaryLabel(((int)g_Hud.GET.HudOffset.Y).ToString());
                TweakXBox.Update(Position);
                TweakYBox.Update(Position);
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                // IsQuickModActive is set before the forced HUD render, and both run only after
                // the window itself has been drawn.
                g_Hud.GET.IsQuickModActive = true;
                g_Hud.GET.RenderForced();
            }
        }

        public bool SaveTweakSettings()
        {
            return false;
        }

        public override void CleanWindow()
        {
            // CleanWindow resets the X label, the window manager's MarketIndex and the caller
            // record, and deactivates the window.
            TweakXBox.ChangeSecondaryLabel("#CLEAN");
            g_WindowManager.GET.MarketIndex = 0;
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            g_Award.GET.SaveAwards();
            // Opened from anywhere but the game loop, the window returns to the options menu.
            // Otherwise it puts the HUD in planet-targeting mode and resumes the game.
            if (WhoCalledMe != e_WindowType.GAMELOOP)
            {
                SwapWindow(e_WindowType.OPTIONSMENU);
            }
            else
            {
                g_Hud.GET.InterfaceState = e_InterfaceState.TARGETPLANET;
                g_GameStateManager.GET.SetInGameState();
            }

            // This block runs only once, because TutLand is set at the end.
            if (Player.GET.TutLand == false)
            {
                g_Textor.GET.CueTutorialText("You should Land on the planet Terra", "Press (A) when you are over it.");
                g_Hud.GET.ClosestPlanetIndices = g_Hud.GET.GetOrderedPlanets();
                for (int i = 0; i < g_Hud.GET.ClosestPlanetIndices.Count; i++)
                {
                    // CurrentPlanetIndex takes the position i in the ordered list, not the
                    // planet's own Index. If no planet is named Terra, CurrentPlanetIndex is left
                    // unchanged.
                    if (g_Hud.GET.GetPlanetName(g_Hud.GET.ClosestPlanetIndices[i].Index) == "Terra")
                    {
                        g_Hud.GET.CurrentPlanetIndex = i;
                        break;
                    }
                }
                g_Hud.GET.haschanged = true;

                g_Hud.GET.InterfaceState = e_InterfaceState.TARGETPLANET;
                Player.GET.TutLand = true;
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // Opening is handed to OpenWindowReal with the caller type, which CloseWindow later
            // checks through WhoCalledMe.
            OpenWindowReal(in_CalledBy);
        }
    }
}
