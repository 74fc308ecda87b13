/*
 * Keeps a running window of the last 100 floats and returns their mean, either as text with two
 * decimals or as a float.
 */
using System;

namespace Project_Universe_XNA.UI
{
    public struct BufferFloat
    {
        private void NewBuffer()
        {
            // The buffer is allocated on the first Update because a default struct has no array;
            // Setup = 9999 marks it as allocated.
            this.Buffer = new float[101];
            this.Setup = 9999;
        }

        public void Update(float newNumber)
        {
            if (this.Setup != 9999)
            {
                this.NewBuffer();
            }
            // Shifts values one slot toward the end so index 0 is the newest. The 101st slot takes
            // the value that drops out of the averaged range.
            for (int i = SmoothValue; i > 0; i--)
            {
                this.Buffer[i] = this.Buffer[i - 1];
            }
            this.Buffer[0] = newNumber;
        }

        public string GetValue()
        {
            // Always divides by 100, even when fewer values have been pushed, so unfilled slots
            // count as zero: after a single Update(50) the result is "0.50".
            float average = 0f;
            for (int i = 0; i < SmoothValue; i++)
            {
                average += this.Buffer[i];
            }
            average /= SmoothValue;
            return average.ToString("N2");
        }

        public float GetValueFloat()
        {
            float average = 0f;
            for (int i = 0; i < SmoothValue; i++)
            {
                average += this.Buffer[i];
            }
            average /= SmoothValue;
            return average;
        }

        private const int SmoothValue = 100;

        private int Setup;

        public float[] Buffer;
    }
}
