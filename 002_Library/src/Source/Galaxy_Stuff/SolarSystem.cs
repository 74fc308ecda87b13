/*
 * Holds one solar system, loaded from content: its name, planet names, linked systems, map
 * position and asteroid field settings. It also holds runtime-only planets, a colour and
 * per-faction influence, none of which the content serializer reads. Update runs two passes over
 * the planets. The first gives each planet the current position of the planet whose name equals
 * its parent name. The second lets every planet advance its orbit. Positions are copied before any
 * planet moves, so a moon circles where its parent stood at the end of the previous frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Library.Galaxy_Stuff;
using Library.Ships;
using Library.Constants;
using Library.Source.Galaxy_Stuff;

namespace Library.Source.Galaxy_Stuff
{
    public class SolarSystem
    {
        /// <summary>
        /// Planets are not read from content; slots stay null until filled at runtime, and every
        /// loop below skips null entries.
        /// </summary>
        [ContentSerializerIgnore]
        public Planet[] MyPlanets;
        public string SolarSystemName;        
        public string[] PlanetNames;
        public string[] LinkingSystems;
        //  Is the condition that we can see the content of the system and interact.
        [ContentSerializerIgnore]
        public bool StartedUpSystem;
        //  How the system is represented in game coords.
        public int SystemPositionX;                                  
        public int SystemPositionY;
        public string IsAsteroidField;
        public int AsteroidSpeed;
        public int AsteroidDistance;
        public int AsteroidScale;
        public int AsteroidBandWidth;
        public int AsteroidCrystal;
        public int AsteroidOre;
        public int AsteroidAraldyteOre;
        public int AsteroidUranium;
        public int AsteroidTrinium;
        public int AsteroidAdamantum;
        public int AsteroidRawFuel;
        public int AsteroidLarge;
        public int AsteroidMedium;
        public int AsteroidSmall;

        [ContentSerializerIgnore]
        public Color myColor;
        [ContentSerializerIgnore]
        private e_ShipFaction m_Alliance;
        [ContentSerializerIgnore]
        private float m_InfluencePirate;
        [ContentSerializerIgnore]
        private float m_InfluenceFederation;
        [ContentSerializerIgnore]
        private float m_InfluenceEmpire;
        [ContentSerializerIgnore]
        private float m_InfluenceGEA;
        [ContentSerializerIgnore]
        private float m_InfluenceMachines;
        [ContentSerializerIgnore]
        private float m_InfluencePlayer;
        [ContentSerializerIgnore]
        private float m_InfluenceTrader;

        public SolarSystem()
        {
            // Seventeen slots for planets and their names, five for linked system names; all start
            // null.
            MyPlanets = new Planet[17];
            SolarSystemName = "UnsetSystem";
            PlanetNames = new string[17];
            SystemPositionX = 0;
            SystemPositionY = 0;
            LinkingSystems = new string[GameConstants.c_MaxConnectingSystems];
            m_Alliance = e_ShipFaction.UNSET;
            m_InfluencePirate = 0;
            m_InfluenceFederation = 0;
            m_InfluenceEmpire = 0;
            m_InfluenceGEA = 0;
            m_InfluenceMachines = 0;
            m_InfluencePlayer = 0;
            m_InfluenceTrader = 0;
            SystemPositionX = 0;
            SystemPositionY = 0;
            StartedUpSystem = false;
            myColor = Color.Black;
        }

        public void Update(GameTime in_GameTime)
        {
            // Matching is by name string. If several planets share the parent's name, the last
            // match in index order supplies the host position. A planet whose parent name matches
            // nothing keeps its previous host position.
            for (int i = 0; i < 17; i++)
            {
                for (int j = 0; j < 17; j++)
                {
                    if (null != MyPlanets[i] && null != MyPlanets[j] && MyPlanets[i].GetParentName == MyPlanets[j].GetMyName)
                    {
                        MyPlanets[i].GetSetHostPosition = MyPlanets[j].GetPosition;
                    }
                }
            }

            // Runs after the host pass, so each planet adds the host position copied above to its
            // own new orbit offset.
            for (int i = 0; i < 17; i++)
            {
                if (null != MyPlanets[i])
                {
                    MyPlanets[i].Update(in_GameTime);
                }
            }
        }
    }
}
