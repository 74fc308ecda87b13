/*
 * Shows the player ship's mounted weapons as a grid of up to four turret rows and seven cannon
 * rows, each made of a name box, a damage box and a fire-rate/accuracy box. The constructor lays
 * out all thirty-three boxes once. OpenWindow resets the name and damage labels to the UNSET
 * marker, then walks the ship's MountedWeapons and fills rows from the top, giving each stacked
 * copy of a weapon its own row. Render draws a row only when its name box no longer reads UNSET,
 * so the name label doubles as the row's visibility flag. Update passes the window position to
 * every box and lets the shoulder buttons or triggers swap to neighbouring windows, gated by the
 * shared HackTimer on g_Controller.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.GameManager;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.ProjectDelta;

namespace Project_Universe_XNA.Menu.Planet
{
    /// <summary>
    /// Windows switch between one another through SwapWindow with an e_WindowType. This one
    /// identifies itself as PLAYERSTATSWINDOW3 and sits between PLAYERSTATSWINDOW2 on the left and
    /// PLAYERHISTORY on the right.
    /// </summary>
    class PlayerShipWindow3 : Window
    {
        #region Data Members

        /// <summary>
        /// Marker text meaning a row holds no weapon. Render compares against it by string value,
        /// so any name box whose label equals this text is treated as empty and its row stays
        /// hidden.
        /// </summary>
        public const string UNSET = "UNSET";
        /// <summary>
        /// Name boxes of the four turret rows, top to bottom. The name box's label decides whether
        /// its whole row is drawn.
        /// </summary>
        private readonly ValueBox Turret1;
        private readonly ValueBox Turret2;
        private readonly ValueBox Turret3;
        private readonly ValueBox Turret4;
        /// <summary>
        /// Name boxes of the seven cannon rows, top to bottom, filled from weapons whose location
        /// is Right.
        /// </summary>
        private readonly ValueBox Cannon1;
        private readonly ValueBox Cannon2;
        private readonly ValueBox Cannon3;
        private readonly ValueBox Cannon4;
        private readonly ValueBox Cannon5;
        private readonly ValueBox Cannon6;
        private readonly ValueBox Cannon7;
        /// <summary>
        /// Damage boxes, one per row in the same order. Each shows the bullet's Damage and
        /// ArmourDamage truncated to whole numbers.
        /// </summary>
        private readonly ValueBox Turret1Damage;
        private readonly ValueBox Turret2Damage;
        private readonly ValueBox Turret3Damage;
        private readonly ValueBox Turret4Damage;
        private readonly ValueBox Cannon1Damage;
        private readonly ValueBox Cannon2Damage;
        private readonly ValueBox Cannon3Damage;
        private readonly ValueBox Cannon4Damage;
        private readonly ValueBox Cannon5Damage;
        private readonly ValueBox Cannon6Damage;
        private readonly ValueBox Cannon7Damage;
        /// <summary>
        /// Third-column boxes, one per row. The first label is the fire rate per second and the
        /// second is 100 minus the weapon's Accuracy as a whole percentage. They are never reset to
        /// UNSET, because rows are shown or hidden only through the name boxes.
        /// </summary>
        private readonly ValueBox Turret1Accuracy;
        private readonly ValueBox Turret2Accuracy;
        private readonly ValueBox Turret3Accuracy;
        private readonly ValueBox Turret4Accuracy;
        private readonly ValueBox Cannon1Accuracy;
        private readonly ValueBox Cannon2Accuracy;
        private readonly ValueBox Cannon3Accuracy;
        private readonly ValueBox Cannon4Accuracy;
        private readonly ValueBox Cannon5Accuracy;
        private readonly ValueBox Cannon6Accuracy;
        private readonly ValueBox Cannon7Accuracy;

        #endregion

        /// <summary>
        /// The base window is placed at the origin with the Background5 texture, and the title has
        /// two line breaks before the word Weapons.
        /// </summary>
        public PlayerShipWindow3() : base(Vector2.Zero, "\n\nWeapons", "Background5", "PlayerStats")
        {
            Type = e_WindowType.PLAYERSTATSWINDOW3;

            // Positions use a 32 by 32 grid of the window's own Size, so the layout scales with
            // it. For a 640 by 480 window, UnitX is 20 and UnitY is 15, and SecondPromptOffset
            // adds 82.5 pixels to every row.
            float UnitX = Size.X / 32;
            float UnitY = Size.Y / 32;
            float SecondPromptOffset = UnitY * 5.5f;

            // Establish the ValueBoxes and set the string value
            //Turret 1-4, Cannon 1-7 Each have their own variables to prevent a irritating glitch involving highlighted buttons transferring between frames.
            Turret1 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 4 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            // Turret rows step down two grid units each, from 4 to 10. In the 640 by 480 example
            // Turret1 lands at (140, 142.5) and Turret4 at (140, 232.5).
            Turret2 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 6 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Turret3 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 8 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Turret4 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 10 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");

            // Cannon rows begin at 14 units, which leaves a four-unit gap after the last turret
            // row at 10. In the 640 by 480 example Cannon1 sits at y = 210 + 82.5 = 292.5 and
            // Cannon7 at y = 390 + 82.5 = 472.5.
            Cannon1 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 14 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon2 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 16 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon3 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 18 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon4 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 20 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon5 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 22 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon6 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 24 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");
            Cannon7 = new ValueBox(Size, new Vector2(UnitX * 7, UnitY * 26 + SecondPromptOffset), UNSET, " ", "ValueButtonLongSlim");

            // Damage column at x = 15 units. The constructor strings differ between turret and
            // cannon rows, but ChangeBothLabels overwrites both labels before any row becomes
            // visible.
            Turret1Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 4 + SecondPromptOffset), "dam", " ", "ValueButtonLong");
            Turret2Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 6 + SecondPromptOffset), "dam", " ", "ValueButtonLong");
            Turret3Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 8 + SecondPromptOffset), "dam", " ", "ValueButtonLong");
            Turret4Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 10 + SecondPromptOffset), "dam", " ", "ValueButtonLong");
            Cannon1Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 14 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon2Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 16 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon3Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 18 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon4Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 20 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon5Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 22 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon6Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 24 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");
            Cannon7Damage = new ValueBox(Size, new Vector2(UnitX * 15, UnitY * 26 + SecondPromptOffset), "dam", "dam ", "ValueButtonLong");

            // Accuracy column at x = 26 units, with null passed as the second string. Its labels
            // are filled by ChangeBothLabels at the same moment as the matching name box.
            Turret1Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 4 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Turret2Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 6 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Turret3Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 8 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Turret4Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 10 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon1Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 14 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon2Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 16 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon3Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 18 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon4Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 20 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon5Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 22 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon6Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 24 + SecondPromptOffset), "accu", null, "ValueButtonLong");
            Cannon7Accuracy = new ValueBox(Size, new Vector2(UnitX * 26, UnitY * 26 + SecondPromptOffset), "accu", null, "ValueButtonLong");

        }

        #region Updates

        /// <summary>
        /// Runs only while the window is active. Labels are never refreshed here, so the rows keep
        /// whatever OpenWindow wrote until the window is opened again.
        /// </summary>
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                // Swaps are taken only while HackTimer is zero or below. Each swap sets the timer
                // to HackTimerMax, which holds off further swaps while it stays above zero.
                if (g_Controller.Get.HackTimer <= 0.0f)
                {
                    // Exit Shortcut :: Shoulder
                    if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        // Edge detection: the swap fires only on the frame the button goes from
                        // released to pressed, not on every frame it is held.
                        if (g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                        {
                            // Left moves back to the second stats window.
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW2);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }

                    if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        if (g_Controller.Get.previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                        {

                            // Right moves on to the history window.
                            SwapWindow(e_WindowType.PLAYERHISTORY);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }

                }

                // The timer is checked again after the shoulder block. If a shoulder press has
                // just set HackTimer to a positive HackTimerMax, the triggers cannot swap a second
                // time in the same frame.
                if (g_Controller.Get.HackTimer <= 0.0f)
                {
                    // Exit Shortcut :: Trigger
                    if (g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                    {
                        // A swap needs the trigger above 0.5 now and below 0.5 in the previous
                        // frame, so holding it down does not repeat the swap.
                        if (g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                        {
                            SwapWindow(e_WindowType.PLAYERSTATSWINDOW2);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }

                    if (g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
                    {
                        if (g_Controller.Get.previousGamePadState.Triggers.Right < 0.5f)
                        {
                            SwapWindow(e_WindowType.PLAYERHISTORY);
                            g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                        }
                    }
                }

                // Each box is updated against the window's Position every frame, whether or not
                // its row is shown.
                Turret1.Update(Position);
                Turret2.Update(Position);
                Turret3.Update(Position);
                Turret4.Update(Position);
                Cannon1.Update(Position);
                Cannon2.Update(Position);
                Cannon3.Update(Position);
                Cannon4.Update(Position);
                Cannon5.Update(Position);
                Cannon6.Update(Position);
                Cannon7.Update(Position);
                Turret1Damage.Update(Position);
                Turret2Damage.Update(Position);
                Turret3Damage.Update(Position);
                Turret4Damage.Update(Position);
                Cannon1Damage.Update(Position);
                Cannon2Damage.Update(Position);
                Cannon3Damage.Update(Position);
                Cannon4Damage.Update(Position);
                Cannon5Damage.Update(Position);
                Cannon6Damage.Update(Position);
                Cannon7Damage.Update(Position);
                Turret1Accuracy.Update(Position);
                Turret2Accuracy.Update(Position);
                Turret3Accuracy.Update(Position);
                Turret4Accuracy.Update(Position);
                Cannon1Accuracy.Update(Position);
                Cannon2Accuracy.Update(Position);
                Cannon3Accuracy.Update(Position);
                Cannon4Accuracy.Update(Position);
                Cannon5Accuracy.Update(Position);
                Cannon6Accuracy.Update(Position);
                Cannon7Accuracy.Update(Position);
            }
        }

        /// <summary>
        /// base.Render runs before any box is drawn, so the window background sits under the rows.
        /// </summary>
        public override void Render()
        {
            if (IsActive)
            {
                base.Render();

                // A row is drawn only as a whole. The name, damage and accuracy boxes appear
                // together once OpenWindow has written a weapon name into the name box.
                if (Turret1.PrimaryLabel != UNSET)
                {
                    Turret1.Render();
                    Turret1Damage.Render();
                    Turret1Accuracy.Render();
                }
                if (Turret2.PrimaryLabel != UNSET)
                {
                    Turret2.Render();
                    Turret2Damage.Render();
                    Turret2Accuracy.Render();
                }
                if (Turret3.PrimaryLabel != UNSET)
                {
                    Turret3.Render();
                    Turret3Damage.Render();
                    Turret3Accuracy.Render();
                }
                if (Turret4.PrimaryLabel != UNSET)
                {
                    Turret4.Render();
                    Turret4Damage.Render();
                    Turret4Accuracy.Render();
                }
                // Cannon rows follow the same rule. After OpenWindow the filled rows form one
                // unbroken block starting at Cannon1, because each weapon takes the first row
                // still reading UNSET.
                if (Cannon1.PrimaryLabel != UNSET)
                {
                    Cannon1.Render();
                    Cannon1Damage.Render();
                    Cannon1Accuracy.Render();
                }
                if (Cannon2.PrimaryLabel != UNSET)
                {
                    Cannon2.Render();
                    Cannon2Damage.Render();
                    Cannon2Accuracy.Render();
                }
                if (Cannon3.PrimaryLabel != UNSET)
                {
                    Cannon3.Render();
                    Cannon3Damage.Render();
                    Cannon3Accuracy.Render();
                }
                if (Cannon4.PrimaryLabel != UNSET)
                {
                    Cannon4.Render();
                    Cannon4Damage.Render();
                    Cannon4Accuracy.Render();
                }
                if (Cannon5.PrimaryLabel != UNSET)
                {
                    Cannon5.Render();
                    Cannon5Damage.Render();
                    Cannon5Accuracy.Render();
                }
                if (Cannon6.PrimaryLabel != UNSET)
                {
                    Cannon6.Render();
                    Cannon6Damage.Render();
                    Cannon6Accuracy.Render();
                }
                if (Cannon7.PrimaryLabel != UNSET)
                {
                    Cannon7.Render();
                    Cannon7Damage.Render();
                    Cannon7Accuracy.Render();
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the rows from the player's current ship every time the window opens, after the
        /// base opening step in OpenWindowReal has run with the caller.
        /// </summary>
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            OpenWindowReal(in_CalledBy);

            var TurretSlots = Player.GET.MyShip.Weapons.CenterSlots;
            var CannonSlots = Player.GET.MyShip.Weapons.RightSlots;

            // NOTE: IF MODIFIED, DON'T FORGET TO MODIFY THE STRING(s) IN THE CONSTRUCTOR!
            Turret1.ChangeLabel(UNSET);
            Turret2.ChangeLabel(UNSET);
            Turret3.ChangeLabel(UNSET);
            Turret4.ChangeLabel(UNSET);
            Cannon1.ChangeLabel(UNSET);
            Cannon2.ChangeLabel(UNSET);
            Cannon3.ChangeLabel(UNSET);
            Cannon4.ChangeLabel(UNSET);
            Cannon5.ChangeLabel(UNSET);
            Cannon6.ChangeLabel(UNSET);
            Cannon7.ChangeLabel(UNSET);
            // Damage boxes are reset too. Accuracy boxes are left as they were, because every
            // branch that names a row rewrites its accuracy in the same step, and rows with an
            // UNSET name are not drawn.
            Turret1Damage.ChangeLabel(UNSET);
            Turret2Damage.ChangeLabel(UNSET);
            Turret3Damage.ChangeLabel(UNSET);
            Turret4Damage.ChangeLabel(UNSET);
            Cannon1Damage.ChangeLabel(UNSET);
            Cannon2Damage.ChangeLabel(UNSET);
            Cannon3Damage.ChangeLabel(UNSET);
            Cannon4Damage.ChangeLabel(UNSET);
            Cannon5Damage.ChangeLabel(UNSET);
            Cannon6Damage.ChangeLabel(UNSET);
            Cannon7Damage.ChangeLabel(UNSET);

            // MoreToList means the current weapon still has stacked copies that need another row.
            // Listed counts how many rows that weapon has filled so far. Both are reset at the
            // start of each case, so they describe only the weapon at index i.
            bool MoreToList = false;
            int Listed = 0;
            // Weapons are placed in array order, so earlier entries take the upper rows. Locations
            // other than Right and Turret match no case and are not listed.
            for (int i = 0; i < Player.GET.MyShip.Weapons.MountedWeapons.Length; i++)
            {
                switch (Player.GET.MyShip.Weapons.MountedWeapons[i].WeaponLocation)
                {
                    // Right-mounted weapons go into the cannon rows. The first row still reading
                    // UNSET receives the weapon, and each further copy in the stack claims the
                    // next row down.
                    case Library.Galaxy_Stuff.e_WeaponLocation.Right:
                        {
                            // If we can reach this for one, we can reach this for all.
                            MoreToList = false;
                            Listed = 0;
                            // The break in the else branch leaves the switch, not the for loop, so
                            // control moves on to the next mounted weapon.
                            if (Cannon1.PrimaryLabel == UNSET)
                            {
                                // The displayed name comes from the weapon type through
                                // g_EnumTranslator.
                                Cannon1.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                // Both damage figures are cast to int, which drops the fraction
                                // toward zero: a Damage of 12.7 shows as 12.
                                Cannon1Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                // Fire rate is rounded to two decimals, so 1.666 shots per second
                                // shows as 1.67. The second label is 100 minus Accuracy,
                                // truncated, so an Accuracy of 12.5 gives 87%. Both values use
                                // ToString with the current culture, so the decimal separator
                                // follows that culture.
                                Cannon1Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                // The pre-increment counts this row before comparing. With
                                // StackQuantity 2, Listed becomes 1 and 2 > 1 asks for another
                                // row. A stack of 1, or of 0, stops after this single row.
                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { break; }
                            }

                            // Trace: weapon A with StackQuantity 2 fills Cannon1 and Cannon2.
                            // Weapon B with StackQuantity 1 then skips both filled rows with
                            // MoreToList false, fills Cannon3, and stops with Listed at 1.
                            if (Cannon2.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon2.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon2Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon2Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { MoreToList = false; break; }
                            }

                            if (Cannon3.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon3.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon3Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon3Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { MoreToList = false; break; }
                            }

                            if (Cannon4.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon4.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon4Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon4Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { MoreToList = false; break; }
                            }

                            if (Cannon5.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon5.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon5Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon5Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { MoreToList = false; break; }
                            }

                            if (Cannon6.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon6.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon6Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon6Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");
                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { MoreToList = false; break; }
                            }

                            // The last cannon row has no stack check, so the case ends once it is
                            // filled. Copies or weapons beyond seven Right rows get no row on this
                            // screen. If all seven rows are already taken, a weapon passes every
                            // test without changing anything.
                            if (Cannon7.PrimaryLabel == UNSET || MoreToList)
                            {
                                Cannon7.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Cannon7Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Cannon7Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");
                            }
                            // Ends the Right case after the seventh row, or when a weapon found
                            // every row taken.
                            break;
                        }

                    // Turret-mounted weapons fill the four turret rows with the same top-down,
                    // one-row-per-copy rule as the cannon rows.
                    case Library.Galaxy_Stuff.e_WeaponLocation.Turret:
                        {
                            // If we can reach this for one, we can reach this for all.
                            MoreToList = false;
                            Listed = 0;
                            if (Turret1.PrimaryLabel == UNSET)
                            {
                                Turret1.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Turret1Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Turret1Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                // Unlike the cannon branch, this else does not clear MoreToList
                                // before breaking. The outcome is the same, because the break
                                // leaves the case and the flag is reset for the next weapon.
                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { break; }
                            }

                            if (Turret2.PrimaryLabel == UNSET || MoreToList)
                            {
                                Turret2.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Turret2Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Turret2Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { break; }
                            }

                            if (Turret3.PrimaryLabel == UNSET || MoreToList)
                            {
                                Turret3.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Turret3Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Turret3Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");

                                if (Player.GET.MyShip.Weapons.MountedWeapons[i].StackQuantity > ++Listed) { MoreToList = true; }
                                else { break; }
                            }

                            // Fourth and last turret row, with no stack check, so at most four
                            // turret entries are shown.
                            if (Turret4.PrimaryLabel == UNSET || MoreToList)
                            {
                                Turret4.ChangeLabel(g_EnumTranslator.GetWeaponName(Player.GET.MyShip.Weapons.MountedWeapons[i].GetWeaponType()));
                                Turret4Damage.ChangeBothLabels(((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.Damage).ToString(), ((int)Player.GET.MyShip.Weapons.MountedWeapons[i].BulletReference.ArmourDamage).ToString());
                                Turret4Accuracy.ChangeBothLabels(Math.Round(Player.GET.MyShip.Weapons.MountedWeapons[i].GetFireRatePerSecondFloat(), 2).ToString(), ((int)(100.0f - Player.GET.MyShip.Weapons.MountedWeapons[i].Accuracy)).ToString() + "%");
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Does nothing when the window is cleaned; the rows are instead reset at the start of
        /// OpenWindow.
        /// </summary>
        public override void CleanWindow()
        {
        }

        //Fires after we close the window
        public override void CloseWindow()
        {
            // Marks the window inactive first, so its Update and Render do nothing from the next
            // call on.
            IsActive = false;
            //This is now the default in unless a window is called by somewhere else.
            g_GameStateManager.GET.SetInGameState();
            // After the game state has been switched to in-game, passes the window recorded as the
            // caller together with GAMELOOP to the window manager.
            g_WindowManager.GET.ChangeWindow(WhoCalledMe, e_WindowType.GAMELOOP);
        }
    }
}
