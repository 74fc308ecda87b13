/*
 * Draws a HUD fill bar: an empty background texture, a full-colour texture cropped horizontally to
 * the fraction held in Strength, and a centred title on top. Both textures are loaded once in the
 * constructor through the shared sprite content manager. Callers set the fraction with
 * Update(float) and draw with Draw, which only renders while Active is true.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics;
using Project_Universe_XNA;
using Project_Universe_XNA.Cameras;
using GarteTix.Input;
using Library;
using Library.Galaxy_Stuff;
using FarseerPhysics.Collision.Shapes;
using GarteTix;


namespace Project_Universe_XNA.Interface.Power_Bar
{
    public class PowerBar
    {
        #region PowerBars Variables

        public bool Active;
        public Vector2 Position;
        private readonly Texture2D FullBar, EmptyBar;
        public float Strength;
        public String Title;

        #endregion

        #region PowerBars Functions

        public PowerBar(Vector2 in_Position, String in_Title, float in_Strength)
        {
            Title = in_Title;
            Position = in_Position;
            Strength = in_Strength;
            Active = true;

            EmptyBar = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu\\HUD\\FillBarEmpty");
            FullBar = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu\\HUD\\FillBar");
        }

        /// <summary>
        /// Values above 1 are clamped to 1, so the cropped source rectangle never grows past the
        /// texture width.
        /// </summary>
        public void Update(float Strength)
        {
            if (Strength > 1.0f)
                Strength = 1.0f;

            this.Strength = Strength;
        }

        public void Update()
        {
        }

        public void Draw(Color in_FillBarColor, Vector2 in_Offset, String in_NewTitle)
        {
            if (Active)
            {
                Title = in_NewTitle;
                // Strength sets how much of FullBar is shown: with Strength 0.4 and a 200-pixel
                // texture, the source rectangle is 80 pixels wide after truncation to int.
                float FullBarWidth = (Strength * FullBar.Width);
                Rectangle FullBarSize = new Rectangle(0, 0, (int)FullBarWidth, FullBar.Height);
                g_Camera.GET.HudRenderSprite(EmptyBar, Position + in_Offset);


                // FullBar is placed by its top-left corner, which is Position shifted up and left
                // by half of EmptyBar's size.
                Vector2 Origin = Position - new Vector2(EmptyBar.Width / 2, EmptyBar.Height / 2);
                g_Camera.GET.SpriteBatch.Draw(FullBar, Origin + in_Offset, FullBarSize, in_FillBarColor, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1.0f);

                g_Camera.GET.HudRenderWindowTextCentered(Title, Vector2.Zero, Vector2.Zero, Position + in_Offset, Color.White, 12);
            }
        }

        #endregion
    }
}
