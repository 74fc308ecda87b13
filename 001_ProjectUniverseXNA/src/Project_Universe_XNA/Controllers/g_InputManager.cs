/*
 * Turns raw pad input into menu-friendly button states. MenuThumbStick maps a thumbstick vector
 * onto four ButtonController values, one per direction, using a dead zone. Each ButtonController
 * tracks pressed or released, a hold timer that promotes a long press to Held, and a heat cooldown
 * that rate-limits repeats read through its state getters. Update must run every frame before the
 * states are read, because the getters depend on the heat and hold values it decays. Both are
 * mutable structs, so they must be kept in fields or variables rather than copied, or Update and
 * the getters' heat reset act on a copy.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using Project_Universe_XNA.Cameras;
using Project_Universe;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Audio;
using Project_Universe.Source;
using Library.Constants;

#endregion

namespace Project_Universe_XNA.Controllers
{
    #region Struct

    //----------------------------------------------------------------------------------//

    struct MenuThumbStick
    {
        /// <summary>
        /// Each direction is its own controller; because they are struct fields, calling methods on
        /// them changes the stored values in place.
        /// </summary>
        public ButtonController UP;
        public ButtonController DOWN;
        public ButtonController LEFT;
        public ButtonController RIGHT;

        /// <summary>
        /// An axis must pass ±0.5 before a direction counts as pressed; for example, Y = 0.6
        /// presses UP and Y = 0.4 releases it.
        /// </summary>
        const float c_DeadZone = 0.5f;

        public void Reset()
        {
            UP.Reset();
            DOWN.Reset();
            LEFT.Reset();
            RIGHT.Reset();
        }

        /// <summary>
        /// Used to disable joystick for a number of frames
        /// </summary>
        /// <param name="in_HeatMultiplier"></param>
        public void ManualOverheat(float in_HeatMultiplier)
        {
            // Heat is set on all four directions at once, so heat-gated reads return Released
            // until Update drains it; a direction that is released in the meantime has its heat
            // cleared to zero straight away.
            UP.ManualOverheat(in_HeatMultiplier);
            DOWN.ManualOverheat(in_HeatMultiplier);
            LEFT.ManualOverheat(in_HeatMultiplier);
            RIGHT.ManualOverheat(in_HeatMultiplier);
        }

        public void Update(GameTime in_GameTime, Vector2 in_ThumbstickValue)
        {
            // Each axis is tested on its own, so a diagonal such as (0.7, 0.7) presses UP and
            // RIGHT in the same frame.
            if (in_ThumbstickValue.Y - c_DeadZone > 0)
            {
                UP.Update(in_GameTime, ButtonState.Pressed);
            }
            else
            {
                UP.Update(in_GameTime, ButtonState.Released);
            }

            // Y between -0.5 and 0.5 releases both UP and DOWN.
            if (in_ThumbstickValue.Y + c_DeadZone < 0)
            {
                DOWN.Update(in_GameTime, ButtonState.Pressed);
            }
            else
            {
                DOWN.Update(in_GameTime, ButtonState.Released);
            }

            // X follows the same rule: above 0.5 presses RIGHT and below -0.5 presses LEFT.
            if (in_ThumbstickValue.X - c_DeadZone > 0)
            {
                RIGHT.Update(in_GameTime, ButtonState.Pressed);
            }
            else
            {
                RIGHT.Update(in_GameTime, ButtonState.Released);
            }

            if (in_ThumbstickValue.X + c_DeadZone < 0)
            {
                LEFT.Update(in_GameTime, ButtonState.Pressed);
            }
            else
            {
                LEFT.Update(in_GameTime, ButtonState.Released);
            }
        }
    };

    //----------------------------------------------------------------------------------//

    struct ButtonController
    {
        private ButtonPressed State;

        /// <summary>
        /// Heat drops by ms/10 each update, so a heat of H lasts about 10·H ms of frames while the
        /// button stays down.
        /// </summary>
        private float Heat;
        /// <summary>
        /// Grows by ms/10 while pressed and drains by ms/5 while released, so it empties twice as
        /// fast as it fills.
        /// </summary>
        private float HoldTime;

        public void Reset()
        {
        }

        /// <summary>
        /// Only Update lowers heat, so the gate holds for the multiplier times the menu overheat
        /// constant in tenths of a millisecond, unless the button is released first.
        /// </summary>
        public void ManualOverheat(float in_HeatMultiplier)
        {
            Heat = in_HeatMultiplier * GameConstants.c_MenuButtonOverheat;
        }

        /// <summary>
        /// The heat gate applies only while the game state is MENU. A Pressed read with no heat
        /// plays the menu cue, re-arms heat and returns Pressed. Later reads while heat remains
        /// return Released. Held and Released pass through unchanged, and outside MENU the raw
        /// state is returned. Reading this property changes Heat.
        /// </summary>
        public ButtonPressed Get_State_Menu
        {
            get
            {
                if (g_GameStateManager.GET.Get_GameState == e_GameStates.MENU)
                {
                    if (State == ButtonPressed.Pressed)
                    {
                        if (Heat <= 0)
                        {
                            g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuUp);
                            Heat = GameConstants.c_MenuButtonOverheat;
                            return State;
                        }
                        else
                        {
                            return ButtonPressed.Released;
                        }
                    }
                    else
                    {
                        return State;
                    }
                }
                else
                {
                    return State;
                }
            }
        }

        /// <summary>
        /// Works like Get_State_Menu but applies the heat gate in every game state.
        /// </summary>
        public ButtonPressed Get_State_Heat
        {
            get
            {
                if (State == ButtonPressed.Pressed)
                {
                    if (Heat <= 0)
                    {
                        g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuUp);
                        Heat = GameConstants.c_MenuButtonOverheat;
                        return State;
                    }
                    else
                    {
                        return ButtonPressed.Released;
                    }
                }
                else
                {
                    return State;
                }
            }
        }

        public float Get_Heat
        {
            get { return Heat; }
        }

        public float Get_HoldTime
        {
            get { return HoldTime; }
        }

        /// <summary>
        /// Call once per frame with the raw button state; the getters then read the results.
        /// </summary>
        public void Update(GameTime in_GameTime, ButtonState in_ButtonState)
        {
            if (in_ButtonState == ButtonState.Pressed)
            {
                // The cast to float comes before the division, so a 16 ms frame adds 1.6 rather
                // than 1.
                HoldTime += (float)in_GameTime.ElapsedGameTime.Milliseconds / 10;

                State = ButtonPressed.Pressed;
            }
            else
            {
                State = ButtonPressed.Released;
                // Releasing clears heat, so a fresh tap can register at once even if the cooldown
                // had not run out.
                Heat = 0.0f;

                if (HoldTime > 0.0f)
                {
                    // This can push the timer slightly below zero for one frame; the next released
                    // frame sets it back to 0.
                    HoldTime -= (float)in_GameTime.ElapsedGameTime.Milliseconds / 5;
                }
                else if (HoldTime < 0.0f)
                {
                    HoldTime = 0.0f;
                }
            }

            // Decay also runs on the frame that set the heat; for example, heat 5 drains in 50 ms
            // of frames.
            if (Heat > 0)
            {
                Heat -= (float)in_GameTime.ElapsedGameTime.Milliseconds / 10;
            }
            else if (Heat < 0)
            {
                Heat = 0;
            }

            // Held needs the button down now and the timer past the hold constant. The 97.5 cap
            // means a release drains it within 97.5 × 5 = 487.5 ms of frames.
            if (HoldTime > GameConstants.c_ButtonHoldTime && in_ButtonState == ButtonState.Pressed)
            {
                State = ButtonPressed.Held;

                if (HoldTime > 97.5f)
                {
                    HoldTime = 97.5f;
                }
            }
        }
    };
    
    #endregion
}
