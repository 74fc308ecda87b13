/*
 * Runs a planet's shop hub: five stacked buttons for the gun shop, market, outfitter, shipyard and
 * Leave. Update moves the selection up and down with wrap-around and steps past greyed-out buttons
 * in the direction of travel. On A it swaps to the matching shop window, or closes for Leave.
 * OpenWindow starts the shop sound cue and greys out each shop the current planet lacks.
 * CloseWindow stops that cue and returns to planet landing, and CleanWindow makes every button
 * usable again for the next visit.
 */
namespace Project_Universe_XNA.Menu
{
    using System;
    using Microsoft.Xna.Framework;
    using Project_Universe_XNA.Audio;
    using Project_Universe_XNA.Audios;
    using Project_Universe_XNA.Controllers;

    internal class ShopWindow : Window
    {
        /// <summary>
        /// Assigned only in OpenWindow and stopped in CloseWindow, so OpenWindow has to have run
        /// before CloseWindow is called.
        /// </summary>
        private Microsoft.Xna.Framework.Audio.Cue ShopAudio;
        private readonly Button ButtonOutfitter;
        private readonly Button ButtonGunShop;
        private readonly Button ButtonMarket;
        private readonly Button ButtonShipYard;
        private readonly Button ButtonLeave;
        /// <summary>
        /// An index from 0 to 4 in layout order: gun shop, market, outfitter, shipyard, Leave.
        /// </summary>
        private int SelectedButton;
        /// <summary>
        /// The direction of the last move: 1 after down, -1 after up, and 0 once the selection
        /// rests on a usable button.
        /// </summary>
        private int goUp;
        /// <summary>
        /// This is the highest button index, not the button count; the five buttons use indices 0
        /// to 4.
        /// </summary>
        private int MaxButtons = 4;

        #region Public   : Functions&Subs

        public ShopWindow()
            : base(Vector2.Zero, "Shops", "Window", null)
        {
            this.Type = e_WindowType.SHOPSMENU;
            this.SelectedButton = 0;

            // Buttons are centred horizontally and spaced by one seventh of the window height. For
            // a height of 700 they sit at y 200, 300, 400, 500 and 600, leaving the top seventh
            // for the title.
            Vector2 Pos = this.Size;
            Pos.X = Pos.X / 2f;
            Pos.Y = Pos.Y / 7f;

            this.ButtonGunShop = new Button(new Vector2(Pos.X, Pos.Y * 2f), Size, "Gun Shop");
            this.ButtonMarket = new Button(new Vector2(Pos.X, Pos.Y * 3f), Size, "Market");
            this.ButtonOutfitter = new Button(new Vector2(Pos.X, Pos.Y * 4f), Size, "Outfitter");
            this.ButtonShipYard = new Button(new Vector2(Pos.X, Pos.Y * 5f), Size, "Ship Yard");
            this.ButtonLeave = new Button(new Vector2(Pos.X, Pos.Y * 6f), Size, "Leave");
        }


