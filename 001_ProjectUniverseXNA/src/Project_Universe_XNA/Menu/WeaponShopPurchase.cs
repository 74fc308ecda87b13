/*
 * Confirms the purchase of a shop weapon. On opening, it reads the item pointed to by the window
 * manager's WeaponItemIndex and fills the title, description, preview image and eight stat boxes
 * from that item and from the sales data library. While the window is active, the shoulder buttons
 * or triggers choose a turret or cannon mount, which also swaps the background pane. Pressing A
 * calls the player's PurchaseGun with the item's type, its base value and the chosen mount
 * location. WeaponItemIndex is dereferenced as a raw pointer in both OpenWindow and Update, so it
 * must point at a valid item whenever either runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;
using SalesDataLibrary = Library.SalesDataLibrary;

namespace Project_Universe_XNA.Menu
{
    class WeaponShopPurchase : Window
    {
        /// <summary>
        /// Background panes for the two mount choices, loaded once in the constructor; Render draws
        /// one or the other depending on SellingCannon.
        /// </summary>
        Texture2D TurretPane;
        Texture2D CannonPane;
        /// <summary>
        /// False means a turret mount and true means the Right location. Nothing here resets it, so
        /// the last choice carries over to the next opening.
        /// </summary>
        bool SellingCannon;
        
        readonly TextBox Description;
        readonly ImageBox Image;
        readonly ValueBox Price;
        readonly ValueBox Range;
        readonly ValueBox Accuracy;
        readonly ValueBox FireRate;
        readonly ValueBox ArmourDamage;
        readonly ValueBox Damage;
        readonly ValueBox DPS;
        readonly ValueBox Mass;

        public WeaponShopPurchase()
            : base(Vector2.Zero, "   Confirm Purchase", "ConfirmPurchase1", "WeaponShop")
        {
            Type = e_WindowType.WEAPONSHOPPURCHASE;
            // Layout grid: the width is split into eighths and the height into 64ths. The stat
            // boxes sit in column 3, from row 48.5 down to row 63, mostly two rows apart.
            float SpaceX = Size.X / 8;
            float SpaceY = Size.Y / 64;
            Image = new ImageBox(Position, Size, new Vector2(SpaceX * 4, SpaceY * 22));
            // The image, description and the "99999" values below are placeholders that OpenWindow
            // replaces before the window is shown.
            Image.ChangeMe("UNSETPreview", "WeaponShop");

            Description = new TextBox(Position, Size, new Vector2(SpaceX * 4, SpaceY * 40), "WeaponShop", "TextBox2", 5);
            Description.ChangeText("No Weapon data is set, please consult the developers for more info.");

            Price = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 48.5f), "Price: ", "99999", "ValueButtonExtendedClear");
            Range = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 51), "Range: ", "99999", "ValueButtonExtendedClear");
            Accuracy = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 53), "Accuracy: ", "99999", "ValueButtonExtendedClear");
            FireRate = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 55), "FireRate: ", "99999", "ValueButtonExtendedClear");
            ArmourDamage = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 57), "Hull Damage: ", "99999", "ValueButtonExtendedClear");
            Damage = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 59), "Shield Damage: ", "99999", "ValueButtonExtendedClear");
            DPS = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 61), "Damage p/s: ", "99999", "ValueButtonExtendedClear");
            Mass = new ValueBox(Size, new Vector2(SpaceX * 3, SpaceY * 63), "Mass: ", "99999", "ValueButtonExtendedClear");

            TurretPane = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//WeaponShop//ConfirmPurchase3");
            CannonPane = ContentLoader.g_ContentLoader.GET.SpriteContentManager.Load<Texture2D>("Menu//WeaponShop//ConfirmPurchase2");

            SellingCannon = false;
        }

        public unsafe override void Update()
        {
            if (IsActive)
            {
                base.Update();

                Image.Update(Position);

                Description.Update(Position);

                #region TurretCannonHandling

                // These checks read the raw gamepad state, not the menu press states, so holding a
                // shoulder button sets the flag again every frame. A trigger counts as pressed
                // past half travel. The two ifs are separate, so if both sides are held at once
                // the second wins and a cannon is chosen.
                if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed
                    || g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                {
                    SellingCannon = false;
                }
                if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed
                        || g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
                {
                    SellingCannon = true;
                }

                #endregion


                // Only the location argument differs between the two branches. This method does
                // not close the window after the call.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if (SellingCannon)
                    {
                        Players.Player.GET.PurchaseGun
                        ((*g_WindowManager.GET.WeaponItemIndex).MyType,
                        SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).Get_Type()].BaseValue,
                        Library.Galaxy_Stuff.e_WeaponLocation.Right);
                    }
                    else
                    {
                        Players.Player.GET.PurchaseGun
                        ((*g_WindowManager.GET.WeaponItemIndex).MyType,
                        SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).Get_Type()].BaseValue,
                        Library.Galaxy_Stuff.e_WeaponLocation.Turret);
                    }
                }
                Price.Update(Position);
                Range.Update(Position);
                Accuracy.Update(Position);
                FireRate.Update(Position);
                ArmourDamage.Update(Position);
                Damage.Update(Position);
                DPS.Update(Position);
                Mass.Update(Position);
            }
        }

        /// <summary>
        /// Draw order: the preview image, then the mount pane, then the base window, then the
        /// description and the stat boxes.
        /// </summary>
        public override void Render()
        {
            if (IsActive)
            {
                Image.Render();

                if (SellingCannon)
                {
                    g_Camera.GET.HudRenderWindowSprite(CannonPane, Vector2.Zero, Vector2.Zero, Position, Color.White);
                }
                else
                {
                    g_Camera.GET.HudRenderWindowSprite(TurretPane, Vector2.Zero, Vector2.Zero, Position, Color.White);
                }

                base.Render();

                Description.Render(false);

                Price.Render();
                Range.Render();
                Accuracy.Render();
                FireRate.Render();
                ArmourDamage.Render();
                Damage.Render();
                DPS.Render();
                Mass.Render();
            }
        }

        public unsafe override void OpenWindow(e_WindowType in_CalledBy)
        {
            // The title gets two leading spaces, matching the padding of the constructor's
            // placeholder title.
            Title = "  " + SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).MyType].ItemName;
            Description.ChangeText(SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).MyType].Description);
            Image.ChangeMe((*g_WindowManager.GET.WeaponItemIndex).MyType + "Preview");

            // The long space prefix pads each value away from its label inside the box.
            Price.ChangeSecondaryLabel("        $" + SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).MyType].BaseValue);
            // Range is LifeSpan × BulletSpeed × 6 and, unlike the other stats, is not rounded; for
            // example, a LifeSpan of 2 and a speed of 50 give "600 km".
            Range.ChangeSecondaryLabel("        " + ((*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletReference.LifeSpan * (*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletSpeed * 6f).ToString() + " km");
            // Accuracy, fire rate and both damage values are rounded to two decimals.
            Accuracy.ChangeSecondaryLabel("        " + Math.Round((float)(*g_WindowManager.GET.WeaponItemIndex).Weapon.Get_AccuracyPercentage(), 2) + "%");
            FireRate.ChangeSecondaryLabel("        " + Math.Round((*g_WindowManager.GET.WeaponItemIndex).Weapon.GetFireRatePerSecondFloat(), 2).ToString() + " p/s");
            ArmourDamage.ChangeSecondaryLabel("        " + Math.Round((*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletReference.ArmourDamage, 2).ToString());
            Damage.ChangeSecondaryLabel("        " + Math.Round((*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletReference.Damage, 2).ToString());
            // DPS is (ArmourDamage + Damage) × GetFireRatePerSecond(); for example, 10 hull and 5
            // shield damage at 2 shots per second gives 30. The FireRate label above uses
            // GetFireRatePerSecondFloat instead.
            DPS.ChangeSecondaryLabel("        " + Math.Round(((*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletReference.ArmourDamage + (*g_WindowManager.GET.WeaponItemIndex).Weapon.BulletReference.Damage) * (*g_WindowManager.GET.WeaponItemIndex).Weapon.GetFireRatePerSecond(), 2).ToString());
            Mass.ChangeSecondaryLabel("        " + SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[(*g_WindowManager.GET.WeaponItemIndex).MyType].Mass.ToString() + " tonnes");

            // All labels are filled before OpenWindowReal, so the first rendered frame already
            // shows the selected item.
            OpenWindowReal(in_CalledBy);     
        }

        /// <summary>
        /// Left empty, so SellingCannon and all labels keep their values until the next OpenWindow.
        /// </summary>
        public override void CleanWindow()
        {
            
        }
    }
}
