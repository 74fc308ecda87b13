/*
 * Draws a HUD bar that shows a value against a maximum as a scaled fill strip, a label and
 * "value/max" text, with the fill colour running from green through yellow to red as the value
 * falls. ChangeValue clamps the value into the range 0 to MaxValue, rebuilds the text and resets
 * the fill scale. Update calls ChangeValue and then recomputes the colour, so colour changes only
 * happen through Update. Render draws the fill, then the backplate over it, then the label and
 * right-aligned numbers; its second overload applies one alpha to all of them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.Weapons;

namespace Project_Universe_XNA.Interface
{
    public class DataBar
    {
        private readonly string Label;
        public e_DataBarState State;
        public float Value;
        public float MaxValue;
        private string DataString;

        // Rendering
        private readonly Vector2 Position;
        /// <summary>
        /// Only Size.X changes: it holds the filled fraction from 0 to 1 and is used as the fill
        /// sprite's scale, while Y stays 1.
        /// </summary>
        Vector2 Size;
        Color RenderColor;
        public Texture2D BarBackplate;
        public Texture2D BarFill;

        public DataBar(Vector2 in_Position, float in_MaxValue, float in_Value, string in_Label)
        {
            Position = in_Position;
            Size = new Vector2(1, 1);
            MaxValue = in_MaxValue;
            Value = in_Value;
            Label = in_Label;
            // The bar starts fully green, and only Update changes RenderColor afterwards.
            RenderColor = new Color(0, 1.0f, 0);
            DataString = Value.ToString();
            DataString = DataString + "/" + MaxValue.ToString();

            ReSizeMe();

            // State starts at FULL whatever the starting value is, and nothing in this class
            // changes it.
            State = e_DataBarState.FULL;
            BarBackplate = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "DATABARBACK", "Hud");
            BarFill = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, "HUDfillerGreen", "Hud");
        }

        public void ChangeValue(float in_Value)
        {
            Value = in_Value;
            // Out-of-range input is clamped: with MaxValue 100, an input of 130 becomes 100 and an
            // input of -5 becomes 0.
            if (Value > MaxValue)
            {
                Value = MaxValue;
            }
            if (Value < 0)
            {
                Value = 0;
            }

            DataString = Value.ToString();
            DataString = DataString + "/" + MaxValue.ToString();
            
            ReSizeMe();
        }

        public void ReSizeMe()
        {
            // The fill fraction is the value over the maximum, so 30 out of 120 gives 0.25.
            Size.X = Value / MaxValue;
        }

        public void Update(float newValue)
        {
            ChangeValue(newValue);

            // Above half, green stays at 255 and red falls from 255 to 0 as the fraction goes from
            // 0.5 to 1, so 75% gives R = 127 after truncation. At or below half, red stays at 255
            // and green rises with twice the fraction, so 25% gives G = 127 and exactly half gives
            // yellow.
            if (Value > MaxValue * 0.5f)
            {
                RenderColor.G = 255;
                RenderColor.R = (byte)(MathHelper.Lerp(255, 0, ((Value / MaxValue) - 0.5f) * 2));
            }
            else
            {
                RenderColor.R = 255;
                RenderColor.G = (byte)MathHelper.Lerp(0, 255, (Value / (MaxValue / 2)));
            }
        }

        public void Render(Vector2 in_Offset)
        {
            // The offset -111 + 111 * Size.X holds the fill's left end in place as its scale
            // shrinks, so at half value the fill moves 55.5 to the left. The backplate is drawn
            // after the fill and sits over it.
            g_Camera.GET.HudRenderSpriteScaledColored(BarFill, in_Offset + Position + new Vector2(-111, 0)+new Vector2(111*Size.X, 0), Size, RenderColor);
            g_Camera.GET.HudRenderSprite(BarBackplate, in_Offset + Position);
            g_Camera.GET.HudRenderText(Label, in_Offset + Position + new Vector2(-110 - 5, -16- 16), 6);

            // The numbers end at 112, so their start is 112 minus the text width, which
            // right-aligns them to the bar's edge.
            float x = 112 - g_Camera.GET.Font[6].MeasureString(DataString).X;// 112 is the half the width of the bar plus border
            g_Camera.GET.HudRenderText(DataString, in_Offset + Position + new Vector2(x, -16-16), 6);
        }

        public void Render(Vector2 in_Offset, float in_Alpha)
        {
            // The fill keeps its colour but takes the given alpha, while the backplate and text
            // are drawn in white at that alpha.
            Color fadedFill = new Color(RenderColor, in_Alpha);
            Color fadedWhite = new Color(Color.White, in_Alpha);

            g_Camera.GET.HudRenderSpriteScaledColored(BarFill, in_Offset + Position + new Vector2(-111, 0) + new Vector2(111 * Size.X, 0), Size, fadedFill);
            g_Camera.GET.HudRenderSprite(BarBackplate, in_Offset + Position, fadedWhite);
            g_Camera.GET.HudRenderText(Label, in_Offset + Position + new Vector2(-110 - 5, -16- 16), fadedWhite, 6);

            float x = 112 - g_Camera.GET.Font[6].MeasureString(DataString).X;// 112 is the half the width of the bar plus border
            g_Camera.GET.HudRenderText(DataString, in_Offset + Position + new Vector2(x, -16- 16), fadedWhite, 6);
        }
    }
}
