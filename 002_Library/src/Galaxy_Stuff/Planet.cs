/*
 * Moves a planet or moon on a circular orbit around a host position that its solar system supplies
 * each frame. Suns never move. Each update advances the orbit angle from the elapsed game time and
 * wraps it. The new position is the orbit offset plus the host position, and it is copied to the
 * inherited physics body so collisions match the orbit.
 */
using System;
using System.Linq;
using Library.Base;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using FarseerPhysics.Collision.Shapes;
using FarseerPhysics.Dynamics;
using Library.Helper;
using Library.Constants;

namespace Library.Galaxy_Stuff
{
    public class Planet : Props.BaseProp
    {
        //  Floats.
        [ContentSerializerIgnore]
        public float m_AngleRadians;
        //  Angle of the current orbit.

        //  Structs.
        public PlanetInfo m_PlanetInfo;
        //  Position and orbit that we can read from the content files.

        //  Vector2's.
        [ContentSerializerIgnore]
        public Vector2 m_Position;
        [ContentSerializerIgnore]
        public Vector2 m_HostPosition;
        //  Position that we wish to orbit around.


        [ContentSerializerIgnore]
        private e_ShipFaction m_Alliance;

        [ContentSerializerIgnore]
        public Vector2 GetHostPosition { get { return m_HostPosition; } }
        [ContentSerializerIgnore]
        public Vector2 GetSetHostPosition { set { m_HostPosition = value; } }
        [ContentSerializerIgnore]
        public float GetOrbitSpeed { get { return m_PlanetInfo.m_OrbitSpeed * 0.01f; } }
        /// <summary>
        /// Update uses m_OrbitDistance directly, not this scaled value.
        /// </summary>
        [ContentSerializerIgnore]
        public float GetOrbitDistance { get { return m_PlanetInfo.m_OrbitDistance * 0.7f; } }

        [ContentSerializerIgnore]
        public Vector2 GetPosition { get { return m_Position; } }
        [ContentSerializerIgnore]
        public string GetMyName { get { return m_PlanetInfo.m_PlanetName; } }
        [ContentSerializerIgnore]
        public string GetParentName { get { return m_PlanetInfo.m_ParentName; } }

        [ContentSerializerIgnore]
        public PlanetInfo GetPlanetInfo { get { return m_PlanetInfo; } }

        public Planet()
        {
            m_PlanetInfo = new PlanetInfo();
        }

        /// <summary>
        /// Also forces the type to PLANET, so a moon set up this way orbits at planet rate.
        /// </summary>
        public void SetOrbit( String in_ParentName, float in_OrbitSpeed, float in_OrbitDistance )
        {
            m_PlanetInfo.m_ParentName = in_ParentName;
            m_PlanetInfo.m_OrbitSpeed = in_OrbitSpeed;
            m_PlanetInfo.m_OrbitDistance = in_OrbitDistance;
            m_PlanetInfo.m_MyType = e_PlanetType.PLANET;
        }

        public override void Update( GameTime in_GameTime )
        {
            if( e_PlanetType.SUN != m_PlanetInfo.m_MyType )
            {
                if( e_PlanetType.MOON != m_PlanetInfo.m_MyType )
                {
                    // The orbit rate is m_OrbitSpeed times 0.01 times 25 radians per second, so a
                    // speed of 2 gives 0.5 rad/s, or 0.008 rad in a 16 ms frame. Moons use 75,
                    // making them three times as fast.
                    m_AngleRadians += GetOrbitSpeed * 25 * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
                else
                {
                    m_AngleRadians += GetOrbitSpeed * 75 * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
            
                g_Math.GetInstance.WrapAngleRadians( ref m_AngleRadians );
            
                // The offset from the host has length m_OrbitDistance. Example: distance 100 at
                // angle 0 gives (100, 0).
                m_Position.X = (float)(m_PlanetInfo.m_OrbitDistance * Math.Cos( (double)m_AngleRadians ) );
                m_Position.Y = (float)(m_PlanetInfo.m_OrbitDistance * Math.Sin( (double)m_AngleRadians ));

                m_PlanetInfo.Update();

                m_Position += m_HostPosition;
                // Keeps the Farseer body at the computed spot every frame, so the body is placed
                // directly rather than moved by physics.
                m_Body.Position = m_Position;
            }
        }

        public void Render()
        {
        }
    }
}
