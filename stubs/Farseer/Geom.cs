// Replacement for Farseer Physics 2.x (FarseerGames.FarseerPhysics.Collisions) as this project modified it
// (PUGameTypes, Geom.MyObjectType, Geom(Body, Geom, PUGameTypes)): geometries, their contacts and vertices.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Collisions
{
    public enum PUGameTypes
    {
        Player, PLAYER, Ship, Base, Planet, PLANET, PLANETARY, Asteroid, Meteor, Bullet, Weapons, ALLY, ENEMY,
        AllyShip_01, AllyShip_02,
        EnemyShip_01, EnemyShip_02, EnemyShip_03, EnemyShip_04, EnemyShip_05, EnemyShip_06, EnemyShip_07,
        EnemyAvenger, EnemyDefender, EnemyFighter, EnemyTransport, BossDestructor, BossMothership, FinalBoss,
    }

    public delegate bool CollisionEventHandler(Geom geometry1, Geom geometry2, ContactList contactList);

    public class Geom
    {
        public CollisionEventHandler OnCollision;
        public Vertices WorldVertices = new Vertices();
        internal AABB AABB;
        Vertices localVertices;

        public Geom(Body body, Vertices vertices, PUGameTypes myObjectType)
        {
            Body = body;
            MyObjectType = myObjectType;
            SetVertices(vertices);
        }

        public Geom(Body body, Geom geometry, PUGameTypes myObjectType) : this(body, geometry.localVertices, myObjectType)
        {
        }

        public Body Body { get; private set; }
        public PUGameTypes MyObjectType { get; set; }
        public object Tag { get; set; }
        public bool CollisionEnabled { get; set; } = true;
        public CollisionCategory CollisionCategories { get; set; } = CollisionCategory.All;
        public CollisionCategory CollidesWith { get; set; } = CollisionCategory.All;
        public float FrictionCoefficient { get; set; }
        public float RestitutionCoefficient { get; set; }
        public Vector2 Position { get { return Body.position; } }
        public float Rotation { get { return Body.Rotation; } }

        public void SetVertices(Vertices vertices)
        {
            localVertices = vertices;
            Update();
        }

        // World vertices and bounding box from the body's position and rotation.
        internal void Update()
        {
            Matrix rotation = Matrix.CreateRotationZ(Body.Rotation);
            WorldVertices.Clear();
            AABB = new AABB { Min = new Vector2(float.MaxValue), Max = new Vector2(float.MinValue) };
            foreach (Vector2 vertex in localVertices)
            {
                Vector2 world = Vector2.Transform(vertex, rotation) + Body.position;
                WorldVertices.Add(world);
                AABB.Min = Vector2.Min(AABB.Min, world);
                AABB.Max = Vector2.Max(AABB.Max, world);
            }
        }

        // Adds a contact for each of this geom's vertices inside the other geom; the normal is the way geometry1 of the list moves out.
        internal void Collide(Geom other, int sign, ContactList contacts, int maxContacts)
        {
            foreach (Vector2 point in WorldVertices)
            {
                if (contacts.Count >= maxContacts || !other.AABB.Contains(point) || !other.WorldVertices.ContainsPoint(point))
                    continue;
                Vector2 nearest = other.WorldVertices.NearestPointOnEdge(point);
                Vector2 normal = nearest - point;
                float distance = normal.Length();
                if (distance > 0f)
                    contacts.Add(new Contact { Position = point, Normal = normal / distance * sign, Separation = -distance });
            }
        }
    }

    public struct Contact
    {
        public Vector2 Position;
        public Vector2 Normal;
        public float Separation;
    }

    public class ContactList : List<Contact>
    {
        readonly Geom geometry1;
        readonly Geom geometry2;

        internal ContactList(Geom geometry1, Geom geometry2)
        {
            this.geometry1 = geometry1;
            this.geometry2 = geometry2;
        }

        // Pushes the two bodies apart along each contact normal: restitution and friction on the velocities, bias on the positions.
        internal void Resolve(int maxContacts, float bias)
        {
            Body body1 = geometry1.Body;
            Body body2 = geometry2.Body;
            float inverseMass1 = 1f / body1.Mass;
            float inverseMass2 = 1f / body2.Mass;
            float restitution = (geometry1.RestitutionCoefficient + geometry2.RestitutionCoefficient) / 2f;
            float friction = (geometry1.FrictionCoefficient + geometry2.FrictionCoefficient) / 2f;
            for (int i = 0; i < Count && i < maxContacts; i++)
            {
                Contact contact = this[i];
                Vector2 relative = body1.LinearVelocity - body2.LinearVelocity;
                float normalSpeed = Vector2.Dot(relative, contact.Normal);
                if (normalSpeed < 0f)
                {
                    float impulse = -(1f + restitution) * normalSpeed / (inverseMass1 + inverseMass2);
                    Vector2 tangent = relative - normalSpeed * contact.Normal;
                    float tangentSpeed = tangent.Length();
                    Vector2 total = impulse * contact.Normal;
                    if (tangentSpeed > 0f)
                        total -= tangent / tangentSpeed * Math.Min(tangentSpeed / (inverseMass1 + inverseMass2), friction * impulse);
                    body1.LinearVelocity += total * inverseMass1;
                    body2.LinearVelocity -= total * inverseMass2;
                }
                Vector2 correction = contact.Normal * (-contact.Separation * bias / (inverseMass1 + inverseMass2));
                body1.position += correction * inverseMass1;
                body2.position -= correction * inverseMass2;
            }
        }
    }

    public struct AABB
    {
        public Vector2 Min;
        public Vector2 Max;

        public AABB(ref Vector2 min, ref Vector2 max)
        {
            Min = min;
            Max = max;
        }

        public bool Contains(Vector2 point)
        {
            return point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y;
        }
    }

    public class Vertices : List<Vector2>
    {
        // Outline of the opaque pixels of a texture (Color data, alpha in the high byte): their bounding box, in pixels.
        public static Vertices CreatePolygon(uint[] data, int width, int height)
        {
            // This stub returns only the four box corners, so any sprite collides as its box;
            // Farseer's CreatePolygon traces the texture's actual outline instead.
            int left = width, top = height, right = 0, bottom = 0;
            for (int i = 0; i < data.Length; i++)
                if ((data[i] >> 24) != 0)
                {
                    left = Math.Min(left, i % width);
                    right = Math.Max(right, i % width + 1);
                    top = Math.Min(top, i / width);
                    bottom = Math.Max(bottom, i / width + 1);
                }
            return new Vertices { new Vector2(left, top), new Vector2(right, top), new Vector2(right, bottom), new Vector2(left, bottom) };
        }

        public Vector2 GetCentroid()
        {
            float area = 0f;
            Vector2 centroid = Vector2.Zero;
            for (int i = 0; i < Count; i++)
            {
                Vector2 a = this[i];
                Vector2 b = this[(i + 1) % Count];
                float cross = a.X * b.Y - b.X * a.Y;
                area += cross / 2f;
                centroid += (a + b) * cross / 6f;
            }
            return centroid / area;
        }

        // Whether the point lies inside the polygon (crossing rule).
        internal bool ContainsPoint(Vector2 point)
        {
            bool inside = false;
            for (int i = 0, j = Count - 1; i < Count; j = i++)
                if ((this[i].Y > point.Y) != (this[j].Y > point.Y)
                    && point.X < (this[j].X - this[i].X) * (point.Y - this[i].Y) / (this[j].Y - this[i].Y) + this[i].X)
                    inside = !inside;
            return inside;
        }

        internal Vector2 NearestPointOnEdge(Vector2 point)
        {
            Vector2 nearest = point;
            float best = float.MaxValue;
            for (int i = 0, j = Count - 1; i < Count; j = i++)
            {
                Vector2 edge = this[i] - this[j];
                Vector2 onEdge = this[j] + edge * MathHelper.Clamp(Vector2.Dot(point - this[j], edge) / edge.LengthSquared(), 0f, 1f);
                if (Vector2.DistanceSquared(point, onEdge) < best)
                {
                    best = Vector2.DistanceSquared(point, onEdge);
                    nearest = onEdge;
                }
            }
            return nearest;
        }
    }
}
