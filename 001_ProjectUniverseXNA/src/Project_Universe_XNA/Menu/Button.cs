/*
 * Holds one menu button: its sprite, an optional label, its position inside a host window, and a
 * selection state that decides its tint. Callers move the state with Select, Activate, Deselect
 * and SetUsable. Update then records the host window's position and maps the state to a colour.
 * Render draws at the host position stored by Update, so Update has to run first. The label-only
 * constructor uses the "Button" sprite with white text, the texture-only constructors leave the
 * label null and use black text, and the remaining constructors take the text colour from the
 * caller.
 */
using FarseerGames.FarseerPhysics.Factories;
using Library.Constants;
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.UI;

namespace Project_Universe_XNA.Menu
{
    class Button
    {
        /// <summary>
        /// A null label makes every Render overload draw only the sprite and skip all text,
        /// including the count in Render(int).
        /// </summary>
        public string Label;
        Vector2 Position;
        /// <summary>
        /// Passed unchanged as the size argument of HudRenderWindowSpriteSized.
        /// </summary>
        float Size;
        /// <summary>
        /// Only Update sets this; until Update runs, Render draws relative to Vector2.Zero.
        /// </summary>
        Vector2 HostPosition;
        readonly Vector2 HostSize;
        string ButtonSprite;
        readonly string SubDirectory;
        /// <summary>
        /// Public, so callers can set any state directly and bypass the transitions in Select,
        /// Activate and Deselect.
        /// </summary>
        public e_ButtonState State;
        /// <summary>
        /// Color tints the sprite and is recomputed from State on every Update; TextColor tints the
        /// label and is changed only by the constructors and EditButtonAppearance.
        /// </summary>
        Color Color, TextColor;
        /// <summary>
        /// The upgrade type this button stands for; UpgradeShopSales passes it to the player's
        /// quantity lookup when drawing the count.
        /// </summary>
        public e_UpgradeType UpgradeHACK;
        public e_ButtonState Get_ButtonState { get { return State; } }
        public string Get_Sprite()
        {
            return ButtonSprite;
        }
        public string Get_SubDirectory()
        {
            return SubDirectory;
        }
        public string Get_Label()
        {
            return Label;
        }
        public Button(Vector2 in_Position, Vector2 in_WindowSize, string in_Label )
        {
            HostSize = in_WindowSize;
            Position = in_Position;
            Label = in_Label;
            TextColor = Color.White ;ButtonSprite = "Button"; SubDirectory = null;
            Color = Color.White;    State = e_ButtonState.USABLE;   Size = 1f;
        }
        public Button(Vector2 in_Position, Vector2 in_WindowSize,string in_ButtonTexture, string in_SubDirectory)
        {
            HostSize = in_WindowSize; Position = in_Position; Label = null;
            ButtonSprite = in_ButtonTexture; SubDirectory = in_SubDirectory;
            Color = Color.White; TextColor = Color.Black;  State = e_ButtonState.USABLE;
             Size = 1f;
        }
        public Button(Vector2 in_Position, Vector2 in_WindowSize, string in_ButtonTexture, string in_SubDirectory,
            float in_Scale)
        {
            HostSize = in_WindowSize; Position = in_Position; Label = null;
            ButtonSprite = in_ButtonTexture; SubDirectory = in_SubDirectory;
            Color = Color.White; TextColor = Color.Black; State = e_ButtonState.USABLE;
            Size = in_Scale;
        }
        public Button(Vector2 in_Position, Vector2 in_WindowSize, string in_Label, string in_in_ButtonTexture,
            string in_SubDirectory, Color in_ButtonTextColor)
        {
            HostSize = in_WindowSize;
            Position = in_Position; Label = in_Label;
            ButtonSprite = in_in_ButtonTexture; SubDirectory = in_SubDirectory;
            Color = in_ButtonTextColor;
            TextColor = in_ButtonTextColor;
            // Color first receives in_ButtonTextColor and is then set to White, so the given
            // colour ends up only in TextColor.
            State = e_ButtonState.USABLE; Color = Color.White;
            Size = 1;
        }
        public Button(Vector2 in_Position, Vector2 in_WindowSize, string in_Label, string in_in_ButtonTexture,
                    string in_SubDirectory, Color in_ButtonTextColor, float in_Size)
        {
            HostSize = in_WindowSize;
            Position = in_Position; Label = in_Label;
            ButtonSprite = in_in_ButtonTexture; SubDirectory = in_SubDirectory;
            Color = in_ButtonTextColor;TextColor = in_ButtonTextColor;
            State = e_ButtonState.USABLE; Color = Color.White;
            Size = in_Size;
        }
        #region functions
        public void Update(Vector2 in_HostPosition)
        {
            HostPosition = in_HostPosition;
            // USABLE gives white, GREYEDOUT near-black grey, SELECTEDGREYEDOUT dark green,
            // SELECTED green and ACTIVATED red; any other state keeps the previous tint.
            switch (State)
            {
                case e_ButtonState.USABLE:
                    Color = Color.White;
                    break;
                case e_ButtonState.GREYEDOUT:
                    Color = new Color(30, 30, 30 );
                    break;
                case e_ButtonState.SELECTEDGREYEDOUT:
                    Color = new Color(40, 90, 40);
                    break;
                case e_ButtonState.SELECTED:
                    Color = Color.Green;
                    break;
                case e_ButtonState.ACTIVATED:
                    Color = Color.Red;
                    break;
                default:
                    break;
            } 
        }
        /// <summary>
        /// Tints the sprite with the caller's colour instead of the state colour, but the label
        /// still uses TextColor.
        /// </summary>
        public void Render(Color in_Color )
        {
            g_Camera.GET.HudRenderWindowSpriteSized(
                g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, ButtonSprite, SubDirectory),
                HostPosition, HostSize, Position, in_Color, Size);
            if (Label != null)
            {
                g_Camera.GET.HudRenderWindowTextCentered(Label, HostPosition, HostSize, Position, TextColor,10);
            }
        }
        public void Render()
        {
            g_Camera.GET.HudRenderWindowSpriteSized(
               g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, ButtonSprite, SubDirectory),
               HostPosition, HostSize, Position, Color, Size);
            if (Label != null)
            {
                g_Camera.GET.HudRenderWindowTextCentered(Label, HostPosition, HostSize, Position, TextColor,10);
            }
        }
        /// <summary>
        /// Draws the count in white at an offset of (40, 38) from the button, only when the label
        /// is not null; UpgradeShopSales sets a one-space label for exactly this reason.
        /// </summary>
        public void Render(int Count)
        {
            g_Camera.GET.HudRenderWindowSpriteSized(
               g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, ButtonSprite, SubDirectory),
               HostPosition, HostSize, Position, Color, Size);
            if (Label != null)
            {
                g_Camera.GET.HudRenderWindowTextCentered(Label, HostPosition, HostSize, Position, TextColor,10);
                g_Camera.GET.HudRenderWindowTextCentered(Count.ToString(), HostPosition, HostSize, 
                    Position + new Vector2(40, 38), Color.White, 10);
            }
        }
        /// <summary>
        /// A greyed button becomes SELECTEDGREYEDOUT so it keeps a disabled look while highlighted;
        /// every other state, including ACTIVATED, becomes SELECTED.
        /// </summary>
        public void Select()
        {
            if (State != e_ButtonState.GREYEDOUT)
                State = e_ButtonState.SELECTED;
            else
                State = e_ButtonState.SELECTEDGREYEDOUT;
        }
        /// <summary>
        /// Only a SELECTED button can activate; the result tells the caller whether the state
        /// changed.
        /// </summary>
        public bool Activate()
        {
            if (State == e_ButtonState.SELECTED)
            {
                State = e_ButtonState.ACTIVATED;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Steps down one level per call: ACTIVATED goes to SELECTED, SELECTED goes to USABLE, and
        /// SELECTEDGREYEDOUT goes to GREYEDOUT. Because of the else-if, an activated button needs
        /// two calls to become USABLE.
        /// </summary>
        public void Deselect()
        {
            if (State == e_ButtonState.ACTIVATED)
                State = e_ButtonState.SELECTED;
            else if (State == e_ButtonState.SELECTED)
                State = e_ButtonState.USABLE;
            if (State == e_ButtonState.SELECTEDGREYEDOUT)
                State = e_ButtonState.GREYEDOUT;
        }
        /// <summary>
        /// Replaces any selection state outright, so a selected button given true loses its
        /// highlight.
        /// </summary>
        public void SetUsable(bool in_Usable)
        {
            if (in_Usable)
                State = e_ButtonState.USABLE;
            else
                State = e_ButtonState.GREYEDOUT;
        }
        public void EditButtonText(string in_Label)
        {
            Label = in_Label;
        }
        public void EditButtonAppearance(string in_Label, Color in_ButtonTextColor, string in_ButtonTexture)
        {
            // With UpgradeHACK cleared, a button reused for plain content no longer points
            // quantity lookups at the upgrade type it held before.
            UpgradeHACK = e_UpgradeType.UNSET; //IF THIS LINE IS EVER DELETED THEN BAD THINGS HAPPEN
            Label = in_Label; TextColor = in_ButtonTextColor; ButtonSprite = in_ButtonTexture;
        }

        public void EditButtonAppearance(string in_ButtonTexture, e_UpgradeType in_upgradeType)
        {
            UpgradeHACK = in_upgradeType;  ButtonSprite = in_ButtonTexture;
        }
        public void EditButtonAppearance(string in_ButtonTexture)
        {
            UpgradeHACK = e_UpgradeType.UNSET; //IF THIS LINE IS EVER DELETED THEN BAD THINGS HAPPEN
            ButtonSprite = in_ButtonTexture;
        }
        /// <summary>
        /// Render reads Position and Size directly, so the change shows on the next draw.
        /// </summary>
        public void EditButtonPosition(Vector2 in_Postion, float in_Scale)
        {
            Position = in_Postion; Size = in_Scale;
        }
        #endregion
    }
}
