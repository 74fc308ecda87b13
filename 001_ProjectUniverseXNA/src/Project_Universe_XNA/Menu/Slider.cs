/*
 * Turns horizontal stick input into a whole-number value from zero up to a limit the caller
 * supplies on every frame, and draws a nub at the matching point on a rail. Update adds both
 * sticks' X to a raw rail position and clamps it to the rail length. It then converts that
 * position to a step count and places the nub on that step. Render draws relative to the host
 * position stored by Update. Reset zeroes all of it, and SetSliderValue overwrites only the raw
 * position, so the step value catches up on the next Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;

namespace Project_Universe_XNA.Menu
{
    class Slider
    {
        readonly Vector2 myPosition;
        Vector2 HostPosition;
        readonly Vector2 HostSize;
        readonly string NubSprite, RailSprite, SubDirectory;
        /// <summary>
        /// Raw accumulated position in rail units, not steps.
        /// </summary>
        float ManeValue;
        readonly float RailLength;
        int SliderValue;
        /// <summary>
        /// Number of steps the slider can reach; zero means it has no steps.
        /// </summary>
        float RailLimit;
        /// <summary>
        /// Only X is used, as the nub's offset from the left end of the rail.
        /// </summary>
        Vector2 NubLocation;
        readonly Color myColor;
        public int GetSliderValue()
        {
            return SliderValue;
        }
        public void SetSliderValue(float in_Value)
        {
            ManeValue = in_Value;
        }
        public Slider(Vector2 in_Position, Vector2 in_WindowSize, float in_RailSize)
        {
            myPosition = in_Position; HostSize = in_WindowSize;
            myColor = Color.White;    NubSprite = "PurchaseSlider";
            // With no rail sprite, Render draws only the nub.
            RailSprite = null;    SubDirectory = "Market";
            ManeValue = 0; RailLength = in_RailSize;
            RailLimit = 10; NubLocation = in_Position;
        }
        public void Update(Vector2 in_HostPosition, float in_RailLimit)
        {
            HostPosition = in_HostPosition;
            RailLimit = in_RailLimit;
            ManeValue += g_Controller.Get.RightStick.X;
            ManeValue += g_Controller.Get.LeftStick.X;
            // With no steps, the value and the nub are pinned at zero and the raw position is left
            // unclamped.
            if (RailLimit == 0)
            {
                SliderValue = 0;
                NubLocation.X = 0;
            }
            else
            {
                if (ManeValue < 0)
                    ManeValue = 0;
                else if (ManeValue > RailLength)
                    ManeValue = RailLength;
                // Worked example: a rail length of 100 and a limit of 5 give Split 20; a raw value
                // of 7 gives (7 × 10) / 20 = 3.5, truncated to 3, so the nub sits at 60. Because
                // of the ×10, the limit is reached at a raw value of 10.
                float Split = RailLength / RailLimit;
                SliderValue = (int)(Math.Abs((ManeValue * 10) / Split));
                // Above the limit the value is capped and this frame's right-stick input is taken
                // back out of the raw position.
                if (SliderValue > RailLimit)
                {
                    SliderValue = (int)RailLimit;
                    ManeValue -= g_Controller.Get.RightStick.X;
                }
                NubLocation.X = SliderValue * Split;
            }
        }
        public void Render()
        {
            Vector2 TempPosition = myPosition;
            // Centres the rail on myPosition: the nub starts half a rail length to the left and
            // moves right by NubLocation.X.
            TempPosition.X -= (RailLength / 2);
            TempPosition.X += NubLocation.X;
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, NubSprite, SubDirectory),
               HostPosition, HostSize, TempPosition, myColor);
            if (RailSprite != null)
            {
                g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, RailSprite, SubDirectory),
                    HostPosition, HostSize, myPosition, myColor);
            }
        }
        public void Reset()
        {
            RailLimit = 0;
            ManeValue = 0;
            SliderValue = 0;
            NubLocation.X = 0;
        }
    }
}
