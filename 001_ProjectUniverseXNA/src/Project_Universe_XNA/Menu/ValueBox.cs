/*
 * Draws a menu button sprite with one or two text labels inside a host window, placing everything
 * relative to the host through g_Camera's HUD window helpers. The owner passes the host's current
 * position to Update before rendering, because every draw combines HostPosition with the fixed
 * HostSize and Position. A box shows either one centered string or a primary and secondary pair.
 * The secondary label can be plain text or an integer that rendering turns into a short string.
 * NumericLabel holding -99 means there is no number, and the Change methods switch between text
 * and numeric modes through UseValueLabel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Library.Galaxy_Stuff;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.ProjectDelta;
using Project_Universe_XNA.Spritebooks;

namespace Project_Universe_XNA.Menu
{
    class ValueBox
    {
        /// <summary>
        /// Only Update writes this; it is the host window's origin that Position is measured from.
        /// </summary>
        public Vector2 HostPosition;
        public readonly Vector2 HostSize;
        /// <summary>
        /// Offset of the button within the host, fixed at construction.
        /// </summary>
        public readonly Vector2 Position;

        public string PrimaryLabel;
        public string SecondaryLabel;
        /// <summary>
        /// When true, every render rebuilds SecondaryLabel from NumericLabel and overwrites
        /// whatever text it held.
        /// </summary>
        private bool UseValueLabel;

        /// <summary>
        /// -99 marks that there is no number; Render tests it together with SecondaryLabel to
        /// choose the two-label layout.
        /// </summary>
        private int NumericLabel;


        private readonly Color TextColor;
        private readonly Color Color;
        /// <summary>
        /// Sprite name looked up in the MENU sprite set on each render; every constructor leaves
        /// SubDirectory null.
        /// </summary>
        private readonly string ButtonSprite;
        private readonly string SubDirectory;
        /// <summary>
        /// Only ChangeSecondaryLabeHACKTASTIC sets a real item type; every other Change method
        /// resets it to NONE.
        /// </summary>
        public e_MarketItemType MarketItemType;

        //Without label
        public ValueBox(Vector2 in_HostSize, Vector2 in_Position)
        {
            HostSize = in_HostSize;
            Position = in_Position;
            // With no label given, the box shows the placeholder 9999 centered at scale 8, because
            // SecondaryLabel is null and NumericLabel is -99.
            PrimaryLabel = "9999";
            SecondaryLabel = null;
            TextColor = Color.White;
            Color = Color.White;
            ButtonSprite = "ValueButton";
            SubDirectory = null;
            UseValueLabel = false;
            NumericLabel = -99;
            MarketItemType = e_MarketItemType.NONE;
        }

        //Primary label
        public ValueBox(Vector2 in_HostSize, Vector2 in_Position, string in_Label)
        {
            HostSize = in_HostSize;
            Position = in_Position;
            // SecondaryLabel is not assigned here, so it keeps its default null and the box uses
            // the single centered layout.
            PrimaryLabel = in_Label;
            TextColor = Color.White;
            Color = Color.White;
            ButtonSprite = "ValueButton";
            SubDirectory = null;
            UseValueLabel = false;
            NumericLabel = -99;
            MarketItemType = e_MarketItemType.NONE;
        }

        //Primary label and custom sprite
        public ValueBox(Vector2 in_HostSize, Vector2 in_Position, string in_Label, string in_Sprite)
        {
            HostSize = in_HostSize;
            Position = in_Position;
            PrimaryLabel = in_Label;
            TextColor = Color.White;
            Color = Color.White;
            ButtonSprite = in_Sprite;
            SubDirectory = null;
            UseValueLabel = false;
            NumericLabel = -99;
            MarketItemType = e_MarketItemType.NONE;
        }

        //2 labels and custom sprite.
        public ValueBox(Vector2 in_HostSize, Vector2 in_Position, string in_PrimaryLabel, string in_SecondLabel,
                        string in_Sprite)
        {
            HostSize = in_HostSize;
            Position = in_Position;
            PrimaryLabel = in_PrimaryLabel;
            SecondaryLabel = in_SecondLabel;
            TextColor = Color.White;
            Color = Color.White;
            ButtonSprite = in_Sprite;
            SubDirectory = null;
            UseValueLabel = false;
            NumericLabel = -99;
            MarketItemType = e_MarketItemType.NONE;
        }
        //2 labels and custom sprite.
        public ValueBox(Vector2 in_HostSize, Vector2 in_Position, string in_PrimaryLabel, int in_SecondLabel,
                        string in_Sprite)
        {
            HostSize = in_HostSize;
            Position = in_Position;
            PrimaryLabel = in_PrimaryLabel;
            NumericLabel = in_SecondLabel;
            TextColor = Color.White;
            Color = Color.White;
            ButtonSprite = in_Sprite;
            SubDirectory = null;
            // In numeric mode Render replaces SecondaryLabel from NumericLabel, so this ToString
            // only matters until the first render.
            UseValueLabel = true;
            SecondaryLabel = in_SecondLabel.ToString();
            MarketItemType = e_MarketItemType.NONE;
        }

        /// <summary>
        /// Call this before rendering whenever the host moves, since rendering reads HostPosition
        /// and nothing else updates it.
        /// </summary>
        public void Update(Vector2 in_HostPosition)
        {
            HostPosition = in_HostPosition;
        }

        public void Render()
        {
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU,
                                                                                   ButtonSprite,
                                                                                   SubDirectory),
                                               HostPosition, HostSize, Position, Color);

            // The two-label layout applies when there is secondary text or any number other than
            // -99; a negative number such as -5 also qualifies.
            if (SecondaryLabel != null || NumericLabel != -99)
            {
                // The labels sit side by side: the primary starts 80 left of Position and the
                // secondary 20 right, both raised by 12 and drawn at text scale 3.
                Vector2 PrimaryLabelOffset = new Vector2(-80, -12);
                Vector2 SecondaryLabelOffset = new Vector2(20, -12);
                if (UseValueLabel)
                {
                    // Integer division drops the remainder, so 2500 becomes 2K and 1999 becomes
                    // 1K, while exactly 1000 is shown as 1000.
                    if (NumericLabel > 1000)
                        SecondaryLabel = (NumericLabel/1000).ToString() + "K";
                    else
                        SecondaryLabel = NumericLabel.ToString();
                }

                g_Camera.GET.HudRenderWindowText(PrimaryLabel, HostPosition, HostSize, Position + PrimaryLabelOffset,
                                                 TextColor, 3);
                g_Camera.GET.HudRenderWindowText(SecondaryLabel, HostPosition, HostSize,
                                                 Position + SecondaryLabelOffset, TextColor, 3);
            }
            else
            {
                // A single label is centered on the button at the larger text scale 8.
                g_Camera.GET.HudRenderWindowTextCentered(PrimaryLabel, HostPosition, HostSize, Position, TextColor, 8);
            }
        }

        /// <summary>
        /// Same as Render except that in_Color tints the sprite; the labels still use TextColor.
        /// </summary>
        public void Render(Color in_Color)
        {
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU,
                                                                                   ButtonSprite,
                                                                                   SubDirectory),
                                               HostPosition, HostSize, Position, in_Color);

            if (SecondaryLabel != null || NumericLabel != -99)
            {
                Vector2 PrimaryLabelOffset = new Vector2(-80, -12);
                Vector2 SecondaryLabelOffset = new Vector2(20, -12);
                if (UseValueLabel)
                {
                    if (NumericLabel > 1000)
                        SecondaryLabel = (NumericLabel / 1000).ToString() + "K";
                    else
                        SecondaryLabel = NumericLabel.ToString();
                }

                g_Camera.GET.HudRenderWindowText(PrimaryLabel, HostPosition, HostSize, Position + PrimaryLabelOffset,
                                                 TextColor, 3);
                g_Camera.GET.HudRenderWindowText(SecondaryLabel, HostPosition, HostSize,
                                                 Position + SecondaryLabelOffset, TextColor, 3);
            }
            else
            {
                g_Camera.GET.HudRenderWindowTextCentered(PrimaryLabel, HostPosition, HostSize, Position, TextColor, 8);
            }
        }

        //Rendered in value boxes for comparison windows
        public void RenderMergeLabels()
        {
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU,
                                                                                   ButtonSprite,
                                                                                   SubDirectory),
                                               HostPosition, HostSize, Position, Color);
            if (SecondaryLabel != null || NumericLabel != -99)
            {
                if (UseValueLabel)
                {
                    if (NumericLabel > 1000)
                        SecondaryLabel = (NumericLabel / 1000).ToString() + "K";
                    else
                        SecondaryLabel = NumericLabel.ToString();
                }

                // Both labels are joined with two spaces and centered as one string at scale 3, so
                // Fuel and 2500 give Fuel  2K.
                g_Camera.GET.HudRenderWindowTextCentered(PrimaryLabel + "  " + SecondaryLabel, HostPosition, HostSize, Position,
                                                 TextColor, 3);
            }
            else
            {
                g_Camera.GET.HudRenderWindowTextCentered(PrimaryLabel, HostPosition, HostSize, Position, TextColor, 8);
            }
        }

        //In 3D galaxy display
        public void RenderMergeLabelsWithouttext()
        {
            g_Camera.GET.HudRenderWindowSprite(g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU,
                                                                                   ButtonSprite,
                                                                                   SubDirectory),
                                               HostPosition, HostSize, Position, Color);
        }

        ///<summary>changes the primary label to the name of the market item</summary>
        public void ChangeSecondaryLabeHACKTASTIC(e_MarketItemType in_MarketItemType)
        {
            // Looks up the display name through g_EnumTranslator and keeps the item type so
            // callers can read it back from MarketItemType.
            PrimaryLabel = g_EnumTranslator.GetMarketItemName(in_MarketItemType);
            MarketItemType = in_MarketItemType;
        }

        ///<summary>changes the whole label</summary>
        public void ChangeLabel(string in_NewLabel)
        {
            PrimaryLabel = in_NewLabel;
            MarketItemType = e_MarketItemType.NONE;
        }

        ///<summary>changes the label at the end of string</summary>
        public void ChangeSecondaryLabel(string in_NewSecondaryLabel)
        {
            // Leaving numeric mode stops render from overwriting the new text. NumericLabel keeps
            // its old value, so a box whose number is not -99 still takes the two-label layout
            // even when this text is null.
            UseValueLabel = false;
            SecondaryLabel = in_NewSecondaryLabel;
            MarketItemType = e_MarketItemType.NONE;
        }

        ///<summary>changes the label at the end of string</summary>
        public void ChangeSecondaryLabel(int in_NewSecondaryLabel)
        {
            UseValueLabel = true;
            SecondaryLabel = in_NewSecondaryLabel.ToString();
            NumericLabel = in_NewSecondaryLabel;
            MarketItemType = e_MarketItemType.NONE;
        }

        ///<summary>changes both the labels</summary>
        public void ChangeBothLabels(string in_NewPrimaryLabel, string in_NewSecondaryLabel)
        {
            // UseValueLabel is left as it was, so on a box in numeric mode the next render
            // replaces this secondary text with NumericLabel.
            PrimaryLabel = in_NewPrimaryLabel;
            SecondaryLabel = in_NewSecondaryLabel;
            MarketItemType = e_MarketItemType.NONE;
        }

        ///<summary>changes both the labels</summary>
        public void ChangeBothLabels(string in_NewPrimaryLabel, int in_NewSecondaryLabel)
        {
            // Entering numeric mode makes render abbreviate values above 1000 with K.
            UseValueLabel = true;
            PrimaryLabel = in_NewPrimaryLabel;
            SecondaryLabel = in_NewSecondaryLabel.ToString();
            NumericLabel = in_NewSecondaryLabel;
            MarketItemType = e_MarketItemType.NONE;
        }
    }
}
