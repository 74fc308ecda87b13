using System;

namespace Project_Universe_XNA.UI
{
    // Token: 0x02000043 RID: 67
    public struct BufferFloat
    {
        // Token: 0x06000186 RID: 390 RVA: 0x00006545 File Offset: 0x00004745
        private void NewBuffer()
        {
            this.Buffer = new float[101];
            this.Setup = 9999;
        }

        // Token: 0x06000187 RID: 391 RVA: 0x00006564 File Offset: 0x00004764
        public void Update(float newNumber)
        {
            if (this.Setup != 9999)
            {
                this.NewBuffer();
            }
            for (int i = 100; i > 0; i--)
            {
                this.Buffer[i] = this.Buffer[i - 1];
            }
            this.Buffer[0] = newNumber;
        }

        // Token: 0x06000188 RID: 392 RVA: 0x000065B0 File Offset: 0x000047B0
        public string GetValue()
        {
            float num = 0f;
            for (int i = 0; i < 100; i++)
            {
                num += this.Buffer[i];
            }
            num /= 100f;
            return num.ToString("N2");
        }

        // Token: 0x06000189 RID: 393 RVA: 0x00006604 File Offset: 0x00004804
        public float GetValueFloat()
        {
            float num = 0f;
            for (int i = 0; i < 100; i++)
            {
                num += this.Buffer[i];
            }
            num /= 100f;
            return num;
        }

        // Token: 0x0400012F RID: 303
        private const int SmoothValue = 100;

        // Token: 0x04000134 RID: 308
        private int Setup;

        // Token: 0x04000135 RID: 309
        public float[] Buffer;
    }
}
