/*
 * Shows a page of the player's ship figures as ten labelled value boxes laid out inside the
 * window: weapon slots, cargo, fuel, shields, hull and handling. OpenWindow reads every figure
 * from Player.GET.MyShip once and writes it into the boxes. The numbers therefore stay as they
 * were at opening until the window is opened again. While the window is active, Update moves each
 * box with it and lets the shoulder buttons or triggers page to the neighbouring stats windows.
 * Closing hands control back to the game loop.
 */
namespace Project_Universe_XNA.Menu.Planet
{
    using Microsoft.Xna.Framework;
    using Library.Galaxy_Stuff;
    using Project_Universe_XNA.Controllers;
    using Project_Universe_XNA.GameManager;
    using Project_Universe_XNA.Players;
    using Project_Universe_XNA.Cameras;

    internal class PlayerShipWindow1 : Window
    {
        readonly ValueBox SlotsRight;
        readonly ValueBox SlotsTurret;

        readonly ValueBox MaxSpeed;
        readonly ValueBox MaxAcceleration;
        readonly ValueBox MaxTurnSpeed;
        readonly ValueBox CargoSpace;

        readonly ValueBox SheildsMax;
        readonly ValueBox SheildChargeRate;
        readonly ValueBox HullMax;

        readonly ValueBox MaxFuel;
        
        #region Public   : Converters&Constructors

