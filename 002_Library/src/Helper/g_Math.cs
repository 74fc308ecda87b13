using System;
using Microsoft.Xna.Framework;

namespace Library.Helper
{

	public class g_Math
	{
	    //---------------Singleton Stuff----------------
		// the singleton of the g_Math class. This is the instance of this class that is to be referenced
	    private static readonly g_Math instance = new g_Math();

		// this property is the sole way to access the instance, it returns the instance variable pointing to the real class
	    public static g_Math GET
	    {
	        get 
	        { 
	            return instance; 
	        }
	    }
	   
		// private constructor to make sure the class can't be instantiated elsewhere.
	    private g_Math()
	    {
			// make a new random instance
            GameRandom = new Random();
        }

        //---------------Vars & Methods---------------------

		// random class instance
        public Random GameRandom;

		// a trail particle is spawned only when a roll of 0 to 99 beats this
        public int ParticlePercent = 50;


		// Gets a random float between 2 floats.
        public float GetRandomFloat(float min, float max)
        {
            double Min;
            double Max;

            Min = min;
            Max = max;

            //multiply up to an int, get random int, divde back down to a double/float
            Min *= 32768;
            Max *= 32768;

            if (Min > Max)
            {
                Min = Max;
            }

            double random = GameRandom.Next((int)Min, (int)Max);
            random /= 32768;



            return (float)random;
        }

        /// <summary>
        /// Gets a random float between min and max.
        /// </summary>
        public float GetRandomFloatBiasedToMiddle(float min, float max)
        {

            float middle = (min + max) / 2;
            float MiddleLeft = (min + middle) / 2;
            float MiddleRight = (max + middle) / 2;

            return this.GetRandomFloat(min, max);
        }

        /// <summary>
        /// Gets a random float between min and max, two thirds of the time from a range narrowed towards the middle.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public float GetRandomFloatBiasedToMiddleMark2(float min, float max)
        {
            float result = 0.0f;

            float Middle = (min + max) / 2;
            float MidLowerEnd = (min + Middle) / 2;
            float MidUpperEnd = (max + Middle) / 2;
            float HalfRange = (Middle - MidLowerEnd);

            switch(this.GameRandom.Next(1,4))
            {
                //33% of the time, don't adjust the min/max
                case 1:
                    {
                        result = GetRandomFloat(min, max);
                        break;
                    }
                //33% of the time, narrow both limits towards the middle
                case 2:
                    {
                        result = GetRandomFloat(min + (HalfRange/0.6f), max - (HalfRange/0.6f));
                        break;
                    }
                //33% of the time, narrow both limits towards the middle
                case 3:
                    {
                        result = GetRandomFloat(min + (HalfRange/0.6f), max - (HalfRange/0.6f));
                        break;
                    }
                case 4:
                    {
                        result = GetRandomFloat(min + (HalfRange/0.6f), max - (HalfRange/0.6f));
                        break;
                    }
            }

            return result;
        }

        // Math functions


		// Takes an angle in radians and makes sure its within the range of 0-360degs.
        public void WrapAngleRadians(ref float angleRadians)
        {
            while (angleRadians < 0.0f)
            {
                angleRadians += MathHelper.TwoPi;
            }
            while (angleRadians > MathHelper.TwoPi)
            {
                angleRadians -= MathHelper.TwoPi;
            }
        }

		// Finds the angle of a vector2D to the 0,0 point.
        public float AngleFromVectorRadians(Vector2 Vector)
        {

            return (float)Math.Atan2(Vector.Y, Vector.X);
        }

