/*
 * Defines one radial menu slot, or the selection arrow, as a value type holding its sprites,
 * placement angles, state and the mount slot it stands for. Render draws a tinted backing sprite
 * and a smaller overlay at the tile's position, with colors chosen from its selection and
 * activation state. The ResetTile overloads and SetAsArrow change what a tile shows, and Kill
 * returns it to a blank neutral tile.
 */
using Project_Universe_XNA;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
namespace Project_Universe_XNA.Source.RadialMenu
{
    /// <summary>
    /// Each base state has a SELECTED twin; g_RadialMenu moves the lit tile into the twin and back
    /// on every frame.
    /// </summary>
    enum e_TileState
    {
        NUETRAL,
        SELECTEDNUETRAL,
        ACTIVATED,
        SELECTEDACTIVATED,
        DEACTIVATED,
        SELECTEDDEACTIVATED
    }
    /// <summary>
    /// As a struct, changes only stick when made through the array element or field itself, as
    /// g_RadialMenu does with m_Tiles[i]; a copy in a local would lose them.
    /// </summary>
    struct str_RadialTile
    {
        #region VARIABLES


        public string m_TileSprite;
        public string m_OverlaySprite;
        /// <summary>
        /// Recomputed from m_State on every Render; only its alpha comes from the caller.
        /// </summary>
        Color m_TileColor;
        public e_TileState m_State;

        //This is used to reference the Primary Radial Menu's indexes in the players ship.
        public int m_HostIndex;

        /// <summary>
        /// Placement angle set by ResizeRadial; the overlay angle is separate, so the arrow can
        /// turn its overlay alone.
        /// </summary>
        public float m_AngleBackingSprite;
        public float m_AngleOverlaySprite;
        
        public Vector2 m_Position;

        public bool m_IsActive;
        public bool m_WeaponActive;
        #endregion
        /// <summary>
        /// Backing is drawn at full scale and the overlay at a quarter scale, with "Radial"
        /// prefixed to the overlay sprite name. Deactivated states also gray out the overlay.
        /// </summary>
        public void Render(int in_Alpha)
        {
            Color l_Col = Color.White;

            if (m_IsActive)
            {

                switch (m_State)
                {
                        
                    case e_TileState.ACTIVATED:
                        m_TileColor = Color.DarkGreen;
                        break;
                    case e_TileState.DEACTIVATED:
                        m_TileColor = Color.Maroon;
                        l_Col = Color.Gray;
                        break;
                    case e_TileState.NUETRAL:
                        m_TileColor = Color.Gray;
                        break;
                    case e_TileState.SELECTEDACTIVATED:
                        m_TileColor = Color.LimeGreen;
                        break;
                    case e_TileState.SELECTEDDEACTIVATED:
                        m_TileColor = Color.Red;
                        l_Col = Color.Gray;
                        break;
                    case e_TileState.SELECTEDNUETRAL:
                        m_TileColor = Color.White;
                        break;
                }
                
                // Callers pass alpha in the 0 to 255 range, which fits a byte.
                m_TileColor.A = (byte)in_Alpha;
                l_Col.A = (byte)in_Alpha;

                g_Camera.GetInstance.HudRenderSpriteScaledRotatedColored(
                    g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, m_TileSprite, "RadialWeapon"), m_Position, m_TileColor, m_AngleBackingSprite, 1f);

                g_Camera.GetInstance.HudRenderSpriteScaledRotatedColored(
                    g_ContentLoader.GetInstance.GetASprite(e_SpriteTypes.MENU, "Radial" + m_OverlaySprite, "RadialWeapon"), m_Position, l_Col, m_AngleOverlaySprite, 0.25f);
            }
        }

        /// <summary>
        /// Chosen for two string arguments, as in ResetTile("ALL", "QuickModTile"); the backing
        /// sprite changes along with the overlay.
        /// </summary>
        public void ResetTile(string in_WeaponTile, string in_NewBackingTile)
        {
            m_TileSprite = in_NewBackingTile;
            m_OverlaySprite = in_WeaponTile;
        }

        public void ResetTile(string in_WeaponTile)
        {
            // Both spellings of UNSET show the EMPTYSLOT overlay, which Render draws as
            // "RadialEMPTYSLOT".
            if (in_WeaponTile == "UNSET" || in_WeaponTile == "Unset")
            {
                m_OverlaySprite = "EMPTYSLOT";
                return;
            }
            m_OverlaySprite = in_WeaponTile;
        }

        public void ResetTile(string in_WeaponTile, int in_HostIndex)
        {
            // Stored before the UNSET check, so empty slots still point at their mount slot.
            m_HostIndex = in_HostIndex;
            if (in_WeaponTile == "UNSET" || in_WeaponTile == "Unset")
            {
                m_OverlaySprite = "EMPTYSLOT";
                return;
            }
            m_OverlaySprite = in_WeaponTile;
        }

        public void SetAsArrow()
        {
            m_WeaponActive = false;
            m_TileSprite = "SelectionArrowTile"; 
            m_OverlaySprite = "SelectionArrow";
        }

        /// <summary>
        /// Leaves m_IsActive, position and angles alone; ResizeRadial sets those after calling
        /// this.
        /// </summary>
        public void Kill()
        {
            m_WeaponActive = false;
            m_TileSprite = "RadialTileWeapon";
            m_OverlaySprite = "UNSETTILE"; 
            m_State = e_TileState.NUETRAL;
        }



    }
}
