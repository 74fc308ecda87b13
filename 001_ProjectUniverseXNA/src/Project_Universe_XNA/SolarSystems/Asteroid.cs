/*
 * Models one asteroid in a belt. While it orbits, it is placed each frame on a circle around the
 * world origin. After being broken off, it drifts under a stored velocity that is re-aimed each
 * frame until it comes within five units of its orbit radius. Each asteroid owns a Farseer circle
 * body and geometry: CreatePhysicsData adds them to the simulator, Kill removes them, and both
 * carry the asteroid in Tag. When a bullet hits, the collision handler asks the asteroid manager
 * for smaller pieces at the same spot, then kills the asteroid and the bullet; ReMakeMe builds
 * such pieces off orbit, and ResetMe places an asteroid back into a belt.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using Library;
using Library.Constants;
using Library.Galaxy_Stuff;
using Library.Helper;
using Library.Props;
using Library.Weapon;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Physicss;
using Project_Universe_XNA.SpaceCraft;
using System;

namespace Project_Universe_XNA.SolarSystems
{
    public class Asteroid : BaseProp
    {
        /// <summary>
        /// Velocity in units per second used while off orbit; the steering in Update rebuilds it
        /// each frame.
        /// </summary>
        private Vector2 Offset;
        /// <summary>
        /// Displacement made during the last update. The collision handler passes it to new
        /// fragments so they keep the parent's motion.
        /// </summary>
        public Vector2 OldOffset;
        /// <summary>
        /// Angle on the orbit circle in radians, measured around the world origin.
        /// </summary>
        private float AngleRadians;
        private float OrbitSpeed;
        private float OrbitDistance;
        private bool IsOrbiting;
        private string ParentName;
        public e_AsteroidTypes Type;
        private string IDNum;
        private float timeOutOfOrbit;
        /// <summary>
        /// Divisor of pi that sets how far along the orbit circle the off-orbit steering takes its
        /// reference point. Once it has drifted into range, it stays between 0.95 and 1.05.
        /// </summary>
        private float multi;
        public int CurrentFrame;
        /// <summary>
        /// Fractional frame counter; CurrentFrame is its whole part.
        /// </summary>
        private float CurrentFrameExact;
        /// <summary>
        /// Static, so one frame count serves every asteroid, and each full constructor run writes
        /// it again.
        /// </summary>
        public static int TotalFrames;
        public float SpriteSize;
        public float SpriteRotation;
        public float SpriteAnimationSpeed;
        public bool RotationDirection;
        public bool AnimationDirection;
        public Color MyColor;

        /// <summary>
        /// For 99999, 999999 and 9999999 the constructor leaves every field at its default and
        /// creates no physics objects. Any other value builds a randomised asteroid, and 9999922
        /// does so without a body or geometry.
        /// </summary>
        public Asteroid(int in_IDNumber, bool OrbitOrDead)
        {
            switch (in_IDNumber)
            {
                case 99999:
                    break;

                case 999999:
                    break;

                default:
                    if (in_IDNumber == 9999999)
                        return;

                    OrbitSpeed = g_Math.GET.GetRandomFloatBiasedToMiddleMark2(GameConstants.c_AsteroidMinSpeed, GameConstants.c_AsteroidMaxSpeed);
                    OrbitDistance = g_Math.GET.GetRandomFloat(1600, 1900);
                    AngleRadians = MathHelper.ToRadians(g_Math.GET.GetRandomFloat(0, 360));
                    SpriteRotation = MathHelper.ToRadians(g_Math.GET.GetRandomFloat(0, 360));
                    // This size is in force when CreatePhysicsData sizes the body below;
                    // RandomiseAppearance later replaces it with a value from 0.3 to 1.2.
                    SpriteSize = 100;
                    if (in_IDNumber != 9999922)
                    {
                        CreatePhysicsData(g_Math.GET.GetRandomVector(5000, -5000));
                    }
                    // Kill takes the body and geometry just added back out of the simulator and
                    // marks the asteroid dead. IsAlive is set from OrbitOrDead straight after, but
                    // the physics objects stay out until CreatePhysicsData runs again.
                    Kill(false);
                    IsOrbiting = OrbitOrDead;
                    IsAlive = OrbitOrDead;
                    IDNum = in_IDNumber.ToString();
                    TotalFrames = GameConstants.c_AsteroidFrameCount;
                    RandomiseAppearance();
                    ParentName = "DEAD";
                    Type = e_AsteroidTypes.BROWN;
                    break;
            }
        }

        /// <summary>
        /// Only stores the values; the position changes on the next Update.
        /// </summary>
        public void SetOrbit(string in_ParentName, float in_OrbitSpeed, float in_OrbitDistance)
        {
            ParentName = in_ParentName;
            OrbitSpeed = in_OrbitSpeed;
            OrbitDistance = in_OrbitDistance;
        }

        public override void Update(GameTime in_GameTime)
        {
            if (IsAlive)
            {
                Vector2 OldPos = base.Body.Position;
                // Orbiting asteroids are placed directly on their circle; the else branch moves a
                // free asteroid by its velocity and re-aims that velocity.
                if (IsOrbiting)
                { //standard update when orbiting

                    // Advances the angle by OrbitSpeed radians per second.
                    // ElapsedGameTime.Milliseconds is the millisecond part of the frame time, so a
                    // 16 ms frame adds 0.016 * OrbitSpeed.
                    this.AngleRadians += this.OrbitSpeed * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f);
                    g_Math.GET.WrapAngleRadians(ref this.AngleRadians);

                    Vector2 newPOs = Vector2.Zero;

                    // With OrbitDistance 1700 and an angle of 0, the asteroid sits at (1700, 0).
                    newPOs.X = (float)(OrbitDistance * Math.Cos(AngleRadians));
                    newPOs.Y = (float)(OrbitDistance * Math.Sin(AngleRadians));
                    base.Body.Position = newPOs;
                    OldOffset = base.Body.Position - OldPos;
                }
                else
                {
                    //change update and prepare data to rejoin orbit
                    Vector2 OldPosition = base.Body.Position;

                    //change positions
                    base.Body.Position += Offset * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;

                    //save offset for next asteroid creation
                    OldOffset = base.Body.Position - OldPosition;

                    //start the math to rejoin orbit
                    AngleRadians = g_Math.GET.AngleFromVectorRadians(base.Body.Position);

                    Vector2 newPOs1 = Vector2.Zero;
                    Vector2 newPOs2 = Vector2.Zero;

                    newPOs1.X = (float)(OrbitDistance * Math.Cos(AngleRadians));
                    newPOs1.Y = (float)(OrbitDistance * Math.Sin(AngleRadians));
                    float theDistance = g_Math.GET.GetActualDistance(base.Body.Position, newPOs1);

                    // Distance from the origin; comparing it with OrbitDistance decides which way
                    // multi moves below.
                    float currentDistance = base.Body.Position.Length();

                    //smooth transition to orbit
                    if (currentDistance > OrbitDistance)
                    {
                        // Outside the orbit, multi falls toward 0.95 at 0.3 per second. Starting
                        // from the 2.2 set in ReMakeMe, it needs about (2.2 - 0.95) / 0.3 ≈ 4.2 s
                        // to reach the clamp.
                        multi -= 0.3f * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f);
                        if (multi < 0.95f)
                            multi = 0.95f;
                    }
                    else
                    {
                        // Inside the orbit, multi rises toward 1.05. From 2.2 it is clamped to
                        // 1.05 on the first frame.
                        multi += 0.3f * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f);
                        if (multi > 1.05f)
                            multi = 1.05f;
                    }

                    // Reference point on the orbit circle, pi / multi radians past the current
                    // angle. With multi at 1 that is the opposite side of the circle; with 2.2 it
                    // is about 82 degrees along.
                    float angle = AngleRadians + (float)(Math.PI / multi);
                    g_Math.GET.WrapAngleRadians(ref angle);

                    newPOs2.X = (float)(OrbitDistance * Math.Cos(angle));
                    newPOs2.Y = (float)(OrbitDistance * Math.Sin(angle));

                    // Length of the last frame's displacement, used below as the speed to keep.
                    float OldOffsetMagnitude = OldOffset.Length();
                    float OldAngleRadians = g_Math.GET.AngleFromVectorRadians(OldOffset);

                    // Angle of the vector running from the reference point to the asteroid.
                    float thetaAngleForRecalculation = g_Math.GET.AngleFromVectorRadians(base.Body.Position - newPOs2);

                    // The new velocity keeps the last frame's speed, turned into units per second,
                    // and takes its direction from the angle just computed. It is skipped on a
                    // zero-millisecond frame, where the division would be by zero.
                    if (in_GameTime.ElapsedGameTime.Milliseconds > 0)
                        Offset = g_Math.GET.GetOffset(thetaAngleForRecalculation, OldOffsetMagnitude / (in_GameTime.ElapsedGameTime.Milliseconds / 1000f));
                    // Orbit is rejoined inside a band of ±5 units around OrbitDistance. The angle
                    // is resynced so the circular update carries on from the current position.
                    if (currentDistance > OrbitDistance - 5
                        && currentDistance < OrbitDistance + 5)
                    {
                        IsOrbiting = true;
                        AngleRadians = g_Math.GET.AngleFromVectorRadians(base.Body.Position);
                    }
                }
            }


            //animation
            if (this.AnimationDirection)
            {
                // Animation and spin advance on every call, alive or not; SpriteAnimationSpeed is
                // in frames per second.
                this.CurrentFrameExact += this.SpriteAnimationSpeed * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f);
            }
            else
            {
                this.CurrentFrameExact -= this.SpriteAnimationSpeed * (in_GameTime.ElapsedGameTime.Milliseconds / 1000f);
            }
            //rotation
            if (RotationDirection)
            {
                SpriteRotation += GameConstants.c_AsteroidRotationSpeed * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
            }
            else
            {
                SpriteRotation -= GameConstants.c_AsteroidRotationSpeed * in_GameTime.ElapsedGameTime.Milliseconds / 1000f;
            }

            // Wraps the counter into [0, TotalFrames) from either side. With 16 frames, -0.5
            // becomes 15.5 and gives frame 15, while 16.2 becomes 0.2 and gives frame 0.
            while (this.CurrentFrameExact < 0f)
            {
                //animate 
                this.CurrentFrameExact += Asteroid.TotalFrames;

            }
            while (this.CurrentFrameExact >= Asteroid.TotalFrames)
            {
                this.CurrentFrameExact -= Asteroid.TotalFrames;
            }
            CurrentFrame = (int)CurrentFrameExact;


            base.Update(in_GameTime);
        }

        /// <summary>
        /// The explosion cue and particles fire only when the asteroid was alive and Sounds is
        /// true. The physics cleanup and the dead flag always apply.
        /// </summary>
        public void Kill(bool Sounds)
        {
            if (IsAlive)
            {
                if (Sounds)
                {
                    g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsExplosion.Explosion02);
                    Weapons.g_ParticleManager.GET.SpawnExplosion(g_Math.GET.GetRandomFloat(1, 2), g_Math.GET.GetRandomFloat(this.SpriteSize, this.SpriteSize * 2), Color.White, this.Body.position, 0.0f);
                }
            }
            if (this.Body != null)
            {
                // The body is moved to a random far position and then removed. The null checks let
                // Kill run on an asteroid built without physics.
                this.Body.Position = g_Math.GET.GetRandomVector(5000, -5000);
                g_Physics.GET.PhysicsSimulator.Remove(this.Body);
            }
            if (Geom != null)
            {
                g_Physics.GET.PhysicsSimulator.Remove(Geom);
            }
            IsAlive = false;
        }

        public void RandomiseAppearance()
        {
            float Var = 12.0f;
            // Animation speed lies within 12 frames per second either side of the standard speed.
            SpriteAnimationSpeed = g_Math.GET.GetRandomFloat(GameConstants.c_AsteroidAnimationSpeed - Var, GameConstants.c_AsteroidAnimationSpeed + Var);
            // Next excludes its upper bound, so red is 230–254, green 200–254 and blue 210–224,
            // with alpha fully opaque.
            this.MyColor = new Color((byte)g_Math.GET.GameRandom.Next(230, 255), (byte)g_Math.GET.GameRandom.Next(200, 255), (byte)g_Math.GET.GameRandom.Next(210, 225), (byte)255);
            // Start frames run from 1 to TotalFrames - 1.
            this.CurrentFrame = g_Math.GET.GameRandom.Next(1, TotalFrames);
            this.CurrentFrameExact = g_Math.GET.GameRandom.Next(1, TotalFrames);
            // Next(0, 100) > 50 holds for 51–99, which is 49 of the 100 values, so each direction
            // comes up slightly less than half the time.
            if (g_Math.GET.GameRandom.Next(0, 100) > 50)
            {
                RotationDirection = true;
            }
            else
            {
                RotationDirection = false;
            }
            if (g_Math.GET.GameRandom.Next(0, 100) > 50)
            {
                AnimationDirection = true;
            }
            else
            {
                AnimationDirection = false;
            }
            // Scale factor; CreatePhysicsData makes the collision radius 50 times this value.
            SpriteSize = g_Math.GET.GetRandomFloat(0.3f, 1.2f);
        }

        /// <summary>
        /// Returns true only for a living asteroid at or above the minimum size. Otherwise it marks
        /// the asteroid dead, calls Kill(true) to remove its physics objects, and returns false.
        /// </summary>
        public bool CheckIfShouldDie()
        {
            if (SpriteSize < GameConstants.c_AsteroidMinSize)
            {
                IsAlive = false; // kill me
            }
            if (IsAlive == false)
            {
                Kill(true);
                return false; //awwww 
            }
            return true; //survived
        }

        /// <summary>
        /// Builds a circle body of radius 50 * SpriteSize and mass 100 at Pos, so the current
        /// SpriteSize must be set before this call.
        /// </summary>
        public void CreatePhysicsData(Vector2 Pos)
        {
            Body = BodyFactory.Instance.CreateCircleBody(50 * this.SpriteSize, 100);
            Body.ResetDynamics();
            // Both the body and the geometry Tags hold the asteroid; the collision handler finds
            // it through the body Tag.
            Body.Tag = this;
            Body.Position = Pos;

            Geom = GeomFactory.Instance.CreateCircleGeom(Body, 50 * this.SpriteSize, 5, PUGameTypes.Asteroid);
            Geom.MyObjectType = PUGameTypes.Asteroid;
            Geom.CollisionEnabled = true;
            Geom.Body.Enabled = true;
            // Asteroids sit in category 31 and only test against category 30.
            Geom.CollisionCategories = CollisionCategory.Cat31;
            Geom.CollidesWith = CollisionCategory.Cat30;
            Geom.Tag = this;
            Geom.FrictionCoefficient = 0.3f;
            Geom.RestitutionCoefficient = 0.1f;
            // Each call builds a new geometry and hooks the handler to it.
            Geom.OnCollision += new CollisionEventHandler(this.OnAsteroidCollsion);

            // Both objects must be in the simulator for the asteroid to move and collide; Kill
            // takes them out again.
            g_Physics.GET.PhysicsSimulator.Add(this.Body);
            g_Physics.GET.PhysicsSimulator.Add(this.Geom);
        }

        public void ReMakeMe(int in_IDNumber, Vector2 in_Pos, Vector2 in_Offset, Vector2 in_ImpactOffset, float in_Size, e_AsteroidTypes in_Type)
        {
            // A fragment gets 65 to 85 percent of the parent's size, so a parent of 1.0 gives
            // 0.65–0.85. CheckIfShouldDie then decides using this new size.
            this.SpriteSize = in_Size * g_Math.GET.GetRandomFloat(0.65f, 0.85f);
            if (CheckIfShouldDie() == true)
                return;

            this.IDNum = in_IDNumber.ToString();
            float Var = 24f;
            float Var2 = Var / 2f;

            // Inherits the parent's motion plus twice the bullet's velocity. It starts off orbit
            // with multi at 2.2, so Update brings it back to its belt.
            this.Offset = in_Offset + in_ImpactOffset * 2;
            this.timeOutOfOrbit = g_Math.GET.GetRandomFloat(100, 200); ;
            this.multi = 2.2f;
            this.IsOrbiting = false;
            this.IsAlive = true;
            this.Type = in_Type;
            // Physics is rebuilt at the impact position with a radius taken from the new size.
            this.CreatePhysicsData(in_Pos);
            ParentName = "DEAD";
        }

        private bool OnAsteroidCollsion(Geom geom1, Geom geom2, ContactList contactList)
        {
            try
            {

                PUGameTypes geomType1 = geom1.MyObjectType;
                // The other object's type comes from its geometry Tag first, then its body Tag. It
                // falls back to MyObjectType when neither Tag is a Bullet, Planet, Ship or
                // Asteroid.
                PUGameTypes geomType2 = geom2.MyObjectType;

                //do the tags shit
                if (geom2.Tag is Bullet)
                    geomType2 = PUGameTypes.Bullet;

                else
                    if (geom2.Tag is Planet)
                        geomType2 = PUGameTypes.Planet;
                    else
                        if (geom2.Tag is Ship)
                            geomType2 = PUGameTypes.Player;
                        else
                            if (geom2.Tag is Asteroid)
                                geomType2 = PUGameTypes.Meteor;

                            else
                                if (geom2.Body.Tag is Bullet)
                                    geomType2 = PUGameTypes.Bullet;

                                else
                                    if (geom2.Body.Tag is Planet)
                                        geomType2 = PUGameTypes.Planet;
                                    else
                                        if (geom2.Body.Tag is Ship)
                                            geomType2 = PUGameTypes.Player;
                                        else
                                            if (geom2.Body.Tag is Asteroid)
                                                geomType2 = PUGameTypes.Meteor;

                {
                    Bullet TheBullet = new Bullet();
                    Planet Theplanet = new Planet();
                    Ship theShip = new Ship(Vector2.Zero, 0, new Library.Ships.str_ShipData(), false);
                    // The asteroid is found through the body Tag set in CreatePhysicsData.
                    Asteroid TheAsteroid = (Asteroid)geom1.Body.Tag;


                    if (TheAsteroid == null)
                    {
                        throw new InvalidOperationException("Asteroid Tag could not be resolved");
                    }

                    // Only bullets change anything: ship and enemy types just resolve their Tag,
                    // planets are ignored, and other types fall through.
                    switch (geomType2)
                    {
                        //fatal
                        case PUGameTypes.Ship:
                        case PUGameTypes.Player:
                        case PUGameTypes.BossDestructor:
                        case PUGameTypes.EnemyAvenger:
                        case PUGameTypes.EnemyDefender:
                        case PUGameTypes.EnemyFighter:
                        case PUGameTypes.EnemyTransport:
                        case PUGameTypes.BossMothership:
                        case PUGameTypes.FinalBoss:
                            theShip = (Ship)geom2.Body.Tag;
                            if (theShip == null)
                            {
                                throw new InvalidOperationException("Ship Tag could not be resolved");
                            }
                            break;

                        case PUGameTypes.Bullet:
                            TheBullet = (Bullet)geom2.Body.Tag;
                            if (TheBullet == null)
                            {
                                throw new InvalidOperationException("BULLET Tag could not be resolved");
                            }

                            //save pos
                            Vector2 OrigonalPos = TheAsteroid.Body.Position;
                            TheAsteroid.GetFuturePos();

                            //save info to send to asteroid manager
                            Vector2 Offset = TheAsteroid.OldOffset;
                            float Size = TheAsteroid.SpriteSize;
                            e_AsteroidTypes TheType = TheAsteroid.Type;
                            // The bullet's velocity at its centre is passed on to the fragments as
                            // the impact push.
                            Vector2 ImpactOffset = TheBullet.Body.GetVelocityAtLocalPoint(Vector2.Zero);
                            // Next excludes its upper bound, so the split count runs from
                            // c_MinAsteroidBreaks to c_MaxAsteroidBreaks - 1.
                            int SplitCount = g_Math.GET.GameRandom.Next(GameConstants.c_MinAsteroidBreaks, GameConstants.c_MaxAsteroidBreaks);

                            //do skit
                            if (Size > GameConstants.c_AsteroidMinSize)
                            {
                                // Each fragment starts at the parent's position and size. Its
                                // motion is the parent's last displacement plus a vector from
                                // GetRandomVector(50), and ReMakeMe shrinks the size.
                                while (SplitCount > 0)
                                {
                                    g_AsteroidsManager.GET.AddNewAsteroid(OrigonalPos, Offset + g_Math.GET.GetRandomVector(50), ImpactOffset, Size, TheType);
                                    SplitCount--;
                                }
                            }

                            // The parent is killed whether or not it split.
                            TheAsteroid.Kill(true); //sound a
                            TheBullet.Kill();
                            break;

                        case PUGameTypes.Planet:
                            //nothing happens cos planets sit in an asteroid belt lol
                            break;
                    }


                }

                // In Farseer, returning false from OnCollision cancels the contact response, so no
                // physical push is applied between the asteroid and what it touched.
                return (false);
            }
            catch (Exception)
            {

                // Any failure inside the handler, including a failed cast, is rethrown as a plain
                // Exception carrying this message.
                throw new Exception("Asteroid colltion casting fail");
            }
        }

        public void ResetMe(int in_IDNumber, float in_PositionRadians, float in_Distance, float in_BeltWidth, float Speed, float in_Scale, e_AsteroidTypes in_Type)
        {
            if (CheckIfShouldDie() == true)
                return;
            IsAlive = true;
            RandomiseAppearance();
            this.IDNum = in_IDNumber.ToString();
            float Var = 24f;
            float Var2 = Var / 2f;

            // Speed is drawn around the given value, from 0.006 below to 0.0111 above, and then
            // divided by 700.
            OrbitSpeed = g_Math.GET.GetRandomFloatBiasedToMiddleMark2(Speed - 0.006f, Speed + 0.0111f);
            OrbitSpeed /= 700f;
            // The radius is spread across the belt: a distance of 1750 with a width of 300 gives
            // 1600 to 1900.
            OrbitDistance = g_Math.GET.GetRandomFloatBiasedToMiddleMark2(in_Distance - in_BeltWidth / 2f, in_Distance + in_BeltWidth / 2f);
            this.timeOutOfOrbit = g_Math.GET.GetRandomFloat(100, 200); ;
            this.multi = 2.2f;
            this.IsOrbiting = true;
            this.IsAlive = true;
            this.Type = in_Type;
            Vector2 Pos = Vector2.Zero;
            // Placed at the AngleRadians the asteroid already holds.
            Pos.X = (float)(OrbitDistance * Math.Cos(AngleRadians));
            Pos.Y = (float)(OrbitDistance * Math.Sin(AngleRadians));
            // The body radius follows the SpriteSize that RandomiseAppearance has just chosen.
            this.CreatePhysicsData(Pos);
            ParentName = "DEAD";
        }

        public Vector2 GetFuturePos()
        {
            float WhereAmI = AngleRadians;
            g_Math.GET.WrapAngleRadians(ref WhereAmI);

            Vector2 CurrentPos = new Vector2((float)(OrbitDistance * Math.Cos(WhereAmI)), (float)(OrbitDistance * Math.Sin(WhereAmI)));

            float whereWillIBe = (WhereAmI + (OrbitSpeed * 0.05f));
            g_Math.GET.WrapAngleRadians(ref whereWillIBe);

            Vector2 NextPos = new Vector2((float)(OrbitDistance * Math.Cos(whereWillIBe)), (float)(OrbitDistance * Math.Sin(whereWillIBe)));


            return Vector2.Zero;
        }

    }
}
