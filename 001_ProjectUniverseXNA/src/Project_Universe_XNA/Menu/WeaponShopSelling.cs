/*
 * Shows a confirmation window for selling one of the ship's mounted weapons. OpenWindow takes the
 * slot selected in the WEAPONSALESSHOP window and fills the title, description, preview image and
 * stat labels from that mounted weapon and the sales data library. The price shown is 60% of the
 * base value, in thousands. Update repositions the child widgets, and on A it reads the shop's
 * selection again and sells that slot through the player.
 */
using System;
using Microsoft.Xna.Framework;

namespace Project_Universe_XNA.Menu
{
    /// <summary>
    /// Weapon Shop Selling Confirmation
    /// </summary>
    class WeaponShopSelling : Window
    {
        #region Fields

        readonly TextBox Description;

        readonly ImageBox Image;

        readonly ValueBox Price;

        readonly ValueBox StockLeft;

        readonly ValueBox Range;

        readonly ValueBox Accuracy;

        readonly ValueBox FireRate;

        readonly ValueBox ArmourDamage;

        readonly ValueBox Damage;

        readonly ValueBox Mass;

        #endregion

        /// <summary>
        /// All widgets are centred on x at four eighths of the width, and their vertical offsets
        /// are in 64ths of the height.
        /// </summary>
        public WeaponShopSelling()
            : base(Vector2.Zero, "  Confirm Purchase", "ConfirmPurchase", "WeaponShop")
        {
            Type = e_WindowType.WEAPONSHOPSELLING;

            // e.g. a 480x640 window gives Tither 60 and Blither 10, so the Range row sits at (240,
            // 510).
            float Tither = Size.X / 8.0f;
            float Blither = Size.Y / 64.0f;

            Image = new ImageBox(Position, Size, new Vector2(Tither * 4.0f, Blither * 22.0f));
            // Placeholder image and text shown until OpenWindow replaces them.
            Image.ChangeMe("UNSETPreview", "WeaponShop");

            Description = new TextBox(Position, Size, new Vector2(Tither * 4.0f, Blither * 40.0f), "WeaponShop", "TextBox2", 5);
            Description.ChangeText("No Weapon data is set, please consult the developers for more info.");

            // Price is given the number 99 rather than a string; OpenWindow overwrites its label
            // in either case.
            Price = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 8.0f), "Price:", 99, "ValueButtonExtendedClear");
            StockLeft = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 10.0f), "Stock:", "99999", "ValueButtonExtendedClear");

            // Stat rows stack from 51 to 63 sixty-fourths of the height, near the bottom of the
            // window.
            Range = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 51.0f), "Range:", "99999", "ValueButtonExtendedClear");
            Accuracy = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 53.1f), "Accuracy:", "99999", "ValueButtonExtendedClear");
            FireRate = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 55.9f), "FireRate:", "99999", "ValueButtonExtendedClear");
            ArmourDamage = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 58.4f), "Hull Damage:", "99999", "ValueButtonExtendedClear");
            Damage = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 60.7f), "Damage:", "99999", "ValueButtonExtendedClear");
            Mass = new ValueBox(Size, new Vector2(Tither * 4.0f, Blither * 63.0f), "Mass:", "99999", "ValueButtonExtendedClear");
        }

        /// <summary>
        /// Update the Window
        /// </summary>
        public override void Update()
        {
            if (IsActive)
            {
                base.Update();

                Image.Update(Position);

                Description.Update(Position);

                //Check for input a
                if (Controllers.g_Controller.Get.A.Get_State_Menu == Controllers.ButtonPressed.Pressed)
                    {

                        // The index is read from the shop window at the moment A is pressed, so
                        // the slot sold is whatever the shop has selected now.
                        int CorrectIndex = g_WindowManager.GET.GetWindow(e_WindowType.WEAPONSALESSHOP).CurrentSelectionIndex;
                        Players.Player.GET.SellWeapon(CorrectIndex);
                    }

                Price.Update(Position);
                StockLeft.Update(Position);

                Range.Update(Position);
                Accuracy.Update(Position);
                FireRate.Update(Position);
                ArmourDamage.Update(Position);
                Damage.Update(Position);

                Mass.Update(Position);
            }
        }

        /// <summary>
        /// Render the Window
        /// </summary>
        public override void Render()
        {
            if (IsActive)
            {
                // The image is drawn before the window's own base rendering, and the base output
                // is drawn after it.
                Image.Render();

                base.Render();

                Description.Render(false);

                Price.Render();
                StockLeft.Render();

                Range.Render();
                Accuracy.Render();
                FireRate.Render();
                ArmourDamage.Render();
                Damage.Render();

                Mass.Render();
            }
        }
        
        /// <summary>
        /// Reset window to viewable state
        /// </summary>
        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // This local shadows the window's Type property inside this method only, so the window
            // keeps WEAPONSHOPSELLING as its Type.
            Library.Galaxy_Stuff.e_WeaponType Type;

            //Get correct index
            int CorrectIndex = g_WindowManager.GET.GetWindow(e_WindowType.WEAPONSALESSHOP).CurrentSelectionIndex;

            // The mounted weapon's type keys WeaponsData for the name and description; the preview
            // image is named after the type plus "Preview".
            Title = "  " + Library.SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetWeaponType()].ItemName;
            Description.ChangeText(Library.SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetWeaponType()].Description);
            Image.ChangeMe( ""+Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetWeaponType()+"Preview" );

            Type = Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetWeaponType();
            // Sale price is BaseValue / 1000 * 0.6, truncated to an int; e.g. 25000 gives "$15K",
            // and 1500 gives 0.9, which shows "$0K".
            Price.ChangeSecondaryLabel("$" + (int)(Library.SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[Type].BaseValue / 1000f * 0.6f) + "K");
            // Stock shows how many of this weapon are stacked in the slot.
            StockLeft.ChangeSecondaryLabel("" + Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].StackQuantity);

            Range.ChangeSecondaryLabel("" + Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetBulletRange() + "km");
            Accuracy.ChangeSecondaryLabel("" + Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].Get_AccuracyPercentage() + "%");
            // Fire rate is rounded to two decimals, e.g. 3.333 shows "3.33 p/s".
            FireRate.ChangeSecondaryLabel("" + Math.Round(Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].GetFireRatePerSecondFloat(), 2) + " p/s");
            ArmourDamage.ChangeSecondaryLabel("" + Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].BulletReference.ArmourDamage);

            Damage.ChangeSecondaryLabel("" + Players.Player.GET.MyShip.Weapons.MountedWeapons[CorrectIndex].BulletReference.Damage);
            Mass.ChangeSecondaryLabel("" + Library.SalesDataLibrary.g_SalesDataLibrary.GET.WeaponsData[Type].Mass + "tonnes");

            // The base open runs only after every label is filled.
            OpenWindowReal(in_CalledBy);
        }

        /// <summary>
        /// Clean up for closure of the window
        /// </summary>
        public override void CleanWindow()
        {
            
        }
    }
}
