/*
 * Holds the position, facing, up direction and velocity of a 3D sound source as plain vectors.
 */
namespace Audio3D
{
    public struct IAudioEmitter
    {
        public Microsoft.Xna.Framework.Vector3 Position;
        public Microsoft.Xna.Framework.Vector3 Forward;
        public Microsoft.Xna.Framework.Vector3 Up;
        public Microsoft.Xna.Framework.Vector3 Velocity;
    }
}
