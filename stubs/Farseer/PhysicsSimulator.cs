// Replacement for Farseer Physics 2.x (FarseerGames.FarseerPhysics) as this project modified it: the simulator.
// Its own small integrator: gravity, force and linear drag move the bodies; geoms collide polygon against polygon,
// OnCollision of both geoms is raised every step they touch, and a false from either handler cancels the response.
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics
{
    /// <summary>
    /// Only Cat30 and Cat31 are defined here, whereas Farseer's CollisionCategory names every bit
    /// from Cat1 to Cat31.
    /// </summary>
    [System.Flags]
    public enum CollisionCategory
    {
        None = 0,
        Cat30 = 1 << 29,
        Cat31 = 1 << 30,
        All = int.MaxValue,
    }

    public class PhysicsSimulator
    {
        public Vector2 Gravity;
        public float BiasFactor = 0.8f;
        public int Iterations = 5;
        public int MaxContactsToDetect = 10;
        public int MaxContactsToResolve = 4;
        public List<Body> BodyList = new List<Body>();
        public List<Geom> GeomList = new List<Geom>();

        readonly List<Body> bodyAddList = new List<Body>();
        readonly List<Body> bodyRemoveList = new List<Body>();
        readonly List<Geom> geomAddList = new List<Geom>();
        readonly List<Geom> geomRemoveList = new List<Geom>();
        readonly List<ContactList> arbiters = new List<ContactList>();

        public PhysicsSimulator(Vector2 gravity)
        {
            Gravity = gravity;
        }

        // Adding and removing take effect at the next Update, so collision handlers and loops over the lists may call them.
        public void Add(Body body)
        {
            if (!bodyAddList.Contains(body))
                bodyAddList.Add(body);
        }

        public void Add(Geom geom)
        {
            if (!geomAddList.Contains(geom))
                geomAddList.Add(geom);
        }

        public void Remove(Body body)
        {
            if (!bodyRemoveList.Contains(body))
                bodyRemoveList.Add(body);
        }

        public void Remove(Geom geom)
        {
            if (!geomRemoveList.Contains(geom))
                geomRemoveList.Add(geom);
        }

        public void Clear()
        {
            BodyList.Clear();
            GeomList.Clear();
            bodyAddList.Clear();
            bodyRemoveList.Clear();
            geomAddList.Clear();
            geomRemoveList.Clear();
        }

        public void Update(float dt)
        {
            foreach (Body body in bodyAddList)
                if (!BodyList.Contains(body))
                    BodyList.Add(body);
            foreach (Geom geom in geomAddList)
                if (!GeomList.Contains(geom))
                    GeomList.Add(geom);
            foreach (Body body in bodyRemoveList)
                BodyList.Remove(body);
            foreach (Geom geom in geomRemoveList)
                GeomList.Remove(geom);
            bodyAddList.Clear();
            geomAddList.Clear();
            bodyRemoveList.Clear();
            geomRemoveList.Clear();

            foreach (Body body in BodyList)
                if (body.Enabled)
                {
                    if (!body.IgnoreGravity)
                        body.ApplyForce(Gravity * body.Mass);
                    body.ApplyForce(body.LinearVelocity * -body.LinearDragCoefficient);
                    body.LinearVelocity += body.force / body.Mass * dt;
                }

            DoCollisions();

            // Only position is integrated in this stub. No torque, angular velocity or rotation is
            // stepped, unlike Farseer's simulator, which turns bodies as well as moving them.
            foreach (Body body in BodyList)
            {
                if (body.Enabled)
                    body.position += body.LinearVelocity * dt;
                body.ClearForce();
            }
        }

        void DoCollisions()
        {
            foreach (Geom geom in GeomList)
                geom.Update();
            GeomList.Sort((a, b) => a.AABB.Min.X.CompareTo(b.AABB.Min.X));

            arbiters.Clear();
            for (int i = 0; i < GeomList.Count; i++)
            {
                Geom geom1 = GeomList[i];
                for (int j = i + 1; j < GeomList.Count && GeomList[j].AABB.Min.X <= geom1.AABB.Max.X; j++)
                {
                    Geom geom2 = GeomList[j];
                    if (!geom1.CollisionEnabled || !geom2.CollisionEnabled || !geom1.Body.Enabled || !geom2.Body.Enabled || geom1.Body == geom2.Body
                        || ((geom1.CollisionCategories & geom2.CollidesWith) == CollisionCategory.None && (geom2.CollisionCategories & geom1.CollidesWith) == CollisionCategory.None)
                        || geom2.AABB.Min.Y > geom1.AABB.Max.Y || geom1.AABB.Min.Y > geom2.AABB.Max.Y)
                        continue;

                    ContactList contacts = new ContactList(geom1, geom2);
                    geom1.Collide(geom2, 1, contacts, MaxContactsToDetect);
                    geom2.Collide(geom1, -1, contacts, MaxContactsToDetect);
                    if (contacts.Count == 0)
                        continue;

                    bool response = true;
                    if (geom1.OnCollision != null)
                        response = geom1.OnCollision(geom1, geom2, contacts);
                    if (geom2.OnCollision != null)
                        response = geom2.OnCollision(geom2, geom1, contacts) && response;
                    if (response)
                        arbiters.Add(contacts);
                }
            }

            for (int iteration = 0; iteration < Iterations; iteration++)
                foreach (ContactList contacts in arbiters)
                    contacts.Resolve(MaxContactsToResolve, BiasFactor / Iterations);
        }
    }
}