        public override void Update()
        {
            if (!this.IsActive)
                return;

            base.Update();

            // Each button gets the window position so that it moves with the window.
            this.ButtonGunShop.Update(this.Position);
            this.ButtonMarket.Update(this.Position);
            this.ButtonOutfitter.Update(this.Position);
            this.ButtonShipYard.Update(this.Position);
            this.ButtonLeave.Update(this.Position);

            // A down input increases the index and an up input decreases it. The direction is
            // stored so a greyed-out button can be skipped the same way.
            if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
            {
                this.SelectedButton++;

                this.goUp = 1;
            }
            else if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed || g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
            {
                this.SelectedButton--;

                this.goUp = -1;
            }

            // The selection wraps. Going up from 0 gives -1 and lands on 4; going down from 4
            // gives 5 and lands on 0.
            if (this.SelectedButton < 0)
                this.SelectedButton = this.MaxButtons;
            else if (this.SelectedButton > this.MaxButtons)
                this.SelectedButton = 0;

            // All buttons are deselected first and then the switch selects one, so only the button
            // at the current index stays highlighted.
            this.ButtonGunShop.Deselect();
            this.ButtonMarket.Deselect();
            this.ButtonOutfitter.Deselect();
            this.ButtonShipYard.Deselect();
            this.ButtonLeave.Deselect();
            switch (this.SelectedButton)
            {
                case 0:
                    {
                        // A greyed-out button is still highlighted this frame, but the index is
                        // pushed one more step in goUp's direction. The next Update handles the
                        // new index, including the wrap. For example, pressing down from 0 onto a
                        // greyed Market at 1 reaches the Outfitter at 2 one frame later. Leave at
                        // 4 has no such check.
                        if (this.ButtonGunShop.Get_ButtonState == e_ButtonState.GREYEDOUT)
                        {
                            this.SelectedButton += this.goUp;
                        }
                        else
                        {
                            // Resting on a usable button clears the direction, so the selection
                            // stops drifting.
                            this.goUp = 0;
                        }

                        this.ButtonGunShop.Select();
                        break;
                    }
                case 1:
                    {
                        if (this.ButtonMarket.Get_ButtonState == e_ButtonState.GREYEDOUT)
                        {
                            this.SelectedButton += this.goUp;
                        }
                        else
                        {
                            this.goUp = 0;
                        }

                        this.ButtonMarket.Select();
                        break;
                    }
                case 2:
                    {
                        if (this.ButtonOutfitter.Get_ButtonState == e_ButtonState.GREYEDOUT)
                        {
                            this.SelectedButton += this.goUp;
                        }
                        else
                        {
                            this.goUp = 0;
                        }

                        this.ButtonOutfitter.Select();
                        break;
                    }
                case 3:
                    {
                        if (this.ButtonShipYard.Get_ButtonState == e_ButtonState.GREYEDOUT)
                        {
                            this.SelectedButton += this.goUp;
                        }
                        else
                        {
                            this.goUp = 0;
                        }

                        this.ButtonShipYard.Select();
                        break;
                    }
                case 4:
                    {
                        this.ButtonLeave.Select();
                        break;
                    }
            }
            // A swap needs three things, tested in this order: the matching index, A reported as
            // pressed for menus, and Activate returning true.
            if (this.SelectedButton == 0 && g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.ButtonGunShop.Activate())
            {
                this.SwapWindow(e_WindowType.WEAPONSHOP);
            }
            else if (this.SelectedButton == 1 && g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.ButtonMarket.Activate())
            {
                this.SwapWindow(e_WindowType.MARKET);
            }
            else if (this.SelectedButton == 2 && g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.ButtonOutfitter.Activate())
            {
                this.SwapWindow(e_WindowType.UPGRADESHOP);
            }
            else if (this.SelectedButton == 3 && g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.ButtonShipYard.Activate())
            {
                this.SwapWindow(e_WindowType.SHIPMENU);
            }
            else if (this.SelectedButton == 4 && g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed && this.ButtonLeave.Activate())
            {
                this.CloseWindow();
            }
        }


        public override void Render()
        {
            if (!this.IsActive)
                return;

            base.Render();

            this.ButtonGunShop.Render();
            this.ButtonMarket.Render();
            this.ButtonOutfitter.Render();
            this.ButtonShipYard.Render();
            this.ButtonLeave.Render();
        }

        /// <summary>
        /// Resets the window for its next use.
        /// </summary>
        public override void CleanWindow()
        {
            // Returns the selection to the first button and makes every button usable again,
            // undoing the greying that OpenWindow applied for the previous planet.
            this.SelectedButton = 0;
            this.ButtonGunShop.Deselect();
            this.ButtonMarket.Deselect();
            this.ButtonOutfitter.Deselect();
            this.ButtonShipYard.Deselect();
            this.ButtonLeave.Deselect();
            this.ButtonGunShop.SetUsable(true);
            this.ButtonMarket.SetUsable(true);
            this.ButtonOutfitter.SetUsable(true);
            this.ButtonShipYard.SetUsable(true);
            this.ButtonLeave.SetUsable(true);
            this.WhoCalledMe = e_WindowType.UNSET;
            this.IsActive = false;
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // Play3DCue returns the cue handle. It is kept in ShopAudio so that CloseWindow can
            // stop it.
            this.ShopAudio = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuShops);

            this.OpenWindowReal(in_CalledBy);

            // These checks only disable buttons; re-enabling is left to CleanWindow. Leave is
            // never greyed out.
            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasGunShop())
                this.ButtonGunShop.SetUsable(false);
            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasMarket())
                this.ButtonMarket.SetUsable(false);
            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasShipYard())
                this.ButtonShipYard.SetUsable(false);
            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasOutFitter())
                this.ButtonOutfitter.SetUsable(false);
        }

        public override void CloseWindow()
        {
            // AsAuthored lets the cue end the way its sound project defines, instead of cutting it
            // off immediately.
            this.ShopAudio.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
            this.IsActive = false;
            this.ButtonGunShop.Deselect();
            this.ButtonMarket.Deselect();
            this.ButtonOutfitter.Deselect();
            this.ButtonShipYard.Deselect();
            this.ButtonLeave.Deselect();
            // Changes from the window that opened the shop back to planet landing.
            g_WindowManager.GET.ChangeWindow(this.WhoCalledMe, e_WindowType.PLANETLAND);
        }

        #endregion
    }
}