        public PlayerShipWindow1()
            : base(Vector2.Zero, "\n\nShip Details", "Background4", "PlayerStats")
        {
            // Registers as PLAYERSTATSWINDOW2. The paging in Update goes to PLAYERSTATSWINDOW1 on
            // the left and PLAYERSTATSWINDOW3 on the right.
            this.Type = e_WindowType.PLAYERSTATSWINDOW2;
			
			// Boxes sit on a 32 by 32 grid of the window size. For a 640 by 480 window, x_off is
			// 20 and y_off is 15. Columns 6, 16 and 26 then land at x 120, 320 and 520. Rows 10,
			// 16, 22 and 28 land at y 150, 240, 330 and 420.
			float x_off = this.Size.X / 32;
			float y_off = this.Size.Y / 32;

            this.SlotsRight = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 10f), "Cannon Slots:", "99999", "ValueButtonLong");
            this.SlotsTurret = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 10f), "Turret Slots:", "99999", "ValueButtonLong");

            this.SheildsMax = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 22f), "Capacity:", "99999", "ValueButtonLong");
			this.SheildChargeRate = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 22f), "Regeneration:", "99999", "ValueButtonLong");
			this.HullMax = new ValueBox(this.Size, new Vector2(x_off * 26f, y_off * 22f), "Hull", "ValueButtonLong");

            this.CargoSpace = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 16f), "Cargo:", "99999", "ValueButtonLong");
            this.MaxFuel = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 16f), "Fuel:", "99999", "ValueButtonLong");

			this.MaxTurnSpeed = new ValueBox(this.Size, new Vector2(x_off * 6f, y_off * 28f), "Turn Rate:", "99999", "ValueButtonLong");
			this.MaxAcceleration = new ValueBox(this.Size, new Vector2(x_off * 16f, y_off * 28f), "Acceleration:", "99999", "ValueButtonLong");
			this.MaxSpeed = new ValueBox(this.Size, new Vector2(x_off * 26f, y_off * 28f), "Top Speed:", "99999", "ValueButtonLong");
        }

        #endregion


        #region Public   : Functions&Subs

        /// <summary>
        /// Does nothing while inactive. Otherwise it runs the base window update, then handles
        /// paging, then repositions the boxes.
        /// </summary>
        public override void Update()
        {
            if (!this.IsActive)
                return;

            base.Update();

            // A shoulder press counts only on the frame the button goes from released to pressed.
            // Each swap sets the shared HackTimer to HackTimerMax, and both blocks test that
            // timer. One input therefore cannot cause a second swap in the same frame, and later
            // swaps wait until the timer is back at zero or below.
            if (g_Controller.Get.HackTimer <= 0)
            {
                if (g_Controller.Get.currentGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Released)
                    {
                        this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW1);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
                if (g_Controller.Get.currentGamePadState.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                {
                    if (g_Controller.Get.previousGamePadState.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Released)
                    {
                        this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW3);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
            }
			if (g_Controller.Get.HackTimer <= 0)
			{
                // Triggers are analog, so crossing 0.5 between the previous and the current frame
                // serves as the press edge. The left trigger pages the same way as the left
                // shoulder, and the right trigger the same way as the right shoulder.
                if (g_Controller.Get.currentGamePadState.Triggers.Left > 0.5f)
                {
                    if (g_Controller.Get.previousGamePadState.Triggers.Left < 0.5f)
                    {
                        this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW1);
                        g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
                    }
                }
                if (g_Controller.Get.currentGamePadState.Triggers.Right > 0.5f)
				{
                    if (g_Controller.Get.previousGamePadState.Triggers.Right < 0.5f)
					{
						this.SwapWindow(e_WindowType.PLAYERSTATSWINDOW3);
						g_Controller.Get.HackTimer = g_Controller.Get.HackTimerMax;
					}
				}
			}
			
            // Each box is given the window's current position so that it follows the window when
            // it moves.
            this.HullMax.Update(this.Position);
			this.SlotsRight.Update(this.Position);
			this.SlotsTurret.Update(this.Position);
			this.MaxSpeed.Update(this.Position);
			this.MaxAcceleration.Update(this.Position);
			this.MaxTurnSpeed.Update(this.Position);
			this.CargoSpace.Update(this.Position);
			this.SheildsMax.Update(this.Position);
			this.SheildChargeRate.Update(this.Position);
            this.MaxFuel.Update(this.Position);
        }


        public override void Render()
        {
            if (!this.IsActive)
                return;

            // The window itself is drawn first, and the boxes with their merged labels are drawn
            // after it.
            base.Render();

            // Render Box
            this.HullMax.RenderMergeLabels();
			this.SlotsRight.RenderMergeLabels();
			this.SlotsTurret.RenderMergeLabels();
			this.MaxSpeed.RenderMergeLabels();
			this.MaxAcceleration.RenderMergeLabels();
			this.MaxTurnSpeed.RenderMergeLabels();
			this.CargoSpace.RenderMergeLabels();
			this.SheildsMax.RenderMergeLabels();
			this.SheildChargeRate.RenderMergeLabels();
            this.MaxFuel.RenderMergeLabels();
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // OpenWindowReal runs first. Then every label is refreshed from the player's ship,
            // since Update never rewrites them.
            this.OpenWindowReal(in_CalledBy);

            // The slot labels show used slots over total slots, for example "2 / 4" for two fitted
            // guns in four right-hand slots.
            this.SlotsRight.ChangeSecondaryLabel(Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Right) + " / " + Player.GET.MyShip.Weapons.RightSlots);
            this.SlotsTurret.ChangeSecondaryLabel(Player.GET.MyShip.Weapons.GetUsedGunSlots(e_WeaponLocation.Turret) + " / " + Player.GET.MyShip.Weapons.CenterSlots);
            this.MaxSpeed.ChangeSecondaryLabel(Player.GET.MyShip.Data.GetMaxSpeedForMenus() + " km/s");
            this.MaxAcceleration.ChangeSecondaryLabel(Player.GET.MyShip.Data.Acceleration + " m/s");
            // Fuel is truncated to whole kL, so 37.8 of 100 shows as "37 / 100 kL".
            this.MaxFuel.ChangeSecondaryLabel((int)Player.GET.MyShip.Data.CurrentFuel + " / " + Player.GET.MyShip.Data.FuelMax + " kL");
            this.MaxTurnSpeed.ChangeSecondaryLabel(Player.GET.MyShip.Data.TurnSpeed + " m/s");
            // Used cargo is capacity minus Get_FreeSpace, which equals UsedCargoSpace. Capacity 50
            // with 20 free shows "30 / 50t". Weapon and upgrade mass is included, because it also
            // counts against cargo space.
            this.CargoSpace.ChangeSecondaryLabel((Player.GET.MyShip.Data.CargoSpace - Player.GET.Get_FreeSpace()) + " / " + Player.GET.MyShip.Data.CargoSpace + "t");
            this.SheildsMax.ChangeSecondaryLabel(Player.GET.MyShip.Data.Shields + " / " + Player.GET.MyShip.Data.ShieldMax);
            this.SheildChargeRate.ChangeSecondaryLabel(Player.GET.MyShip.Data.ShieldChargeRate + " p/s");
            this.HullMax.ChangeSecondaryLabel(Player.GET.MyShip.Data.Hull + " / " + Player.GET.MyShip.Data.HullMax);
        }

        public override void CleanWindow() 
        {
            
        }

        public override void CloseWindow()
        {
            // Deactivates the window, sets the game state back to in-game, and asks the window
            // manager to change from whichever window opened this one to the game loop.
            this.IsActive = false;
            g_GameStateManager.GET.SetInGameState();
            g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.GAMELOOP);
        }

        #endregion
    }
}
