/*
 * Shows a HUD strip of four icons for the player's quick mod state and lets the gamepad X button
 * cycle that state. Each fresh X press moves Player.GET.QuickModState on from Nuetral to Engine,
 * Shield, Weapon and back, marks the strip active through g_Hud and restarts a three-second
 * cooldown. Update clears IsQuickModActive once the cooldown runs out. Render reads that flag to
 * draw in full colors or to fade toward the 30% alpha colors. The selected icon is drawn enlarged
 * with its name, and the others at normal size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Library.Galaxy_Stuff;
using Library.Helper;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.UI;

namespace Project_Universe_XNA.Source.RadialMenu
{
    public class g_QuickModToggle
    {
        private Texture2D NuetralSprite;
        private Texture2D ShieldSprite;
        private Texture2D WeaponsSprite;
        private Texture2D EngineSprite;

        public Vector2 LeftMostPosition;
        public float Distance;
        Vector2 Pos2;
        Vector2 Pos3;
        Vector2 Pos4;
        Vector2 TextPos;
        Vector2 TextOtherPos;

        Color ActiveSelected;
        Color ActiveDeselected;
        Color InactiveSelected;
        Color InactiveDeselected;

        Color tempSelCol;
        Color tempDesCol;

        /// <summary>
        /// The starting value of 5 is above maxcooldown; each X press resets it to 3 seconds.
        /// </summary>
        float cooldown = 5.0f;
        const float maxcooldown = 3.0f;
        /// <summary>
        /// Per-channel step used each frame when fading toward the inactive colors.
        /// </summary>
        byte fadeSpeed = 6;

        public g_QuickModToggle()
        {
            NuetralSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\RadialWeapon\NuetralSprite");
            ShieldSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\RadialWeapon\ShieldSprite");
            WeaponsSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\RadialWeapon\WeaponSprite");
            EngineSprite = g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>(@"Menu\RadialWeapon\EngineSprite");

            Distance = 64;

            // Centers the strip horizontally. Four icons 64 apart start 1.5 spacings left of
            // screen center, giving X offsets of -96, -32, 32 and 96, and they sit 170 above the
            // bottom of the screen.
            LeftMostPosition = new Vector2(g_Camera.GET.ScreenSizeDiv2.X - (1.5f * Distance), g_Camera.GET.ScreenSizeDiv2.Y * 2 - 170);
            
            ActiveSelected = Color.White;
            ActiveDeselected = Color.DarkGray;
            // The inactive colors are the active ones at 30% alpha.
            InactiveSelected = new Color(ActiveSelected, 0.3f);
            InactiveDeselected = new Color(ActiveDeselected, 0.3f);

            Pos2 = new Vector2(LeftMostPosition.X + Distance, LeftMostPosition.Y);
            Pos3 = new Vector2(LeftMostPosition.X + Distance * 2, LeftMostPosition.Y);
            Pos4 = new Vector2(LeftMostPosition.X + Distance * 3, LeftMostPosition.Y);

            // The label goes one sprite height below the strip; TextOtherPos is the same distance
            // above it, for when Render moves the label over the strip.
            TextPos = new Vector2((LeftMostPosition.X + Distance * 1.5f), (LeftMostPosition.Y + NuetralSprite.Height));
            TextOtherPos = new Vector2((LeftMostPosition.X + Distance * 1.5f), (LeftMostPosition.Y - NuetralSprite.Height));
        }

        public void Update(GameTime in_GameTime)
        {
            // While the strip is inactive, the else branch keeps lowering cooldown below zero;
            // each press sets it back to maxcooldown.
            if (cooldown <= 0 && g_Hud.GET.IsQuickModActive)
            {
                g_Hud.GET.IsQuickModActive = false;
            }
            else
            {
                // Converts this frame's elapsed milliseconds to seconds, so a 16 ms frame
                // subtracts 0.016.
                cooldown -= in_GameTime.ElapsedGameTime.Milliseconds / 1000.0f;
            }

            GamePadButtons gpb = g_Controller.Get.currentGamePadState.Buttons;

            //Move in a clockwise circle
            if(gpb.X == ButtonState.Pressed && g_Controller.Get.previousGamePadState.Buttons.X == ButtonState.Released)
            {
                g_Hud.GET.IsQuickModActive = true;
                cooldown = maxcooldown;
                switch(Player.GET.QuickModState)
                {
                    case e_QuickModState.Nuetral:
                        Player.GET.QuickModState = e_QuickModState.Engine;
                        break;
                    case e_QuickModState.Engine:
                        Player.GET.QuickModState = e_QuickModState.Shield;
                        break;
                    case e_QuickModState.Shield:
                        Player.GET.QuickModState = e_QuickModState.Weapon;
                        break;
                    case e_QuickModState.Weapon:
                        Player.GET.QuickModState = e_QuickModState.Nuetral;
                        break;
                }
            }
        }

        /// <summary>
        /// Color channels are properties and cannot be passed by ref. Each channel is copied to a
        /// byte, stepped toward in_EndColor by g_Math.TweenTowardsByte with in_Amount, and written
        /// back.
        /// </summary>
        public void TweenTowardsColor(ref Color in_Color, Color in_StartColor, Color in_EndColor, byte in_Amount)
        {
            byte r = in_Color.R;
            byte g = in_Color.G;
            byte b = in_Color.B;
            byte a = in_Color.A;

            g_Math.GET.TweenTowardsByte(ref r, in_EndColor.R, in_Amount);
            g_Math.GET.TweenTowardsByte(ref g, in_EndColor.G, in_Amount);
            g_Math.GET.TweenTowardsByte(ref b, in_EndColor.B, in_Amount);
            g_Math.GET.TweenTowardsByte(ref a, in_EndColor.A, in_Amount);

            in_Color.R = r;
            in_Color.G = g;
            in_Color.B = b;
            in_Color.A = a;
        }

        public void Render(Vector2 in_Offset)
        {
            if (g_Hud.GET.IsQuickModActive)
            {
                // While the strip is active the colors snap to full strength every frame, which
                // cancels any fade in progress.
                tempSelCol = ActiveSelected;
                tempDesCol = ActiveDeselected;
            }
            else if (tempSelCol != InactiveSelected)
            {//if were not at the un selected vlaue fade towards it.
                // Only tempSelCol is tested, so tempDesCol fades alongside it and is snapped in
                // the last branch once the selected color arrives.
                TweenTowardsColor(ref tempSelCol, ActiveSelected, InactiveSelected, fadeSpeed);
                TweenTowardsColor(ref tempDesCol, ActiveDeselected, InactiveDeselected, fadeSpeed);
            }
            else
            {//we would be at the right value
                tempSelCol = InactiveSelected;
                tempDesCol = InactiveDeselected;
            }

            // Every icon other than the selected one is drawn at scale 1 in the deselected color;
            // the switch below draws the selected one.
            if(Player.GET.QuickModState != e_QuickModState.Nuetral)
              g_Camera.GET.HudRenderSpriteScaledRotatedColored(NuetralSprite, LeftMostPosition + in_Offset, tempDesCol, 0, 1f);
            
            if (Player.GET.QuickModState != e_QuickModState.Engine)
                g_Camera.GET.HudRenderSpriteScaledRotatedColored(EngineSprite, Pos2 + in_Offset, tempDesCol, 0, 1f);
            
            if (Player.GET.QuickModState != e_QuickModState.Shield)
                g_Camera.GET.HudRenderSpriteScaledRotatedColored(ShieldSprite, Pos3 + in_Offset, tempDesCol, 0, 1f);

             if(Player.GET.QuickModState != e_QuickModState.Weapon)
                g_Camera.GET.HudRenderSpriteScaledRotatedColored(WeaponsSprite, Pos4 + in_Offset, tempDesCol, 0, 1f);

             Vector2 tempTextPos = TextPos;
             // When in_Offset pushes the strip more than 75 down, the label moves above it.
             if(in_Offset.Y > 75)
             {
                 tempTextPos = TextOtherPos;
             }

             // The selected icon is drawn at scale 1.5 over its slot, with its name centered at
             // text scale 8.
             switch(Player.GET.QuickModState)
             {
                 case e_QuickModState.Nuetral:
                     g_Camera.GET.HudRenderSpriteScaledRotatedColored(NuetralSprite, LeftMostPosition + in_Offset, tempSelCol, 0, 1.5f);
                     g_Camera.GET.HudRenderWindowTextCentered("Balanced", tempTextPos + in_Offset, Vector2.One, Vector2.Zero, tempSelCol, 8);
                     break;
                 case e_QuickModState.Engine:
                     g_Camera.GET.HudRenderSpriteScaledRotatedColored(EngineSprite, Pos2 + in_Offset, tempSelCol, 0, 1.5f);
                     g_Camera.GET.HudRenderWindowTextCentered("Engines", tempTextPos + in_Offset, Vector2.One, Vector2.Zero, tempSelCol, 8);
                     break;
                 case e_QuickModState.Shield:
                     g_Camera.GET.HudRenderSpriteScaledRotatedColored(ShieldSprite, Pos3 + in_Offset, tempSelCol, 0, 1.5f);
                     g_Camera.GET.HudRenderWindowTextCentered("Shields", tempTextPos + in_Offset, Vector2.One, Vector2.Zero, tempSelCol, 8);
                     break;
                 case e_QuickModState.Weapon:
                     g_Camera.GET.HudRenderSpriteScaledRotatedColored(WeaponsSprite, Pos4 + in_Offset, tempSelCol, 0, 1.5f);
                     g_Camera.GET.HudRenderWindowTextCentered("Weapons", tempTextPos + in_Offset, Vector2.One, Vector2.Zero, tempSelCol, 8);
                     break;
             }
        }

    }
}