        /// <summary>
        /// Changes the direction of an in_CurrentAngle towards an in_DesiredAngle by a in_TurnSpeed amount.
        /// </summary>
        /// <param name="in_CurrentAngle"></param>
        /// <param name="in_DesiredAngle"></param>
        /// <param name="in_TurnSpeed"></param>
		// Changes the direction of an in_CurrentAngle towards an in_DesiredAngle by a in_TurnSpeed amount.
        public void ChangeDirectionRadians(ref float in_CurrentAngle, float in_DesiredAngle, float in_TurnSpeed)
        {
		   // set the rotation amounts
            float Turn = in_TurnSpeed;
            float TurnLow = in_TurnSpeed / 4;
            float TurnExtreme = in_TurnSpeed / 4;

			// get the rotation speed in degrees
            float radius = MathHelper.ToDegrees(Turn);

			// make sure the new angle is in range 0-360
            WrapAngleRadians(ref in_DesiredAngle);

            if (in_CurrentAngle <= in_DesiredAngle - Turn || in_CurrentAngle >= in_DesiredAngle + Turn)// we're under/above the angle turn hard !
            {
			// angle 1 - angle 2 is the difference between the two angles.
                float p_Subber_of_Angles = 0;
                p_Subber_of_Angles = in_CurrentAngle - in_DesiredAngle;

			// check to see if the angle is close enough to just assign
                if (Math.Abs(p_Subber_of_Angles) < Turn)
                {
                    in_CurrentAngle = in_DesiredAngle;
                }

			// wrap the positive angle if necessary
                if (p_Subber_of_Angles > Math.PI)//r is bigger than 180 then we need to wrap round (180- (r - 180) ) 
                {
                    p_Subber_of_Angles += MathHelper.TwoPi;

			   // wrap the negotive angle
                }
                else if (p_Subber_of_Angles < -Math.PI)
                {
                    p_Subber_of_Angles -= MathHelper.TwoPi;
                }

			// turn the angle if necessary (positive or negative)
                if (p_Subber_of_Angles <= 0) // it's a negative
                {
                    if (p_Subber_of_Angles <= -Math.PI)
                    {
                        in_CurrentAngle -= in_TurnSpeed;
                    }
                    else
                    {
                        in_CurrentAngle += in_TurnSpeed;
                    }

                }
                else // it's a positive
                {
                    if (p_Subber_of_Angles >= Math.PI)
                    {
                        in_CurrentAngle += in_TurnSpeed;
                    }
                    else
                    {
                        in_CurrentAngle -= in_TurnSpeed;
                    }
                }
            }


            // ----------------Alignment phase
            else if (in_CurrentAngle <= in_DesiredAngle - TurnLow || in_CurrentAngle >= in_DesiredAngle + TurnLow)// we're under/above the angle turn 75mp
            {
                float p_Subber_of_Angles = 0;

                p_Subber_of_Angles = in_CurrentAngle - in_DesiredAngle;

                if (Math.Abs(p_Subber_of_Angles) < TurnLow)
                {
                    in_CurrentAngle = in_DesiredAngle;
                }

                if (p_Subber_of_Angles > Math.PI)//r is bigger than 180 then we need to wrap round (180- (r - 180) ) 
                {
                    p_Subber_of_Angles += MathHelper.TwoPi;
                }
                else if (p_Subber_of_Angles < -Math.PI)
                {
                    p_Subber_of_Angles -= MathHelper.TwoPi;
                }


                if (p_Subber_of_Angles <= 0) // it's a negative
                {
                    if (p_Subber_of_Angles <= -Math.PI)
                    {
                        in_CurrentAngle -= TurnExtreme;
                    }
                    else
                    {
                        in_CurrentAngle += TurnExtreme;
                    }

                }
                else // it's a positive
                {
                    if (p_Subber_of_Angles >= Math.PI)
                    {
                        in_CurrentAngle += TurnExtreme;
                    }
                    else
                    {
                        in_CurrentAngle -= TurnExtreme;
                    }
                }
            }
        }

		// Gets a float offset using the in_AngleRadians and sets the in_Speed;
        public Vector2 GetOffset(float in_AngleRadians, float in_Speed)
        {

            Vector2 p_Offset = Vector2.Zero;

            p_Offset.X = -(float)Math.Sin(in_AngleRadians);
            p_Offset.Y = (float)Math.Cos(in_AngleRadians);

            p_Offset.Normalize();
            //now set it's speed
            p_Offset *= in_Speed;


            return p_Offset;

        }//------getoffset

		// Finds the angle from in_MyPosition to in_otherPosition in radians.
       public float AngleRadianReleventTo(Vector2 in_MyPosition, Vector2 in_otherPosition)
        {
            in_otherPosition -= in_MyPosition;


            return (float)Math.Atan2(in_otherPosition.Y, in_otherPosition.X);
        }
      

		// Gets the offset from an angle in degrees and a speed.
        public Vector2 GetOffsetDegrees(float in_AngleDegrees, float in_Speed)
        {
		   // use the getoffset method just converting in_AngleDegrees to radians
            return GetOffset(MathHelper.ToRadians(in_AngleDegrees), in_Speed);
        }

        public void WrapAngleDegrees(ref float angleDegrees)
        {
            while (angleDegrees <= 0.0f)
            {
                angleDegrees += 360;
            }
            while (angleDegrees >= 360)
            {
                angleDegrees -= 360;
            }
        }

