/*
 * Drives three HUD text features behind one shared instance: a scrolling eight-line message log, a
 * timed tutorial banner and a timed award banner. StartUp must run first, since it allocates the
 * message array, loads the backplate textures and sets the shift and add intervals. Update counts
 * down all timers each frame and pushes the log down one row whenever the move timer expires,
 * while AddAndMoveAllDown inserts new lines at row 0, limited by the add timer. Render draws live
 * log rows with shrinking size and opacity, then each banner while its timer is positive, fading
 * it over the last quarter of its duration.
 */
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Library.Helper;

namespace Project_Universe_XNA.Source.Textors
{
    /// <summary>
    /// A value type, so copying it, as MoveAllDown does, duplicates the text reference and the
    /// flag, and FillOut called on an array element changes that element in place.
    /// </summary>
    public struct ScreenMessage
    {
        public string Text;
        public bool IsAlive;

        public void FillOut(string in_Text)
        {
            Text = in_Text;
            IsAlive = true;
        }
    }

    class g_Textor
    {
        #region Tutorial Text Fields

        public float TutorialTimer;
        /// <summary>
        /// Tutorial banner lifetime in seconds; the fade-out starts at a quarter of it, 3.75 s.
        /// </summary>
        public float TutorialMaxTimer = 15.0f;
        public string TutorialMessage1, TutorialMessage2;

        public float AwardTimer;
        /// <summary>
        /// Award banner lifetime in seconds; it fades over the last 2.5 s.
        /// </summary>
        public float AwardMaxTimer = 10.0f;
        public string AwardMessage;

        public Texture2D AwardPic;

        #endregion

        #region Message Fields

        public float TimeTillMove;
        public float TimeTillAdd;

        /// <summary>
        /// Set in StartUp: the log shifts down once per 1.0 s, and new lines are accepted at most
        /// once per 0.1 s.
        /// </summary>
        public float TimeTillMoveConst;
        public float TimeTillAddConst;

        public ScreenMessage[] Messages;

        private static readonly g_Textor Instance = new g_Textor();
        public static g_Textor GET { get { return Instance; } }

        #endregion

        #region Background Panels Fields

        public Texture2D BackPlate;
        public Texture2D AwardBackPlate;

        #endregion

            #region Core Methods

        public void StartUp()
        {
            Messages = new ScreenMessage[8];

            BackPlate = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("TextorBackplate");
            AwardBackPlate = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("AwardBackplate");

            TimeTillMoveConst = 1.0f;
            TimeTillAddConst = 0.1f;

            TimeTillMove = TimeTillMoveConst;
            TimeTillAdd = TimeTillAddConst;
        }

        public void Update(GameTime in_GameTime)
        {
            // Only the millisecond component of the elapsed TimeSpan is used, so a 16 ms frame
            // subtracts 0.016 s.
            TimeTillMove -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            TimeTillAdd -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            int i = 0;
            // MoveAllDown is followed by resetting TimeTillMove to a positive value, so at most
            // one shift happens per Update however many times the loop runs.
            for (i = 0; i < 8; i++)
            {
                if (TimeTillMove < 0.0f)
                {
                    MoveAllDown();
                    TimeTillMove = TimeTillMoveConst;
                }
            }

            // These timers keep falling below zero after they expire; Render only checks whether
            // they are still positive.
            TutorialTimer -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            AwardTimer -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
        }

        public void Render()
        {
            Vector2 TextorBasePos = new Vector2(100, 400);
            // Row offsets are multiplied by this factor, so row 1 sits 22 × 1.8 = 39.6 pixels
            // below row 0.
            float LineSeperation = 1.8f;
            // Row 0 is the newest line, drawn at full size and opacity; each lower row is smaller
            // and more transparent, down to size 5 and 15% alpha at row 7.
            if(Messages[0].IsAlive)
                g_Camera.GET.HudRenderText(Messages[0].Text, TextorBasePos + new Vector2(0, 00 * LineSeperation), 12, new Color(255, 255, 255, (int)(255 * 1.0f)));

            if (Messages[1].IsAlive)
                g_Camera.GET.HudRenderText(Messages[1].Text, TextorBasePos + new Vector2(0, 22 * LineSeperation), 11, new Color(255, 255, 255, (int)(255 * 0.9f)));
            
            if(Messages[2].IsAlive)
                g_Camera.GET.HudRenderText(Messages[2].Text, TextorBasePos + new Vector2(0, 42 * LineSeperation), 10, new Color(255, 255, 255, (int)(255 * 0.8f)));
            
            if(Messages[3].IsAlive)
                g_Camera.GET.HudRenderText(Messages[3].Text, TextorBasePos + new Vector2(0, 60 * LineSeperation), 09, new Color(255, 255, 255, (int)(255 * 0.7f)));
            
            if(Messages[4].IsAlive)
                g_Camera.GET.HudRenderText(Messages[4].Text, TextorBasePos + new Vector2(0, 76 * LineSeperation), 08, new Color(255, 255, 255, (int)(255 * 0.6f)));
            
            if(Messages[5].IsAlive)
                g_Camera.GET.HudRenderText(Messages[5].Text, TextorBasePos + new Vector2(0, 91 * LineSeperation), 07, new Color(255, 255, 255, (int)(255 * 0.45f)));
            
            if(Messages[6].IsAlive)
                g_Camera.GET.HudRenderText(Messages[6].Text, TextorBasePos + new Vector2(0, 105 * LineSeperation), 06, new Color(255, 255, 255, (int)(255 * 0.3f)));
            
            if(Messages[7].IsAlive)
                g_Camera.GET.HudRenderText(Messages[7].Text, TextorBasePos + new Vector2(0, 118 * LineSeperation), 05, new Color(255, 255, 255, (int)(255 * 0.15f)));

            if (TutorialTimer > 0.0f)
                TutorialText(TutorialTimer);

            if (AwardTimer > 0.0f)
                AwardText(AwardTimer);
        }

