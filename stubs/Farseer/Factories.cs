// Replacement for Farseer Physics 2.x (FarseerGames.FarseerPhysics.Factories) as this project modified it (geoms take a PUGameTypes).
using System;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Factories
{
    public class BodyFactory
    {
        public static readonly BodyFactory Instance = new BodyFactory();

        /// <summary>
        /// This stub ignores the radius and sets only the mass; Farseer's CreateCircleBody also
        /// derives the body's moment of inertia from the radius.
        /// </summary>
        public Body CreateCircleBody(float radius, float mass)
        {
            return new Body { Mass = mass };
        }

        public Body CreatePolygonBody(Vertices vertices, float mass)
        {
            return new Body { Mass = mass };
        }
    }

    public class GeomFactory
    {
        public static readonly GeomFactory Instance = new GeomFactory();

        public Geom CreateCircleGeom(Body body, float radius, int numberOfEdges, PUGameTypes myObjectType)
        {
            Vertices vertices = new Vertices();
            for (int i = 0; i < numberOfEdges; i++)
                vertices.Add(radius * new Vector2((float)Math.Cos(MathHelper.TwoPi * i / numberOfEdges), (float)Math.Sin(MathHelper.TwoPi * i / numberOfEdges)));
            return new Geom(body, vertices, myObjectType);
        }

        public Geom CreatePolygonGeom(Body body, Vertices vertices, float collisionGridCellSize, PUGameTypes myObjectType)
        {
            return new Geom(body, vertices, myObjectType);
        }
    }
}
