/*
 * Two HUD panes slide in and out horizontally from the left or right screen edge, driven by a
 * four-state machine: MOVINGOUT and WITHDRAWING move the pane a fixed step on each Update call,
 * and EXPOSED and HIDDEN hold it still. ToggleState only starts a move from a resting state, while
 * other code may also write m_PaneState directly. Every edge position is worked out from the
 * camera's half screen size and the sprite's half size. Draw renders the sprite at the current
 * position, mirrored for right-hand panes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.ContentLoader;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Cameras;
namespace Project_Universe_XNA.Interface
{
    public class InterfacePane
    {
        /// <summary>
        /// Pixels moved per Update call, not scaled by elapsed time. A pane can overshoot its end
        /// point by up to this amount for one frame, and the next Update snaps it back.
        /// </summary>
        const float m_MoveSpeed = 20.0f;
        const float m_ExposeDistance = 400.0f;
        Texture2D m_PaneSprite;
        public e_PaneState m_PaneState;
        /// <summary>
        /// Only X is changed in this class. It is the pane's left edge, so X + 2 * m_Offset.X is
        /// its right edge.
        /// </summary>
        public Vector2 m_Position;
        public Vector2 m_Offset;
        bool m_IsLeftSide = true;
        public InterfacePane(bool in_IsLeftPane)
        {
            m_PaneSprite = g_ContentLoader.GetInstance.m_SpriteContentManager.Load<Texture2D>("Menu\\HUD\\BluePane");
            // Half the sprite size. m_Offset.X * 2 is the full sprite width, which is used for
            // every exposed and hidden position below.
            m_Offset = new Vector2(m_PaneSprite.Width, m_PaneSprite.Height) / 2.0f;            

            // A left pane keeps the default X of 0, which is already its exposed spot, so its
            // first Update switches it straight to EXPOSED.
            m_PaneState = e_PaneState.MOVINGOUT;
            m_IsLeftSide = in_IsLeftPane;
            if (!m_IsLeftSide)
            {
                // A right pane starts past the right screen edge by half a sprite, so it visibly
                // slides in.
                m_Position.X = g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f + m_Offset.X;
            }
        }
        /// <summary>
        /// Calls made while the pane is moving do nothing, so a move is never reversed halfway.
        /// </summary>
        public void ToggleState()
        {
            if (m_PaneState == e_PaneState.EXPOSED)
            {
                m_PaneState = e_PaneState.WITHDRAWING;
            }
            else if (m_PaneState == e_PaneState.HIDDEN)
            {
                m_PaneState = e_PaneState.MOVINGOUT;
            }
        }

        public void Update(GameTime in_GameTime)
        {
            switch (m_PaneState)
            {
                case e_PaneState.MOVINGOUT:

                    if (m_IsLeftSide)
                    {
                        if (m_Position.X < 0)
                        {
                            m_Position.X += m_MoveSpeed;
                        }
                        else if (m_Position.X >= 0)
                        {
                            m_PaneState = e_PaneState.EXPOSED;
                            m_Position.X = 0;
                        }
                    }
                    else
                    {
                        // Right pane exposed edge = screen width - sprite width. With
                        // ScreenSizeDiv2.X 640 and sprite width 300, the pane starts at 1430 and
                        // steps by 20 down to 990 and then 970. The next call sees 970 <= 980,
                        // sets EXPOSED and snaps X to 980.
                        if (m_Position.X > g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f - m_Offset.X * 2.0f)
                        {
                            m_Position.X -= m_MoveSpeed;
                        }
                        else if (m_Position.X <= g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f - m_Offset.X * 2.0f)
                        {
                            m_PaneState = e_PaneState.EXPOSED;
                            m_Position.X = g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f - m_Offset.X * 2.0f;
                        }
                    }
                    break;

                case e_PaneState.WITHDRAWING:
                    if (m_IsLeftSide)
                    {
                        // Hidden on the left means a full sprite width off-screen, at X = -width.
                        if (m_Position.X > -m_Offset.X * 2)
                        {
                            m_Position.X -= m_MoveSpeed;
                        }
                        else if (m_Position.X <= -m_Offset.X * 2)
                        {
                            m_PaneState = e_PaneState.HIDDEN;
                            m_Position.X = -m_Offset.X * 2;
                        }
                    }
                    else
                    {
                        // Hidden on the right means the left edge sits exactly on the screen's
                        // right edge.
                        if (m_Position.X < g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f)
                        {
                            m_Position.X += m_MoveSpeed;
                        }
                        else if (m_Position.X >= g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f)
                        {
                            m_PaneState = e_PaneState.HIDDEN;
                            m_Position.X = g_Camera.GetInstance.ScreenSizeDiv2.X * 2.0f;
                        }
                    }
                    break;
            }
        }

        public void Draw()
        {
            if (m_IsLeftSide)
            {
                // Position plus half size is the pane's center point. The right pane is mirrored
                // so the same art faces the other way.
                g_Camera.GetInstance.HudRenderSprite(m_PaneSprite, m_Position + m_Offset, SpriteEffects.None);
            }
            else
            {
                g_Camera.GetInstance.HudRenderSprite(m_PaneSprite, m_Position + m_Offset, SpriteEffects.FlipHorizontally);
            }
        }
    }
}
