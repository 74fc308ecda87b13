/*
 * Moves a planet or moon on a circular orbit around a host position that its solar system supplies
 * each frame. Suns never move. Each update advances the orbit angle from the elapsed game time and
 * wraps it. The new position is the orbit offset plus the host position, and it is copied to the
 * inherited physics body so collisions match the orbit.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Library.Helper;
using Library.Constants;

namespace Library.Galaxy_Stuff
{
    public class Planet : Props.BaseProp
    {
        //  Floats.
        [ContentSerializerIgnore]
        public float AngleRadians;
        //  Angle of the current orbit.

        //  Structs.
        public PlanetInfo PlanetInfo;
        //  Position and orbit that we can read from the content files.

        //  Vector2's.
        [ContentSerializerIgnore]
        public Vector2 Position;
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
        public float GetOrbitSpeed { get { return PlanetInfo.OrbitSpeed * GameConstants.c_RotationSpeedMod; } }
        /// <summary>
        /// Update uses OrbitDistance directly, not this scaled value.
        /// </summary>
        [ContentSerializerIgnore]
        public float GetOrbitDistance { get { return PlanetInfo.OrbitDistance * GameConstants.c_DistanceMod; } }

        [ContentSerializerIgnore]
        public Vector2 GetPosition { get { return Position; } }
        [ContentSerializerIgnore]
        public string GetMyName { get { return PlanetInfo.PlanetName; } }
        [ContentSerializerIgnore]
        public string GetParentName { get { return PlanetInfo.ParentName; } }

        [ContentSerializerIgnore]
        public PlanetInfo GetPlanetInfo { get { return PlanetInfo; } }

        public Planet()
        {
            PlanetInfo = new PlanetInfo();
        }

        /// <summary>
        /// Also forces the type to PLANET, so a moon set up this way orbits at planet rate.
        /// </summary>
        public void SetOrbit( String in_ParentName, float in_OrbitSpeed, float in_OrbitDistance )
        {
            PlanetInfo.ParentName = in_ParentName;
            PlanetInfo.OrbitSpeed = in_OrbitSpeed;
            PlanetInfo.OrbitDistance = in_OrbitDistance;
            PlanetInfo.MyType = e_PlanetType.PLANET;
        }

        public override void Update( GameTime in_GameTime )
        {
            if( e_PlanetType.SUN != PlanetInfo.MyType )
            {
                if( e_PlanetType.MOON != PlanetInfo.MyType )
                {
                    // The orbit rate is OrbitSpeed times 0.01 times 25 radians per second, so a
                    // speed of 2 gives 0.5 rad/s, or 0.008 rad in a 16 ms frame. Moons use 75,
                    // making them three times as fast.
                    AngleRadians += GetOrbitSpeed * 25 * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
                else
                {
                    AngleRadians += GetOrbitSpeed * 75 * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
                }
            
                g_Math.GET.WrapAngleRadians( ref AngleRadians );
            
                // The offset from the host has length OrbitDistance. Example: distance 100 at
                // angle 0 gives (100, 0).
                Position.X = (float)(PlanetInfo.OrbitDistance * Math.Cos( AngleRadians ) );
                Position.Y = (float)(PlanetInfo.OrbitDistance * Math.Sin( AngleRadians ));

                PlanetInfo.Update();

                Position += m_HostPosition;
                // Keeps the Farseer body at the computed spot every frame, so the body is placed
                // directly rather than moved by physics.
                Body.Position = Position;
            }
        }

        public void Render()
        {
        }
    }
}
