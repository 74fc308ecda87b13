/*
 * Turns a menu sprite into a physics object shaped like its pixels and adds it to the shared
 * Farseer simulator. The letter can then fall and collide with other category-31 menu objects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.Physicss;
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Collisions;

namespace Project_Universe_XNA.Source.Main
{
    public class PhysicsLetter
    {
        public Texture2D MyTexture;
        public FarseerGames.FarseerPhysics.Dynamics.Body MyBody;
        public Geom MyGeom;
        public string Letter;
        public Vector2 Centroid;

        public PhysicsLetter(string MyLetter, Vector2 pos)
        {
            Letter = MyLetter;
            MyTexture = g_ContentLoader.GET.GetASprite(e_SpriteTypes.MENU, MyLetter, "splash");

            // The pixel data is traced into a polygon. That outline sets both the collision shape
            // and the mass distribution, and its centroid is kept in Centroid.
            uint[] data = new uint[MyTexture.Width * MyTexture.Height];
            MyTexture.GetData<uint>(data);

            Vertices shape = Vertices.CreatePolygon(data, MyTexture.Width, MyTexture.Height);
            Centroid = shape.GetCentroid();

            float mass = 200f;

            // The "line" piece is far heavier and ignores gravity, so letters that land on it
            // barely move it.
            if(Letter == "line")
                mass = 500000f;

            FarseerGames.FarseerPhysics.Dynamics.Body body = BodyFactory.Instance.CreatePolygonBody(shape, mass);
            Geom geom = GeomFactory.Instance.CreatePolygonGeom(body, shape, 3, g_Physics.BulletFriendly | g_Physics.MenuObject);
            body.ClearForce();
            body.ClearImpulse();

            // MyBody and MyGeom are built from the factory objects, and these two are what get
            // added to the simulator. Tag lets collision code reach this letter.
            MyBody = new FarseerGames.FarseerPhysics.Dynamics.Body(body);
            MyBody.ResetDynamics();
            MyBody.Position = pos;
            MyBody.Tag = this;
            MyBody.IgnoreGravity = false;

            MyGeom = new Geom(MyBody, geom, g_Physics.MenuObject | g_Physics.BulletFriendly);
            MyGeom.CollisionEnabled = true;
            MyGeom.Body.Enabled = true;
            // Category 31 collides only with category 31, so letters interact only with objects in
            // that category.
            MyGeom.CollisionCategories = CollisionCategory.Cat31;
            MyGeom.CollidesWith = CollisionCategory.Cat31;
            MyGeom.FrictionCoefficient = 0.5f;
            MyGeom.RestitutionCoefficient = 0.8f;

            if (Letter == "line")
                MyBody.IgnoreGravity = true;

            g_Physics.GET.PhysicsSimulator.Add(MyBody);
            g_Physics.GET.PhysicsSimulator.Add(MyGeom);
        }
    }
}
