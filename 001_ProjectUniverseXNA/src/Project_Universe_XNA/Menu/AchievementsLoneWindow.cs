/*
 * Draws the awards screen as a grid of ten plates in two columns of five. Locked awards are tinted
 * grey and show a placeholder icon in place of their picture. Closing the screen puts the game
 * back into play state and hands control to the window that opened it.
 */
using Library.Galaxy_Stuff;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.GameManager;
using System;
using Zombies.Awards;

namespace Project_Universe_XNA.Menu
{
    class AchievementsLoneWindow : Window
    {
        /// <summary>
        /// Horizontal offset of the award icon from its plate; a further -16 is added at draw time,
        /// for -126 in all.
        /// </summary>
        const float IconSpacing = -110f;

        Texture2D AchievementSprite;
        Texture2D AchievmentPlateSprite;
        Vector2 TileSpacing;
        Vector2 FirstSpacing;

        public AchievementsLoneWindow()
            : base(Vector2.Zero, "Awards", "Background", "PlayerStats")
        {
            Type = e_WindowType.ACHIEVEMENTSLONEWINDOW;
            WhoCalledMe = e_WindowType.PAUSEMENU;

            AchievementSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//Achievements//Dummy");
            AchievmentPlateSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//Achievements//Backplate");
            // A column step of 350 and a row step of 80 pixels are added to FirstSpacing for each
            // plate.
            TileSpacing = new Vector2(350f, 80f);
            FirstSpacing = new Vector2(310f, 240f);
        }

        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
            }
        }

        public override void Render()
        {
            if (!IsActive)
            {
                return;
            }
            base.Render();

            // 10/5 gives two columns, and the award index is row + col*5, so column 0 shows awards
            // 0 to 4 and column 1 shows 5 to 9; AwardsToGet needs at least ten entries. For col 1,
            // row 2 the index is 7 and the plate sits at (310+350, 240+160) = (660, 400).
            for (int col = 0; col < 10/5; col++)
            {
                for (int row = 0; row < 5; row++)
                {
                    Color BlendColour = new Color((byte)255, (byte)255, (byte)255, (byte)255);
                    if (g_Award.GET.AwardsToGet[row + (col * 5)].HasGot == false)
                    {
                        // Unearned awards are drawn with a dark grey tint, which is used for the
                        // plate, the icon and the text alike.
                        BlendColour = new Color((byte)80, (byte)80, (byte)80, (byte)255);
                    }

                    g_Camera.GET.HudRenderSprite(AchievmentPlateSprite, FirstSpacing + new Vector2(col * TileSpacing.X, row * TileSpacing.Y), BlendColour);

                    if (g_Award.GET.AwardsToGet[row + (col * 5)].HasGot)
                    {
                        g_Camera.GET.HudRenderSprite(g_Award.GET.AwardsToGet[row + (col * 5)].MyPic, FirstSpacing + new Vector2(col * TileSpacing.X + IconSpacing, row * TileSpacing.Y) + (new Vector2(-16, 0)), BlendColour);
                    }
                    else
                    {
                        g_Camera.GET.HudRenderSprite(AchievementSprite, FirstSpacing + new Vector2(col * TileSpacing.X + IconSpacing, row * TileSpacing.Y) + (new Vector2(-16, 0)), BlendColour);
                    }

                    g_Camera.GET.HudRenderTextCodeBox(g_Award.GET.AwardsToGet[row + (col * 5)].Name, FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y - 28), 1f, BlendColour);

                    // When the second description line is empty, the first is drawn alone at +10
                    // so it sits centred; otherwise the two lines go at +0 and +16. Either way
                    // DiscriptionParts must hold at least two entries.
                    if (string.IsNullOrEmpty(g_Award.GET.AwardsToGet[row + (col * 5)].DiscriptionParts[1]) == true)
                    {
                        g_Camera.GET.HudRenderTextCodeBox(g_Award.GET.AwardsToGet[row + (col * 5)].DiscriptionParts[0], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 10), 0.6f, BlendColour);
                    }
                    else
                    {
                        g_Camera.GET.HudRenderTextCodeBox(g_Award.GET.AwardsToGet[row + (col * 5)].DiscriptionParts[0], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 0), 0.6f, BlendColour);
                        g_Camera.GET.HudRenderTextCodeBox(g_Award.GET.AwardsToGet[row + (col * 5)].DiscriptionParts[1], FirstSpacing + new Vector2(col * TileSpacing.X - 80, row * TileSpacing.Y + 16), 0.6f, BlendColour);
                    }
                }
            }
        }

        public override void CleanWindow()
        {
            // Forgets which window opened this one and deactivates it without touching the game
            // state, unlike CloseWindow.
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            // Restores the in-game state before switching windows, then returns to the caller,
            // passing the pause menu as the second argument.
            g_GameStateManager.GET.SetInGameState();
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.PAUSEMENU);
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);
        }
    }
}
