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
        public Planet[] m_MyPlanets;
        public string m_SolarSystemName;        
        public string[] m_PlanetNames;
        public string[] m_LinkingSystems;
        //  Is the condition that we can see the content of the system and interact.
        [ContentSerializerIgnore]
        public bool StartedUpSystem;
        //  How the system is represented in game coords.
        public int m_SystemPositionX;                                  
        public int m_SystemPositionY;
        public string m_IsAsteroidField;
        public int m_AsteroidSpeed;
        public int m_AsteroidDistance;
        public int m_AsteroidScale;
        public int m_AsteroidBandWidth;
        public int m_AsteroidCrystal;
        public int m_AsteroidOre;
        public int m_AsteroidAraldyteOre;
        public int m_AsteroidUranium;
        public int m_AsteroidTrinium;
        public int m_AsteroidAdamantum;
        public int m_AsteroidRawFuel;
        public int m_AsteroidLarge;
        public int m_AsteroidMedium;
        public int m_AsteroidSmall;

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
            m_MyPlanets = new Planet[17];
            m_SolarSystemName = "UnsetSystem";
            m_PlanetNames = new string[17];
            m_SystemPositionX = 0;
            m_SystemPositionY = 0;
            m_LinkingSystems = new string[5];
            m_Alliance = e_ShipFaction.UNSET;
            m_InfluencePirate = 0;
            m_InfluenceFederation = 0;
            m_InfluenceEmpire = 0;
            m_InfluenceGEA = 0;
            m_InfluenceMachines = 0;
            m_InfluencePlayer = 0;
            m_InfluenceTrader = 0;
            m_SystemPositionX = 0;
            m_SystemPositionY = 0;
            StartedUpSystem = false;
            myColor = Color.Black;
        }

        public void Update(GameTime in_GameTime)
        {
            // Matching is by name string. If several planets share the parent's name, the last
            // match in index order supplies the host position. A planet whose parent name matches
            // nothing keeps its previous host position.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (null != m_MyPlanets[i] && null != m_MyPlanets[j] && m_MyPlanets[i].GetParentName == m_MyPlanets[j].GetMyName)
                    {
                        m_MyPlanets[i].GetSetHostPosition = m_MyPlanets[j].GetPosition;
                    }
                }
            }

            // Runs after the host pass, so each planet adds the host position copied above to its
            // own new orbit offset.
            for (int i = 0; i < 16; i++)
            {
                if (null != m_MyPlanets[i])
                {
                    m_MyPlanets[i].Update(in_GameTime);
                }
            }
        }
    }
}