        #endregion

        #region Message Methods

        private void MoveAllDown()
        {
            // Copies from the bottom up so each struct moves one row before it is overwritten; row
            // 7's old content is discarded.
            for (int i = 7; i > 0; i--)
            {
                Messages[i] = Messages[i - 1]; 
            }

            // Row 0 keeps its old text after the shift but stays hidden until FillOut sets it
            // again.
            Messages[0].IsAlive = false;
        }

        public void AddAndMoveAllDown(string in_Text)
        {
            // Calls during the 0.1 s cooldown are dropped, not queued. An accepted line also
            // shifts the log, so older rows move down without waiting for the move timer.
            if (TimeTillAdd < 0.0f)
            {
                MoveAllDown();
                Messages[0].FillOut(in_Text);

                TimeTillAdd = TimeTillAddConst;
            }
        }

        #endregion

        #region Tutorial Text Methods

        public void TutorialText(float in_Timer)
        {
            Color Col;
            // The banner is drawn at full opacity until the timer falls below a quarter of
            // TutorialMaxTimer; after that, the value from PercentMultiplierCapped sets the alpha.
            if(TutorialTimer < (TutorialMaxTimer * 0.25f))
            {
                float Value = g_Math.GET.PercentMultiplierCapped(TutorialMaxTimer * 0.25f, TutorialTimer);
                Col = new Color(1.0f,1.0f,1.0f,Value);

                // Slides the banner downward as it fades: offset = 100 × (1 − Value), so Value 1
                // gives 0 pixels and Value 0.5 gives 50 pixels.
                float offset = 100.0f * ((Value - 1.0f) * -1.0f);

                g_Camera.GET.HudRenderSprite(BackPlate, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset), Col);
                // The string "EMPTY" as the second line means a single line centred on the
                // backplate at y 100; otherwise the two lines sit 20 pixels above and below that
                // point.
                if (TutorialMessage2 == "EMPTY")
                {
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage1, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset), Col, 12);
                }
                else
                {
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage1, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 80.0f + offset), Col, 12);
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage2, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 120.0f + offset), Col, 12);
                }
            }
            else
            {
                Col = Color.White;

                g_Camera.GET.HudRenderSprite(BackPlate, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f));
                if (TutorialMessage2 == "EMPTY")
                {
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage1, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f), Col, 12);
                }
                else
                {
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage1, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 80.0f), Col, 12);
                    g_Camera.GET.HudRenderWindowTextCentered(TutorialMessage2, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 120.0f), Col, 12);
                }
            }
        }

        public void AwardText(float in_Timer)
        {
            Color Col;
            if (AwardTimer < (AwardMaxTimer * 0.25f))
            {
                float Value = g_Math.GET.PercentMultiplierCapped(AwardMaxTimer * 0.25f, AwardTimer);
                Col = new Color(1.0f, 1.0f, 1.0f, Value);

                float offset = 100.0f * ((Value - 1.0f) * -1.0f);

                g_Camera.GET.RenderSpriteScaledRotatedColored(AwardBackPlate,
                    new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset), Col, 0.0f, 1.0f, 0.7f);
                g_Camera.GET.HudRenderWindowTextCentered(AwardMessage, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset), Col, 12);

                // The award picture is drawn twice, 320 pixels left and right of the screen
                // centre, flanking the message.
                Vector2 PicOffset = new Vector2(-320, 0);
                float PicDepth = 1.0f;
                g_Camera.GET.RenderSpriteScaledRotatedColored(AwardPic,
                new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset) + PicOffset, Col, 0.0f, PicDepth, 0.7f);

                g_Camera.GET.RenderSpriteScaledRotatedColored(AwardPic,
                new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f + offset) - PicOffset, Col, 0.0f, PicDepth, 0.7f);
            }
            else
            {
                Col = Color.White;

                g_Camera.GET.HudRenderSpriteScaled(AwardBackPlate, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f), 1.0f);
                g_Camera.GET.HudRenderWindowTextCentered(AwardMessage, Vector2.Zero, Vector2.One, new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f), Col, 12);

                Vector2 PicOffset = new Vector2(-320, 0);
                float PicDepth = 1.0f;
                g_Camera.GET.RenderSpriteScaledRotatedColored(AwardPic,
                new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f) + PicOffset, Col, 0.0f, PicDepth, 0.7f);

                g_Camera.GET.RenderSpriteScaledRotatedColored(AwardPic,
                new Vector2(g_Camera.GET.ScreenSizeDiv2.X, 100.0f) - PicOffset, Col, 0.0f, PicDepth, 0.7f);
            }
        }

        public void CueTutorialText(string in_TutorialText, string in_TutorialTextLine2)
        {
            TutorialMessage1 = in_TutorialText;
            TutorialMessage2 = in_TutorialTextLine2;
            // Restarting the timer at the full duration means a new cue replaces whatever tutorial
            // text was showing.
            TutorialTimer = TutorialMaxTimer;
        }

        public void CueAwardText(string in_AwardText, Texture2D in_AwardPic)
        {
            AwardMessage = in_AwardText;
            // A new cue likewise replaces any award banner in progress and restarts its 10 s run.
            AwardTimer = AwardMaxTimer;

            AwardPic = in_AwardPic;
        }

        #endregion
    }
}