		// Get's the angle from 0,0 to a vector in degrees
        public float AngleFromVectorDegrees(Vector2 Vector)
        {

            return MathHelper.ToDegrees((float)Math.Atan2(Vector.Y, Vector.X));
        }

        /// <summary>
        /// Changes the direction of an in_CurrentAngle towards an in_DesiredAngle by a in_TurnSpeed amount.
        /// </summary>
        /// <param name="in_CurrentAngle"></param>
        /// <param name="in_DesiredAngle"></param>
        /// <param name="in_TurnSpeed"></param>
		// set's the in_CurrentAngle to be the delta towards in_DesiredAngle depending on in_turnSpeed:
        public void ChangeDirectionDegrees(ref float in_CurrentAngle, float in_DesiredAngle, float in_TurnSpeed)
        {
		   // get the turning tolerance in degrees
            float radius = MathHelper.ToDegrees(0.05f);

			// wrap the angles so they're in the 0-360 degrees if they're not already;
            WrapAngleDegrees(ref in_DesiredAngle);

            if (in_CurrentAngle <= in_DesiredAngle - radius || in_CurrentAngle >= in_DesiredAngle + radius)// we're under/above the angle turn hard !
            {
                float angle = 0;
                angle = in_CurrentAngle - in_DesiredAngle;

                if (angle <= 0) // it's a negative
                {
                    if (angle <= -180)
                    {

                        in_CurrentAngle -= in_TurnSpeed;
                    }
                    else
                    {
                        in_CurrentAngle += in_TurnSpeed;
                    }

                }
                else // it's a positive
                {
                    if (angle >= 180)
                    {
                        in_CurrentAngle += in_TurnSpeed;
                    }
                    else
                    {
                        in_CurrentAngle -= in_TurnSpeed;
                    }
                }
            }
        }

		// gets the degrees of the angle between the V2's in_MyPosition and in_OtherPostition
        public float AngleDegreeReleventTo(Vector2 in_MyPosition, Vector2 in_OtherPosition)
        {
            in_OtherPosition -= in_MyPosition;

            float angle = (float)Math.Atan2(in_OtherPosition.Y, in_OtherPosition.X);

            angle = MathHelper.ToDegrees(angle);

            return angle;
        }// Ends the AngleDegreeReleventTo :
      

		// set's the ref to the levelboundary if outside the level space. Bit shit against ship offscreen things.
        public void WrapPosition(ref Vector2 Position, Vector2 levelBoundry)
        {

            if (Position.X < 0)
            {
                Position.X = levelBoundry.X + Position.X;

            }
            else if (Position.X > levelBoundry.X)
            {
                Position.X = Position.X - levelBoundry.X;
            }
            if (Position.Y < 0)
            {
                Position.Y = levelBoundry.Y + Position.Y;

            }
            else if (Position.Y > levelBoundry.Y)
            {
                Position.Y = Position.Y - levelBoundry.Y;
            }
        }

        /// <summary>
        /// Normalises in_ToNormalise against in_MaxValue as long as neither is 0, otherwise sets it to 1.
        /// </summary>
        /// <param name="in_MaxValue"></param>
        /// <param name="in_ToNormalise"></param>
        public void PercentMultiplier(float in_MaxValue, ref float in_ToNormalise)
        {
            if (in_MaxValue == 0 || in_ToNormalise == 0)
            {
                in_ToNormalise = 1;
                return;
            }
            else
            {
                in_ToNormalise = in_ToNormalise / in_MaxValue;
            }
        }

        /// <summary>
        /// Normalises in_ToNormalise against in_MaxValue as long as neither is 0, otherwise returns 1.
        /// </summary>
        /// <param name="in_MaxValue"></param>
        /// <param name="in_ToNormalise"></param>
        /// <returns></returns>
        public float PercentMultiplier(float in_MaxValue, float in_ToNormalise)
        {
            if (in_MaxValue == 0 || in_ToNormalise == 0)
            {
                in_ToNormalise = 1;
            }
            else
            {
                in_ToNormalise = in_ToNormalise / in_MaxValue;
            }

            return in_ToNormalise;
        }


