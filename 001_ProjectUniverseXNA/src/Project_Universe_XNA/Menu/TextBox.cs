// A text box in a window: text wrapped to the width of its box sprite and drawn centred on its place with the camera's window text helpers.
using Microsoft.Xna.Framework;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;

namespace Project_Universe_XNA.Menu
{
    class TextBox
    {
        public Vector2 HostPosition;
        public readonly Vector2 HostSize;
        public readonly Vector2 Position;

        /// <summary>
        /// The text as it was given, before it was wrapped.
        /// </summary>
        public string TextOriginal;
        private string Text;

        private Color TextColor;
        private readonly string BoxSprite;
        private readonly string SubDirectory;
        private readonly int FontSize;

        public TextBox(Vector2 in_HostPosition, Vector2 in_HostSize, Vector2 in_Position, string in_SubDirectory,
                       string in_Sprite, int in_FontSize)
        {
            HostPosition = in_HostPosition;
            HostSize = in_HostSize;
            Position = in_Position;
            SubDirectory = in_SubDirectory;
            BoxSprite = in_Sprite;
            FontSize = in_FontSize;
            TextColor = Color.White;
            ChangeText("");
        }

        public void Update(Vector2 in_HostPosition)
        {
            HostPosition = in_HostPosition;
        }

        /// <summary>
        /// Render the text, and the box sprite behind it when the window's own sprite does not hold the box.
        /// </summary>
        public void Render(bool in_RenderBox)
        {
            if (in_RenderBox)
            {
                g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, BoxSprite, SubDirectory),
                                                   HostPosition, HostSize, Position, Color.White);
            }
            g_Camera.GET.HudRenderWindowTextCentered(Text, HostPosition, HostSize, Position, TextColor, FontSize);
        }

        ///<summary>changes the text</summary>
        public void ChangeText(string in_NewText)
        {
            ChangeText(in_NewText, TextColor);
        }

        ///<summary>changes the text and its colour, and wraps it to the width of the box sprite</summary>
        public void ChangeText(string in_NewText, Color in_Color)
        {
            TextOriginal = in_NewText;
            TextColor = in_Color;
            int Width = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, BoxSprite, SubDirectory).Width;
            string Line = "";
            Text = "";
            foreach (string Word in in_NewText.Split(' '))
            {
                if (Line != "" && g_Camera.GET.MeasureStringFont(FontSize, Line + Word).X > Width)
                {
                    Text += Line + "\n";
                    Line = "";
                }
                Line += Word + " ";
            }
            Text += Line;
        }
    }
}
