// Replacement for Farseer Physics 2.x (FarseerGames.FarseerPhysics.Dynamics.Body) as this project modified it (public field position).
// Moves by linear velocity, force, gravity and linear drag; its rotation is what the game sets.
using Microsoft.Xna.Framework;

namespace FarseerGames.FarseerPhysics.Dynamics
{
    public class Body
    {
        public Vector2 position;
        internal Vector2 force;

        public Body()
        {
        }

        public Body(Body body)
        {
            Mass = body.Mass;
            LinearDragCoefficient = body.LinearDragCoefficient;
        }

        public Vector2 Position { get { return position; } set { position = value; } }
        public float Rotation { get; set; }
        public Vector2 LinearVelocity { get; set; }
        public float Mass { get; set; } = 1f;
        public float LinearDragCoefficient { get; set; } = 0.001f;
        public bool Enabled { get; set; } = true;
        public bool IgnoreGravity { get; set; }
        public object Tag { get; set; }

        public void ApplyForce(Vector2 amount)
        {
            force += amount;
        }

        public void ClearForce()
        {
            force = Vector2.Zero;
        }

        // No impulses or torques accumulate here: the body does not spin by itself.
        public void ClearImpulse()
        {
        }

        public void ClearTorque()
        {
        }

        public void ResetDynamics()
        {
            LinearVelocity = Vector2.Zero;
            force = Vector2.Zero;
        }

        public Vector2 GetVelocityAtLocalPoint(Vector2 localPoint)
        {
            return LinearVelocity;
        }
    }
}
