/*
 * Base type for game props, carrying a texture, its origin, a Farseer physics body and geometry,
 * and an alive flag. Update and Render are empty virtual methods that subclasses can override.
 */
namespace Library.Props
{
    using FarseerGames.FarseerPhysics.Collisions;
    using FarseerGames.FarseerPhysics.Dynamics;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class BaseProp
    {
        /// <summary>
        /// ContentSerializerIgnore keeps these runtime fields out of XNA content serialization.
        /// </summary>
        [ContentSerializerIgnore]
        public bool IsAlive;
        [ContentSerializerIgnore]
        public Texture2D m_Texture;
        [ContentSerializerIgnore]
        public Vector2 m_Origin;
        [ContentSerializerIgnore]
        public Body Body;
        [ContentSerializerIgnore]
        public Geom Geom;

        /// <summary>
        /// Defaults to white for derived types to use.
        /// </summary>
        protected Color m_Color = Color.White;
        
        public BaseProp()
        {
        }

        /// <summary>
        ///   Update
        /// </summary>
        public virtual void Update(GameTime in_GameTime)
        {
        }

        /// <summary>
        ///   Render
        /// </summary>
        public virtual void Render()
        {
           
        }

        /// <summary>
        ///   Marks the object as no longer alive.
        /// </summary>
        public virtual void Kill() 
        {
            IsAlive = false;
        }
    }
}
