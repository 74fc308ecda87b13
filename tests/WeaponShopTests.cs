// The gun shop on Terra: buying and selling weapons in play.
using System.Linq;
using System.Reflection;
using Library.Galaxy_Stuff;
using Library.SalesDataLibrary;
using Library.Weapon;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Menu;
using Project_Universe_XNA.Players;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Weapons;
using Xunit;

namespace Tests
{
    /// <summary>
    /// These tests run one after another with the other "Game" classes, on the same shared game
    /// state.
    /// </summary>
    [Collection("Game")]
    public class WeaponShopTests
    {
        readonly GameFixture Fixture;

        public WeaponShopTests(GameFixture fixture)
        {
            Fixture = fixture;
        }

        /// <summary>
        /// A pad state with only the right shoulder held and both sticks and triggers at zero,
        /// reused by every shop step that needs it.
        /// </summary>
        static readonly GamePadState RightBumper = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.RightShoulder);

        /// <summary>A new game landed on Terra (as the ship's landing does), then Shops → Gun Shop.</summary>
        void OpenGunShop()
        {
            // Without a credits argument the player starts with 20000, as the credit assertions
            // below expect. A on the first Shops entry opens the gun shop.
            Fixture.OpenTerraShops();
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.WEAPONSHOP, Fixture.Open());
        }

        /// <summary>
        /// Adds up StackQuantity over the mounted weapons that match both type and location. It
        /// gives 0 when none match.
        /// </summary>
        static int Mounted(e_WeaponType type, e_WeaponLocation location)
        {
            return Player.GET.MyShip.Weapons.MountedWeapons.Where(w => w.WeaponType == type && w.WeaponLocation == location).Sum(w => w.StackQuantity);
        }

        [Fact]
        public void BuyingACannonMountsItTakesItsPriceAndItFiresOnTheRightTrigger()
        {
            OpenGunShop();
            // Free the new ship's one cannon slot; Terra's third item is the 7.62mm Chaingun.
            Fixture.On(() =>
            {
                str_Weapon[] mounted = Player.GET.MyShip.Weapons.MountedWeapons;
                mounted[System.Array.FindIndex(mounted, w => w.WeaponLocation == e_WeaponLocation.Right && !w.IsEmpty())].RemoveWeapon();
            });
            // Two right presses reach the third item. A, then the right bumper, then A must buy it
            // and mount it in the freed Right slot.
            Fixture.Press(Buttons.DPadRight);
            Fixture.Press(Buttons.DPadRight);
            Fixture.Press(Buttons.A);
            Fixture.Press(RightBumper);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal("Purchased 7.62mm Chaingun", GameFixture.Alert());
                Assert.Equal(20000 - g_SalesDataLibrary.GET.WeaponsData[e_WeaponType.MachineGun1].BaseValue, Player.GET.Credits);
                Assert.Equal(1, Mounted(e_WeaponType.MachineGun1, e_WeaponLocation.Right));
                // The menu is closed so that pad input reaches the ship rather than a window.
                g_WindowManager.GET.CloseMenu();
            });

            // The fourth argument holds the right trigger at full for ten frames. It is released
            // afterwards so later frames see no input.
            Fixture.On(() => g_Controller.Get.currentGamePadState = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 1, new Buttons[0]));
            Fixture.Frames(10);
            Fixture.On(() =>
            {
                g_Controller.Get.currentGamePadState = new GamePadState();
                // The bullet pool is a private field read through reflection. At least one active
                // bullet must come from the chaingun.
                var bullets = (Bullet[])typeof(g_BulletManager).GetField("Bullets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g_BulletManager.GET);
                Assert.Contains(bullets, b => b.Get_Active && b.Name == e_WeaponType.MachineGun1);
            });
        }

        [Fact]
        public void SellingAWeaponFreesItsSlotAndPaysSixtyPercent()
        {
            OpenGunShop();
            int used = 0;
            // Used cargo is read before the sale to check that it drops by the laser's Mass.
            Fixture.On(() => used = Player.GET.MyShip.Data.UsedCargoSpace);
            // The right bumper opens the list of owned weapons. A picks the first weapon, and the
            // next A sells it.
            Fixture.Press(RightBumper);
            Assert.Equal(e_WindowType.WEAPONSALESSHOP, Fixture.Open());
            Fixture.Press(Buttons.A);
            Assert.Equal(e_WindowType.WEAPONSHOPSELLING, Fixture.Open());
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                // The first weapon listed is the new ship's small laser on the right, its cannon.
                Assert.Equal(20000 + (int)(g_SalesDataLibrary.GET.WeaponsData[e_WeaponType.Blaster1].BaseValue * 0.6f), Player.GET.Credits);
                // The Right slot ends empty and its gun slot count drops to zero. Used cargo falls
                // by the laser's Mass and never goes below zero.
                Assert.Equal(0, Mounted(e_WeaponType.Blaster1, e_WeaponLocation.Right));
                Assert.Equal(0, Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Right));
                Assert.Equal(used - g_SalesDataLibrary.GET.WeaponsData[e_WeaponType.Blaster1].Mass, Player.GET.MyShip.Data.UsedCargoSpace);
                Assert.True(Player.GET.MyShip.Data.UsedCargoSpace >= 0);
            });
        }

        [Fact]
        public void BuyingIsRefusedWithoutAFreeSlotOrWithoutTheCredits()
        {
            OpenGunShop();
            // The new ship's one cannon slot is taken.
            Fixture.Press(Buttons.A);
            // A opens the small laser's buy window. The right bumper and A then attempt the buy,
            // which the full slot refuses, leaving credits and the mounted laser unchanged.
            Fixture.Press(RightBumper);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal("No free slot for Small Laser", GameFixture.Alert());
                Assert.Equal(20000, Player.GET.Credits);
                Assert.Equal(1, Mounted(e_WeaponType.Blaster1, e_WeaponLocation.Right));
                // Credits are cut to 100 so that the next attempt fails on price instead.
                Player.GET.Credits = 100;
            });
            // These three A presses retry the same small laser purchase, and this time it is
            // refused for lack of funds.
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.A);
            Fixture.Press(Buttons.A);
            Fixture.On(() =>
            {
                Assert.Equal("Insufficiant funds for Small Laser", GameFixture.Alert());
                // Credits stay at 100, and the turret holds nothing beyond its original laser.
                Assert.Equal(100, Player.GET.Credits);
                // Only the new ship's own turret laser.
                Assert.Equal(1, Mounted(e_WeaponType.Blaster1, e_WeaponLocation.Turret));
            });
        }
    }
}
