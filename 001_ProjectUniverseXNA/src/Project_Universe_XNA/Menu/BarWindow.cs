/*
 * Shows the bar intro window over the game loop. OpenWindow clears the HUD, starts the bar menu
 * cue and activates the window, and each active Update watches for a menu press of A. Closing
 * stops that cue if it is not disposed, returns the game state to in-game, and removes nearby
 * physics bodies and geoms that are not the player, a planet, a planetary object, an ally or an
 * enemy. It then switches to the game-loop window. CloseWindow reads the cue that OpenWindow
 * stores, so the window has to be opened before it is closed.
 */
using FarseerGames.FarseerPhysics.Collisions;
using Library.Constants;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Physicss;
using Project_Universe_XNA.UI;

namespace Project_Universe_XNA.Menu
{
    class BarWindow : Window
    {
        /// <summary>
        /// Set only in OpenWindow from Play3DCue and stopped in CloseWindow, so it holds nothing
        /// until the window is first opened.
        /// </summary>
        Cue BarAudio;
        readonly TextBox myTextbox;
        public BarWindow()
            : base(Vector2.Zero, "Welcome to Project Delta!", "Bar/IntroWindow",null)
        {
            Type = e_WindowType.BARMENU;
            WhoCalledMe = e_WindowType.GAMELOOP;
            // Moves the window 150 units right of where the base constructor placed it; the text
            // box is built after this so it starts at the shifted position.
            Position.X += 150f;
            myTextbox = new TextBox(this.Position, this.Size, new Vector2(Size.X / 2, Size.Y / 4), "Bar", "IntroWindow", 9);
            myTextbox.ChangeText(' '.ToString());
        }     
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();
                myTextbox.Update(this.Position);
                // One menu press of A closes the window, which changes the game state and the
                // active window within this same update.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    CloseWindow();
                }
            }
        }
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();
                myTextbox.Render(false);
            }
        }
        public override void CleanWindow()
        {
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }
        public override void CloseWindow()
        {
            if (!BarAudio.IsDisposed)
            BarAudio.Stop(AudioStopOptions.AsAuthored);
            IsActive = false;
            g_GameStateManager.GET.SetInGameState();
            // The box spans -200 to 200 on both axes, so a geom at (150, -50) is removed unless
            // its type is one of the five excluded ones, while one at (250, 0) stays.
            Vector2 MIN = new Vector2(-200, -200);
            Vector2 MAX = new Vector2(200, 200);
            AABB BoundingBox = new AABB(ref MIN, ref MAX);
            foreach (Geom geom in g_Physics.GET.PhysicsSimulator.GeomList)
            {
                if (BoundingBox.Contains(geom.Position) &&
                    geom.MyObjectType != FarseerGames.FarseerPhysics.Collisions.PUGameTypes.PLAYER
                    && geom.MyObjectType != FarseerGames.FarseerPhysics.Collisions.PUGameTypes.PLANET
                    && geom.MyObjectType != FarseerGames.FarseerPhysics.Collisions.PUGameTypes.PLANETARY
                    && geom.MyObjectType != FarseerGames.FarseerPhysics.Collisions.PUGameTypes.ALLY
                     && geom.MyObjectType != FarseerGames.FarseerPhysics.Collisions.PUGameTypes.ENEMY)
                {
                    g_Physics.GET.PhysicsSimulator.Remove(geom.Body);
                    g_Physics.GET.PhysicsSimulator.Remove(geom);
                }
            }
            g_WindowManager.GET.ChangeWindow(e_WindowType.GAMELOOP, e_WindowType.TWEAKMENU);
        }
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // The HUD is reset before the cue starts and the window becomes active.
            g_Hud.GET.ResetInterface();
            BarAudio = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuBar);
            OpenWindowReal(in_CalledBy);
        }
    }  
}
