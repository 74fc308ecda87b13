using Microsoft.Xna.Framework;

namespace Library.Props
{
    public class LeanBaseProp
    {       
        #region Vars.

        public float m_AngleRadians;
        public Vector2 m_Position;
        public bool m_IsActive;
        public float m_Scale;

        protected Vector2 m_HostOffset;

        #endregion //Vars.

        #region Methods.
        #region Getters&Setters.

        public Vector2 GetPosition
        {
            get { return this.m_Position; }
        }

        public float GetAngleRadians
        {
            get { return this.m_AngleRadians; }
        }

        public bool GetActive
        {
            get { return this.m_IsActive; }
        }

        public float GetScale
        {
            get { return this.m_Scale; }
        }

        public Vector2 GetHostOffset
        {
            get { return m_HostOffset; }
        }

        #endregion //Getters&Setter.

        public LeanBaseProp()
        {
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
