// The base prop factory: makes and keeps one prop (a body and geom) for each kind of prop by name, sized from its sprite; bullets copy their physics shape from it.
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using Library.Props;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;

namespace Project_Universe_XNA.BasePropFactory
{
    class g_BasePropFactory
    {
        private static readonly g_BasePropFactory Instance = new g_BasePropFactory();

        public static g_BasePropFactory GET
        {
            get
            {
                return Instance;
            }
        }

        private Dictionary<string, BaseProp> Props;

        private g_BasePropFactory()
        {
        }

        public void Startup()
        {
            Props = new Dictionary<string, BaseProp>();
        }

        /// <summary>
        /// Get the prop of this type and name: a circle as wide as its bullet sprite, times the scale.
        /// </summary>
        public BaseProp GetAProp(PUGameTypes in_Type, string in_Name, object in_Data, float in_Scale)
        {
            string Key = in_Type + in_Name + in_Scale;
            if (!Props.ContainsKey(Key))
            {
                Texture2D Sprite = g_ContentLoader.GET.GetASprite(e_SpriteTypes.BULLET, in_Name, null);
                BaseProp Prop = new BaseProp();
                Prop.Body = BodyFactory.Instance.CreateCircleBody(Sprite.Width / 2f * in_Scale, 1f);
                Prop.Geom = GeomFactory.Instance.CreateCircleGeom(Prop.Body, Sprite.Width / 2f * in_Scale, 8, in_Type);
                Props.Add(Key, Prop);
            }
            return Props[Key];
        }
    }
}
