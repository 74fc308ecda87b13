/*
 * Gives props a minimal shared state of position, angle, scale, an active flag and a host offset,
 * with virtual Update, Render and Kill for derived types to fill in. A new prop starts inactive
 * because the constructor calls Kill.
 */
using Microsoft.Xna.Framework;

namespace Library.Props
{
    public class LeanBaseProp
    {       
        #region Vars.

        public float AngleRadians;
        public Vector2 Position;
        public bool m_IsActive;
        public float Scale;

        /// <summary>
        /// Has no public setter, so only this class or derived ones can change it.
        /// </summary>
        protected Vector2 HostOffset;

        #endregion //Vars.

        #region Methods.
        #region Getters&Setters.

        public Vector2 GetPosition
        {
            get { return this.Position; }
        }

        public float GetAngleRadians
        {
            get { return this.AngleRadians; }
        }

        public bool GetActive
        {
            get { return this.m_IsActive; }
            set { this.m_IsActive = value; }
        }

        public float GetScale
        {
            get { return this.Scale; }
        }

        public Vector2 GetHostOffset
        {
            get { return HostOffset; }
        }

        #endregion //Getters&Setter.

        public LeanBaseProp()
        {
            // Virtual call: a derived Kill runs here before the derived constructor's body, so it
            // must not rely on fields that body sets.
            this.Kill();
        }

        public virtual void Update(GameTime in_GameTime)
        {//--------------Update.

        }//--------------Update.

        public virtual void Render()
        {
        }

        public virtual void Kill()
        {
            this.m_IsActive = false;
        }
        #endregion //Methods.
    }
}