        /// <summary>
        /// Normalises in_ToNormalise against in_MaxValue as long as neither is 0 & caps the normalized number at 1.
        /// </summary>
        /// <param name="in_MaxValue"></param>
        /// <param name="in_ToNormalise"></param>
        public void PercentMultiplierCapped(float in_MaxValue, ref float in_ToNormalise)
        {
            if (in_MaxValue == 0 || in_ToNormalise == 0)
            {
                in_ToNormalise = 1;
                return;
            }
            else
            {
                in_ToNormalise = in_ToNormalise / in_MaxValue;

                if (in_ToNormalise > 1)
                {
                    in_ToNormalise = 1;
                }
            }
        }

        /// <summary>
        /// Normalises in_ToNormalise against in_MaxValue as long as neither is 0 & caps the normalized number at 1.
        /// </summary>
        /// <param name="in_MaxValue"></param>
        /// <param name="in_ToNormalise"></param>
        /// <returns></returns>
        public float PercentMultiplierCapped(float in_MaxValue, float in_ToNormalise)
        {
            if (in_MaxValue == 0 || in_ToNormalise == 0)
            {
                in_ToNormalise = 1;
            }
            else
            {
                in_ToNormalise = in_ToNormalise / in_MaxValue;

                if (in_ToNormalise > 1)
                {
                    in_ToNormalise = 1;
                }
            }

            return in_ToNormalise;
        }


        /// <summary>
        /// Takes a float and tweens it towards a desired value a certain amount
        /// </summary>
        /// <param name="in_FromValue"></param>
        /// <param name="in_TargetValue"></param>
        /// <param name="in_Amount"></param>
		// Sets the in_FromValue to towards the in_TargetValue.
        public void TweenTowards(ref float in_FromValue, float in_TargetValue, float in_Amount)
        {
            if (in_FromValue > in_TargetValue)
            {
                in_FromValue -= in_Amount;

                if (in_FromValue < in_TargetValue)
                {
                    in_FromValue = in_TargetValue;
                }
            }
            else if (in_FromValue < in_TargetValue)
            {
                in_FromValue += in_Amount;

                if (in_FromValue > in_TargetValue)
                {
                    in_FromValue = in_TargetValue;
                }
            }


        }

		// Tweens a byte towards a desired value a certain amount.
        public void TweenTowardsByte(ref byte in_FromValue, byte in_TargetValue, byte in_Amount)
        {
            if (in_FromValue > in_TargetValue)
            {
                if (in_FromValue - in_Amount < in_TargetValue)
                {
                    in_FromValue = in_TargetValue;
                }
                else
                {
                    in_FromValue -= in_Amount;
                }
            }
            else if (in_FromValue < in_TargetValue)
            {
                if (in_FromValue + in_Amount > in_TargetValue)
                {
                    in_FromValue = in_TargetValue;
                }
                else
                {
                    in_FromValue += in_Amount;
                }
            }

        }

		// Gets the squared distance, for comparing distances.
        public float GetComparitiveDistance(Vector2 in_LeftPos, Vector2 in_RightPos)
        {
            return Vector2.DistanceSquared(in_LeftPos, in_RightPos);
        }

		// Gets the actual distance.
        public float GetActualDistance(Vector2 in_LeftPos, Vector2 in_RightPos)
        {
            return Vector2.Distance(in_LeftPos, in_RightPos);
        }

        /// <summary>
        /// Gets a random vector with a max unit length max.
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
		// Gets a random vector with in the max value
        public Vector2 GetRandomVector(float max)
        {
            Vector2 temp = Vector2.Zero;

            temp.X = (float)(this.GameRandom.NextDouble() * 2) - 1;
            temp.Y = (float)(this.GameRandom.NextDouble() * 2) - 1;

            return temp * max;
        }

        /// <summary>
        /// Gets a random vector with a minimum unit length min and a maximum max.
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <returns></returns>
		// Gets a random vector with the lenght between min and max.
        public Vector2 GetRandomVector(float max, float min)
        {
            Vector2 temp = GetRandomVector(max);
            int Break = 0;

            while (temp.LengthSquared() < (min * min))
            {
                ++Break;
                temp = GetRandomVector(max);

                if (Break > 100)
                {
                    break;
                }
            }


            return temp;
        }

        /// <summary>
        /// Gets a random radian between 0 and 2 pi.
        /// </summary>
        /// <returns></returns>
        public float GetRandomAngleRadians()
        {
            return MathHelper.ToRadians((float)(this.GameRandom.NextDouble() * 360));
        }

	}//-------- ends the G_Math class :

}//-------------- Ends the namespace---------------
