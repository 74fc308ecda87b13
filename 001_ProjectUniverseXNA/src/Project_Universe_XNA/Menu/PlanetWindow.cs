/*
 * Runs the planet landing screen: a picture and description of the planet, plus five buttons
 * (History, Shops, Repair, Refuel and Leave). The player moves between buttons with the d-pad or
 * left stick and confirms with A. OpenWindow reads the current planet from the window manager to
 * set the title, image, text and which buttons can be used. It also swaps the background music for
 * a landing cue and refills the ship's shields. Update moves the selection, acts on A, then
 * updates the child controls; Update and Render both do nothing unless IsActive is set.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Players;
using Library.Galaxy_Stuff;
using Project_Universe.Source;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Source.Textors;
using Project_Universe_XNA.ContentLoader;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.Spritebooks;
using Project_Universe_XNA.Audio;
using Project_Universe_XNA.Audios;

namespace Project_Universe_XNA.Menu
{
    class PlanetWindow : Window
    {
        /// <summary>
        /// This cue is started in OpenWindow and kept so that Leave can stop it.
        /// </summary>
        private Cue PlanetAudio;
        readonly TextBox TextBox;
        readonly ImageBox LandImage;
        readonly Button ButtonBar;
        readonly Button ButtonRefuel;
        readonly Button ButtonRepair;
        readonly Button ButtonShops;
        readonly Button ButtonLeave;

        /// <summary>
        /// goUp holds the direction of the current move: +1 for down, -1 for up, reset to 0 on a
        /// frame with no move. VerticleSelection is the index of the highlighted button, from 0
        /// (History) to 4 (Leave).
        /// </summary>
        int goUp;
        int VerticleSelection;

        public PlanetWindow() : base(Vector2.Zero,"Unknown World", "PlanetLand", "PlanetLand")
        {
            Type = e_WindowType.PLANETLAND;
            VerticleSelection = 0;
            goUp = 0;
            
            // Controls are laid out on a 32 by 32 grid of the window. The buttons share column 26
            // and are spaced 3.3 units apart, top to bottom in index order.
            Vector2 Unit = Size / 32f;

            LandImage = new ImageBox(Position, Size, new Vector2(Unit.X * 10f, Unit.Y * 12f));
            TextBox = new TextBox(Position, Size, new Vector2(Unit.X * 16f, Unit.Y * 26.5f), "PlanetLand", "TextBoxLarge", 8);
            ButtonBar = new Button(new Vector2(Unit.X * 26f, Unit.Y * 6.3f), Size, "History", "Button", null, Color.White);
            ButtonShops = new Button(new Vector2(Unit.X * 26f, Unit.Y * 9.6f), Size, "Shops", "Button", null, Color.White);
            ButtonRepair = new Button(new Vector2(Unit.X * 26f, Unit.Y * 12.9f), Size, "Repair", "Button", null, Color.White);
            ButtonRefuel = new Button(new Vector2(Unit.X * 26f, Unit.Y * 16.2f), Size, "Refuel", "Button", null, Color.White);
            ButtonLeave = new Button(new Vector2(Unit.X * 26f, Unit.Y * 19.5f), Size, "Leave", "Button", null, Color.White);
        }

        public override void Update()
        {
            if (IsActive)
            {
                #region Controls UP and DOWN
                if (g_Controller.Get.DDown.Get_State_Menu == ButtonPressed.Pressed ||
                    g_Controller.Get.MenuLeftStick.DOWN.Get_State_Menu == ButtonPressed.Pressed)
                {
                    VerticleSelection++;
                    goUp++;
                }
                else if (g_Controller.Get.DUp.Get_State_Menu == ButtonPressed.Pressed ||
                         g_Controller.Get.MenuLeftStick.UP.Get_State_Menu == ButtonPressed.Pressed)
                {
                    VerticleSelection--;
                    goUp--;
                }
                else
                {
                    goUp = 0;
                }

                // The index wraps, so moving down from Leave returns to History and moving up from
                // History goes to Leave.
                if (VerticleSelection > 4)
                    VerticleSelection = 0;
                else if (VerticleSelection < 0)
                    VerticleSelection = 4;

                //deselect all buttons
                ButtonBar.Deselect();
                ButtonLeave.Deselect();
                ButtonRepair.Deselect();
                ButtonRefuel.Deselect();
                ButtonShops.Deselect();
                // A greyed-out button moves the index on by goUp, but that button is still
                // selected for this frame; the new index takes effect on the next Update. For
                // example, moving down from History onto a greyed Shops sets the index to 2, and
                // Repair is selected on the following frame. If goUp is 0, the index stays put.
                // Leave is never checked for greying.
                switch (VerticleSelection)
                {
                    case 0:
                        if (ButtonBar.State == e_ButtonState.GREYEDOUT)
                            VerticleSelection += goUp;
                        ButtonBar.Select();
                        break;
                    case 1:
                        if (ButtonShops.State == e_ButtonState.GREYEDOUT)
                            VerticleSelection += goUp;
                        ButtonShops.Select();
                        break;
                    case 2:
                        if (ButtonRepair.State == e_ButtonState.GREYEDOUT)
                            VerticleSelection += goUp;
                        ButtonRepair.Select();
                        break;
                    case 3:
                        if (ButtonRefuel.State == e_ButtonState.GREYEDOUT)
                            VerticleSelection += goUp;
                        ButtonRefuel.Select();
                        break;
                    case 4:
                        ButtonLeave.Select();
                        break;
                }
                #endregion

                #region Controls A
                // Each check below is separate, but the block above leaves exactly one button
                // selected, so one action runs per press.
                if (g_Controller.Get.A.Get_State_Menu == ButtonPressed.Pressed)
                {
                    if (ButtonLeave.Get_ButtonState == e_ButtonState.SELECTED)
                    {
                        // Leave saves before closing the menu. It stops the landing cue and any
                        // background music, then starts the space track as the new background
                        // sound.
                        g_SaveState.GET.SaveGame();
                        g_WindowManager.GET.CloseMenu();
                        if(PlanetAudio!= null && !PlanetAudio.IsDisposed)
                            PlanetAudio.Stop(AudioStopOptions.Immediate);
                        if (g_AudioWrapper.GET.BackgroundSoundBlend != null && !g_AudioWrapper.GET.BackgroundSoundBlend.IsDisposed)
                            g_AudioWrapper.GET.BackgroundSoundBlend.Stop(AudioStopOptions.Immediate);
                        if (g_AudioWrapper.GET.BackgroundSound != null && !g_AudioWrapper.GET.BackgroundSound.IsDisposed)
                            g_AudioWrapper.GET.BackgroundSound.Stop(AudioStopOptions.Immediate);
                        g_AudioWrapper.GET.BackgroundSound = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMusic.Space);

                        //tutorial texts on leaving the planet
                        if (Player.GET.TutStockBuy && !Player.GET.TutFindPlanet)
                        {
                            Player.GET.TutFindPlanet = true;
                            g_Textor.GET.CueTutorialText("Lock-on to planets by tapping the Right Bumper.", "Find the planet Hesperus.");
                        }

                        if (Player.GET.TutWeapon && Player.GET.TutUpgrade && !Player.GET.TutGoHarvest && !Player.GET.TutGoHarvestSell)
                        {
                            Player.GET.TutGoHarvest = true;
                            g_Textor.GET.CueTutorialText("You can harvest and sell Asteroids. Break them", "with your weapons then fly over to collect them.");
                        }
                    }

                    if (ButtonShops.Get_ButtonState == e_ButtonState.SELECTED)
                        SwapWindow(e_WindowType.SHOPSMENU);
                    if (ButtonRefuel.Get_ButtonState == e_ButtonState.SELECTED)
                        Player.GET.ReFuel();
                    if (ButtonRepair.Get_ButtonState == e_ButtonState.SELECTED)
                        Player.GET.Repair();
                    if (ButtonBar.Get_ButtonState == e_ButtonState.SELECTED)
                        SwapWindow(e_WindowType.EXTENDEDDESCRIPTION);
                }
                #endregion

                // The children are updated after input handling, so they use this frame's
                // selection.
                TextBox.Update(Position);
                LandImage.Update(Position);
                ButtonBar.Update(Position);
                ButtonLeave.Update(Position);
                ButtonRepair.Update(Position);
                ButtonRefuel.Update(Position);
                ButtonShops.Update(Position);
            }
        }

        public override void Render()
        {
            if (IsActive)
            {
                // Text and image are drawn first, then the window frame through base.Render, and
                // the buttons last so they sit on top.
                TextBox.Render(true);
                LandImage.RenderPlanetLand();

                base.Render();

                ButtonBar.Render();
                ButtonShops.Render();
                ButtonRepair.Render();
                ButtonRefuel.Render();
                ButtonLeave.Render();
            }
        }

        public override void OpenWindow(e_WindowType in_CalledBy)
        {
            // Any background music is stopped so that only the landing cue plays on the planet.
            if (g_AudioWrapper.GET.BackgroundSoundBlend != null && !g_AudioWrapper.GET.BackgroundSoundBlend.IsDisposed)
                g_AudioWrapper.GET.BackgroundSoundBlend.Stop(AudioStopOptions.Immediate);
            if (g_AudioWrapper.GET.BackgroundSound != null && !g_AudioWrapper.GET.BackgroundSound.IsDisposed)
                g_AudioWrapper.GET.BackgroundSound.Stop(AudioStopOptions.Immediate);

            PlanetAudio = g_AudioWrapper.GET.AudioManager.Play3DCue(e_SoundsMenu.MenuLand);
            Title = g_WindowManager.GET.CurrentPlanetData.Get_PlanetName();
            // The picture key is the planet name with "land" appended, looked up under the current
            // system name.
            LandImage.ChangeMe(g_WindowManager.GET.CurrentPlanetData.Get_PlanetName() + "land", g_GalaxyManager.GET.Get_CurrentSystemName());
            TextBox.ChangeText(g_WindowManager.GET.CurrentPlanetData.Get_Description());

            // Refuel is usable only where the planet has a servo. History needs missions, escorts
            // or an extended description. Shops needs at least one of a gun shop, outfitter,
            // market or shipyard.
            ButtonRefuel.SetUsable(g_WindowManager.GET.CurrentPlanetData.Get_HasServo());

            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasMissions() && !g_WindowManager.GET.CurrentPlanetData.Get_HasEscorts() &&
                g_WindowManager.GET.CurrentPlanetData.Get_ExtendedDescription() == null)
                ButtonBar.SetUsable(false);
            else
                ButtonBar.SetUsable(true);
            if (!g_WindowManager.GET.CurrentPlanetData.Get_HasGunShop() && !g_WindowManager.GET.CurrentPlanetData.Get_HasOutFitter() &&
                !g_WindowManager.GET.CurrentPlanetData.Get_HasMarket() && !g_WindowManager.GET.CurrentPlanetData.Get_HasShipYard())
                ButtonShops.SetUsable(false);
            else
                ButtonShops.SetUsable(true);
            OpenWindowReal(in_CalledBy);

            // The first landing starts the tutorial chain with the market hint. TutStockBuy is the
            // flag the Leave branch checks before giving the next hint.
            if (!Player.GET.TutStockBuy)
            {
                g_Textor.GET.CueTutorialText("Buy some cheap Crystal from the Market", "The market is in the shops menu.");
                Player.GET.TutStockBuy = true;
            }

            // Landing refills the shields to their maximum and sets the ship's collision outline
            // to CircleVerts.
            Player.GET.MyShip.Data.Shields = Player.GET.MyShip.Data.ShieldMax;
            Player.GET.MyShip.Geom.SetVertices(Player.GET.MyShip.CircleVerts);
        }

        public override void CleanWindow()
        {
            ButtonBar.Deselect();
            ButtonLeave.Deselect();
            ButtonRefuel.Deselect();
            ButtonShops.Deselect();
            // The selection returns to History, so the next landing starts at the top.
            VerticleSelection = 0;
            WhoCalledMe = e_WindowType.UNSET;
            IsActive = false;
        }

        public override void CloseWindow()
        {
            IsActive = false;
            g_WindowManager.GET.CloseMenu();
            // Forces a blocking, full garbage collection when the planet screen closes.
            GC.Collect();
            return;
        }
    }
}
