// The statistics page of the player carousel, between Awards and Ship Details: credits and the figures the awards count (tonnes mined, cargo sold, planets, ships boarded).
namespace Project_Universe_XNA.Menu.Planet
{
    using Microsoft.Xna.Framework;
    using Project_Universe_XNA.Controllers;
    using Project_Universe_XNA.GameManager;
    using Project_Universe_XNA.Players;

    /// <summary>
    /// A statistics page that shows five ValueBoxes and swaps to another window on a shoulder
    /// button or trigger. Its labels are filled from Player.GET when it opens, not each frame.
    /// </summary>
    internal class PlayerShipWindow2 : Window
    {
        readonly ValueBox Credits;
        readonly ValueBox TonnesOfRoids;
        readonly ValueBox TonnesOfCargoSold;
        readonly ValueBox Planets;
        readonly ValueBox ShipsBoarded;

        public PlayerShipWindow2()
            : base(Vector2.Zero, "\n\nStatistics", "Background3", "PlayerStats")
        {
            this.Type = e_WindowType.PLAYERSTATSWINDOW1;

            // Positions are in 32nds of the window size. With a 640 by 480 window, x_off is 20 and
            // y_off is 15, so Credits sits at (320, 150) relative to the window.
            float x_off = this.Size.X / 32;
            float y_off = this.Size.Y / 32;

            // OpenWindow overwrites the second label "99999" with the player's real figures each
            // time the window opens.
            this.Credits = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 10f), "Credits:", "99999", "ValueButtonLong");
            this.TonnesOfRoids = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 16f), "Tonnes Mined:", "99999", "ValueButtonLong");
            this.TonnesOfCargoSold = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 16f), "Cargo Sold:", "99999", "ValueButtonLong");
            this.Planets = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 22f), "Planets:", "99999", "ValueButtonLong");
            this.ShipsBoarded = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 22f), "Ships Boarded:", "99999", "ValueButtonLong");
        }

        public override void Update()
        {
            if (!this.IsActive)
                return;

            base.Update();

            // No swap happens while HackTimer is above zero, and each swap sets it to
            // HackTimerMax, so the window cannot swap again until HackTimer is back at zero or
            // below.
            if (g_Controller.Get.HackTimer <= 0)
            {
                if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                {
                    // Pressed now and Released in the previous state means the press began this
                    // frame, so holding the button swaps once, not every frame.
                    if (g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Released)
                    {
                        this.SwapWindow(e_WindowType.ACHIEVEMENTSWINDOW);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
                if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Released)
                    {
                        this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW2);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
            }
            // HackTimer is checked again because a shoulder swap above may have just set it; this
            // keeps a trigger from swapping a second time in the same frame.
            if (g_Controller.Get.HackTimer <= 0)
            {
                if (g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                {
                    // A trigger fires only when it crosses 0.5 upward. A previous 0.3 and a
                    // current 0.8 swaps, but a previous 0.5 does not, and neither does a current
                    // value of exactly 0.5.
                    if (g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                    {
                        this.SwapWindow(e_WindowType.ACHIEVEMENTSWINDOW);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
                if (g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
                {
                    if (g_Controller.Get.previousGamePadState.Triggers.Right < 0.5f)
                    {
                        this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW2);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
            }

            // The boxes are placed relative to the window, so they take its current position every
            // frame.
            this.Credits.Update(this.Position);
            this.TonnesOfRoids.Update(this.Position);
            this.TonnesOfCargoSold.Update(this.Position);
            this.Planets.Update(this.Position);
            this.ShipsBoarded.Update(this.Position);
        }

        public override void Render()
        {
            if (!this.IsActive)
                return;

            base.Render();

            this.Credits.RenderMergeLabels();
            this.TonnesOfRoids.RenderMergeLabels();
            this.TonnesOfCargoSold.RenderMergeLabels();
            this.Planets.RenderMergeLabels();
            this.ShipsBoarded.RenderMergeLabels();
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            this.OpenWindowReal(in_CalledBy);

            // Values are read once per opening, and tonnes get a "t" suffix, so 120 shows as
            // "120t".
            this.Credits.ChangeSecondaryLabel(Player.GET.Credits.ToString());
            this.TonnesOfRoids.ChangeSecondaryLabel(Player.GET.AwardData.TonnesOfRoids + "t");
            this.TonnesOfCargoSold.ChangeSecondaryLabel(Player.GET.AwardData.TonnesOfCargoSold + "t");
            this.Planets.ChangeSecondaryLabel(Player.GET.AwardData.Planets.ToString());
            this.ShipsBoarded.ChangeSecondaryLabel(Player.GET.AwardData.ShipsBoarded.ToString());
        }

        /// <summary>
        /// Nothing needs resetting here, as OpenWindow rewrites every label.
        /// </summary>
        public override void CleanWindow()
        {
        }

        public override void CloseWindow()
        {
            this.IsActive = false;
            // Closing returns to play: the game state is set to in-game before ChangeWindow is
            // given the caller and GAMELOOP.
            g_GameStateManager.GET.SetInGameState();
            g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.GAMELOOP);
        }
    }
}
