/*
 * Shows awards from g_Award in a grid of two columns and five rows. An earned award is drawn at
 * full brightness with its own picture; one not yet earned is greyed out with a placeholder icon.
 * Update switches to neighbouring windows on a fresh shoulder-button press or trigger pull.
 * CloseWindow returns to in-game state through g_WindowManager.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Project_Universe_XNA.Menu
{
    class AchievementsWindow : Window
    {
        
        /// <summary>
        /// Horizontal offset of the award icon from its plate. With the extra -16 added in Render,
        /// the icon sits 126 pixels left of the plate position.
        /// </summary>
        const float IconSpacing = -110f;
        Texture2D AchievementSprite;
        Texture2D AchievmentPlateSprite;
        /// <summary>
        /// Plates start at FirstSpacing and step by TileSpacing: 350 across per column and 80 down
        /// per row.
        /// </summary>
        Vector2 TileSpacing;
        Vector2 FirstSpacing;

        public AchievementsWindow()
            : base(Vector2.Zero, "\n\nAwards", "Background2", "PlayerStats")
        {
            Type = e_WindowType.ACHIEVEMENTSWINDOW;
            // The default caller until OpenWindow supplies one; CloseWindow passes it to
            // ChangeWindow.
            WhoCalledMe = e_WindowType.PAUSEMENU;
            AchievementSprite = Project_Universe_XNA.ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//Achievements//Dummy");
            AchievmentPlateSprite = Project_Universe_XNA.ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//Achievements//Backplate");
            TileSpacing = new Vector2(350, 80);
            FirstSpacing = new Vector2(310, 240);
        }

        /// <summary>
        /// Does nothing unless the window is active. A swap needs a fresh input: the current state
        /// must be pressed while the previous state was released.
        /// </summary>
        public override void Update()
        {
            if (IsActive == true)
            {
                base.Update();
                // HackTimer must have run out. A swap resets it to HackTimerMax, so the trigger
                // block below is skipped in the same call.
                if (Controllers.g_Controller.Get.HackTimer <= 0)
                {
                    if (Controllers.g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                        {
                            SwapWindow(e_WindowType.CARGOWINDOW);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                    if (Controllers.g_Controller.Get.currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                        {
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW1);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                }
                if (Controllers.g_Controller.Get.HackTimer <= 0)
                {
                    // A trigger counts when it rises past 0.5 between the previous and current
                    // states. For example, 0.3 followed by 0.8 swaps, but 0.8 held over two calls
                    // does not, and a previous value of exactly 0.5 never counts.
                    if (Controllers.g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                        {
                            SwapWindow(e_WindowType.CARGOWINDOW);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                    if (Controllers.g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
                    {
                        if (Controllers.g_Controller.Get.previousGamePadState.Triggers.Right < 0.5f)
                        {
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW1);
                            Controllers.g_Controller.Get.HackTimer = Controllers.g_Controller.Get.HackTimerMax;
                        }
                    }
                }  
            }
        }

        public override void Render()
        {
            if (IsActive == false)
                return;
            base.Render();
            // The award index is row + col × 5, so awards 0–4 fill the left column and 5–9 the
            // right, and AwardsToGet needs at least ten entries. Example: col 1, row 2 is award 7,
            // with its plate at (310+350, 240+160) = (660, 400).
            for (int col = 0; col < 2; col++)
            {
                for (int row = 0; row < 5; row++)
                {
                    Color MyColor = new Color(255, 255, 255, 255);
                    // Awards not yet earned are tinted grey, 80 on each colour channel.
                    if (Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].HasGot == false)
                        MyColor = new Color(80, 80, 80, 255);
                    Cameras.g_Camera.GET.HudRenderSprite(AchievmentPlateSprite, FirstSpacing + new Vector2(col * TileSpacing.X, row * TileSpacing.Y), MyColor);
                    if (Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].HasGot == true)
                        Cameras.g_Camera.GET.HudRenderSprite(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].MyPic, FirstSpacing + new Vector2(col * TileSpacing.X + IconSpacing, row * TileSpacing.Y) + new Vector2(-16f, 0), MyColor);
                    else
                        Cameras.g_Camera.GET.HudRenderSprite(AchievementSprite, FirstSpacing + new Vector2(col * TileSpacing.X + IconSpacing, row * TileSpacing.Y) + new Vector2(-16f, 0), MyColor);
                    Cameras.g_Camera.GET.HudRenderTextCodeBox(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].Name, FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y - 28), 1f, MyColor);
                    // When the second part is empty, the description is drawn as one line at +10.
                    // Otherwise the two parts go at 0 and +16, so DiscriptionParts needs at least
                    // two entries.
                    if (String.IsNullOrEmpty(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].DiscriptionParts[1]))
                        Cameras.g_Camera.GET.HudRenderTextCodeBox(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].DiscriptionParts[0], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 10), 0.6f, MyColor);
                    else
                    {
                        Cameras.g_Camera.GET.HudRenderTextCodeBox(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].DiscriptionParts[0], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 0), 0.6f, MyColor);
                        Cameras.g_Camera.GET.HudRenderTextCodeBox(Zombies.Awards.g_Award.GET.AwardsToGet[row + col * 5].DiscriptionParts[1], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 16), 0.6f, MyColor);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the caller, so a CloseWindow with no OpenWindow in between passes UNSET.
        /// </summary>
        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        /// <summary>
        /// Sets in-game state before calling ChangeWindow with WhoCalledMe and GAMELOOP.
        /// </summary>
        public override void CloseWindow()
        {
            IsActive = false;
            GameManager.g_GameStateManager.GET.SetInGameState();
            g_WindowManager.GET.ChangeWindow(WhoCalledMe,
                                                e_WindowType.GAMELOOP);
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }

    }
}
