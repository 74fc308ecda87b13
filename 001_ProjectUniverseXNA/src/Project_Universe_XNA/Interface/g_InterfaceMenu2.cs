/*
 * Holds the in-game HUD as a single shared instance: two left panes (targeted enemy ship, targeted
 * planet) that take turns on screen, and a right pane showing the player ship. Startup builds the
 * panes and power bars and must run before Update or Draw. Update moves the panes, feeds each bar
 * a value from the enemy, galaxy and player managers, caches the targeted planet's stats, and
 * reads bumper and D-pad input to pick and toggle panes. Draw then reads that cache and the same
 * managers to render bars, labels, ship and planet sprites, and credits. Both methods do nothing
 * while the game state is MENU.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Project_Universe_XNA.Controllers;
using Project_Universe_XNA.Enemies;
using Library.Helper;
using Project_Universe_XNA.Cameras;
using Project_Universe_XNA.ContentLoader;


using Library.Galaxy_Stuff;

using Project_Universe_XNA.Interface.Power_Bar;
using Project_Universe_XNA.SolarSystems;
using Project_Universe_XNA.Players;

using Project_Universe_XNA.UFO_Animations;

using Project_Universe_XNA.GameManager;

namespace Project_Universe_XNA.Interface
{
    public class g_InterfaceMenu2
    {  
        /// <summary>
        /// Used directly as an index into the enemy array and as the planet id for GetStats, so
        /// whoever sets these must keep them in range.
        /// </summary>
        public int CurrentTargetedShip;
        public int CurrentTargetedPlanet;

        public InterfacePane m_LeftPaneEnemies;
        public InterfacePane m_LeftPanePlanets;
        public InterfacePane m_RightPanePlayer;
        public PowerBar m_EnemyShields;
        public PowerBar m_EnemyArmour;

        /// <summary>
        /// Filled by Update and read by Draw. Before the first non-menu Update it holds the
        /// struct's default value.
        /// </summary>
        e_PlanetStats TempPlanetData;


        /// <summary>
        /// Chooses which left pane may stay out: true for the enemy pane, false for the planet
        /// pane.
        /// </summary>
        public bool m_ShowEnemies;
        public PowerBar m_PlanetWeaponTech;
        public PowerBar m_PlanetShipTech;
        public PowerBar m_PlanetEconomy;
        public PowerBar m_PlayerShields;
        public PowerBar m_PlayerHull;
        public PowerBar m_PlayerFuel;
        public PowerBar m_Cargo;

        public static g_InterfaceMenu2 GetInstance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Created when the type initialises. Its panes and bars stay null until Startup is called.
        /// </summary>
        private static readonly g_InterfaceMenu2 m_Instance = new g_InterfaceMenu2();

        public void Startup()
        {
            // All three panes load the same sprite, so m_LeftPaneEnemies.m_Offset matches every
            // pane. Bar offsets are relative to a pane, which Draw supplies, and stack downward in
            // 50-pixel steps from the pane center.
            m_LeftPanePlanets = new InterfacePane(true);
            m_LeftPaneEnemies = new InterfacePane(true);
            m_RightPanePlayer = new InterfacePane(false);
            m_EnemyShields = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 50.0f), "Shields", 1.0f);
            m_EnemyArmour = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 100.0f),"Armour", 1.0f);
            m_PlanetWeaponTech = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 50.0f), "Weapon Tech", 1.0f );
            m_PlanetShipTech = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 100.0f), "Ship Tech", 1.0f);
            m_PlanetEconomy = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 150.0f), "Economy", 1.0f);

            m_PlayerShields = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 50.0f), "Shields", 1.0f);
            m_PlayerHull = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 100.0f), "Hull", 1.0f);
            m_PlayerFuel = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 150.0f), "Fuel", 1.0f);
            m_Cargo = new PowerBar(m_LeftPaneEnemies.m_Offset + new Vector2(0, 200.0f), "Cargo", 1.0f);
        }

        public void Update(GameTime in_GameTime)
        {
            // Nothing moves and no input is read while the menu is shown.
            if(g_GameStateManager.GetInstance.Get_GameState == e_GameStates.MENU){
                return;
            }
            m_LeftPaneEnemies.Update(in_GameTime);
            m_LeftPanePlanets.Update(in_GameTime);
            m_RightPanePlayer.Update(in_GameTime);

            // Each ship bar gets the maximum first and the current value second through
            // PercentMultiplierCapped.
            m_EnemyShields.Update(g_Math.GetInstance.PercentMultiplierCapped(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShieldMax, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Shields));
            m_EnemyArmour.Update(g_Math.GetInstance.PercentMultiplierCapped(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_HullMax, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_Hull));

            TempPlanetData = g_GalaxyManager.GetInstance.GetStats(CurrentTargetedPlanet);

            // Planet bars take the raw stat divided by 10. Draw shows the undivided stat as text.
            m_PlanetShipTech.Update((TempPlanetData.ShipTech / 10));
            m_PlanetWeaponTech.Update((TempPlanetData.WeaponTech / 10));
            m_PlanetEconomy.Update((TempPlanetData.Economy / 10));


            m_PlayerShields.Update(g_Math.GetInstance.PercentMultiplierCapped(Player.GetInstance.m_MyShip.m_Data.m_ShieldMax, Player.GetInstance.m_MyShip.m_Data.m_Shields ));
            m_PlayerHull.Update(g_Math.GetInstance.PercentMultiplierCapped(Player.GetInstance.m_MyShip.m_Data.m_HullMax, Player.GetInstance.m_MyShip.m_Data.m_Hull));
            m_PlayerFuel.Update(g_Math.GetInstance.PercentMultiplierCapped(Player.GetInstance.m_MyShip.m_Data.m_FuelMax, Player.GetInstance.m_MyShip.m_Data.m_CurrentFuel ));
            // The cargo bar shows free space (capacity minus used), not the load carried.
            m_Cargo.Update(g_Math.GetInstance.PercentMultiplierCapped(Player.GetInstance.m_MyShip.m_Data.m_CargoSpace, (Player.GetInstance.m_MyShip.m_Data.m_CargoSpace - Player.GetInstance.m_MyShip.m_Data.m_UsedCargoSpace)));

            // Runs every frame, after the pane updates, to force the unselected left pane to
            // withdraw. A pane already hidden flips to WITHDRAWING and snaps back to HIDDEN on its
            // next Update, so only one left pane is ever left out.
            if (m_ShowEnemies)
            {
                m_LeftPanePlanets.m_PaneState = e_PaneState.WITHDRAWING;
            }
            else
            {
                m_LeftPaneEnemies.m_PaneState = e_PaneState.WITHDRAWING;
            }

            // The left bumper toggles whichever left pane is selected. The right bumper toggles
            // the player pane on its own.
            if (g_Controller.Get.LeftBumper == ButtonPressed.Pressed)
            {
                if (m_ShowEnemies)
                {
                    m_LeftPaneEnemies.ToggleState();
                }
                else
                {
                    m_LeftPanePlanets.ToggleState();
                }
            }
            if (g_Controller.Get.RightBumper == ButtonPressed.Pressed)
            {
                m_RightPanePlayer.ToggleState();
            }
            // The D-pad switches panes by writing MOVINGOUT directly instead of calling
            // ToggleState. For example, pressing Left while the planet pane shows sets
            // m_ShowEnemies, sends the enemy pane out, and the planet pane is withdrawn by the
            // check above on the next frame.
            if (g_Controller.Get.DUp.Get_State_Heat == ButtonPressed.Pressed || g_Controller.Get.DDown.Get_State_Heat == ButtonPressed.Pressed)
            {
                m_ShowEnemies = false;
                m_LeftPanePlanets.m_PaneState = e_PaneState.MOVINGOUT;
            }
            else if (g_Controller.Get.DLeft.Get_State_Heat == ButtonPressed.Pressed || g_Controller.Get.DRight.Get_State_Heat == ButtonPressed.Pressed)
            {
                m_ShowEnemies = true;
                m_LeftPaneEnemies.m_PaneState = e_PaneState.MOVINGOUT;
            }


        }


        public void Draw()
        {
            // Matches the MENU early return in Update, so Draw never runs without the cached
            // planet data being meant for use.
            if (g_GameStateManager.GetInstance.Get_GameState == e_GameStates.MENU)
            {
                return;
            }

            m_LeftPaneEnemies.Draw();
            m_LeftPanePlanets.Draw();
            m_RightPanePlayer.Draw();
            // Bars get the owning pane's live position, so they slide with it. The label numbers
            // are rounded raw values.
            m_EnemyShields.Draw(Color.Blue, m_LeftPaneEnemies.m_Position, "Shields:  " + (Math.Round(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_Shields)).ToString());
            m_EnemyArmour.Draw(Color.Red,m_LeftPaneEnemies.m_Position,"Armour:  " + (Math.Round(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.m_Data.m_Hull)).ToString());


            m_PlanetEconomy.Draw(Color.Yellow, m_LeftPanePlanets.m_Position, "Economy:  " + (TempPlanetData.Economy).ToString());
            m_PlanetWeaponTech.Draw(Color.Orange, m_LeftPanePlanets.m_Position, "Weapon Tech:  " + (TempPlanetData.WeaponTech).ToString());
            m_PlanetShipTech.Draw(Color.Green, m_LeftPanePlanets.m_Position , "Ship Tech:  " + (TempPlanetData.ShipTech).ToString());

            m_PlayerFuel.Draw(Color.Brown, m_RightPanePlayer.m_Position, "Fuel  " + Math.Round(Player.GetInstance.m_MyShip.m_Data.m_CurrentFuel).ToString());
            m_PlayerHull.Draw(Color.Violet, m_RightPanePlayer.m_Position, "Armour  " + Math.Round(Player.GetInstance.m_MyShip.m_Data.m_Hull).ToString());
            // The cast truncates, and negative shields are shown as 0.
            int TempShields = (int)Player.GetInstance.m_MyShip.m_Data.m_Shields;
            if (TempShields < 0)
            {
                TempShields = 0;
            }
            m_PlayerShields.Draw(Color.CornflowerBlue, m_RightPanePlayer.m_Position, "Shields  " + TempShields.ToString());
            m_Cargo.Draw(Color.Chartreuse, m_RightPanePlayer.m_Position, "Cargo  " + Math.Round((float)Player.GetInstance.m_MyShip.m_Data.m_CargoSpace - (float)Player.GetInstance.m_MyShip.m_Data.m_UsedCargoSpace).ToString());
           
            //Left Pane
            if (g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.IsShipDisabled)
            {
                // The disabled and normal cases differ only in the caption text. Both centre it on
                // the enemy pane.
                g_Camera.GetInstance.HudRenderWindowTextCentered(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.GetRealName() + "Is Disabled", Vector2.Zero, Vector2.Zero, Vector2.Zero + m_LeftPaneEnemies.m_Offset + m_LeftPaneEnemies.m_Position, Color.White, 10);
            }
            else
            {
                g_Camera.GetInstance.HudRenderWindowTextCentered(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].m_Ship.GetRealName(), Vector2.Zero, Vector2.Zero, Vector2.Zero + m_LeftPaneEnemies.m_Offset + m_LeftPaneEnemies.m_Position, Color.White, 10);
            }
            // The sprite-sheet key is the ship type and faction joined by an underscore.
            Rectangle textureRec = g_ContentLoader.GetInstance.m_ShipSprites.SourceRectangle(g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipType.ToString() + "_" + g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_ShipFaction.ToString());
            Vector2 orgin = new Vector2(textureRec.Width / 2, textureRec.Height / 2);
            // Drawn 100 pixels above the pane center at 0.3 scale, rotated to the ship's current
            // heading around the frame's center.
            g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_ShipSprites.Texture, new Vector2(0,-100.0f) + m_LeftPaneEnemies.m_Offset + m_LeftPaneEnemies.m_Position, textureRec, Color.White, g_EnemyManager.GetInstance.m_EnemiesArray[CurrentTargetedShip].GetShipData.m_AngleRadians, orgin, 0.3f, SpriteEffects.None, 0.5f);

            // Standard planets use the "Pla_" key at 0.6 scale, and every other type uses "Moo_"
            // at 0.4 scale.
            if (TempPlanetData.MyType == e_PlanetType.Standard)
            {
                textureRec = g_ContentLoader.GetInstance.m_PlanetSprites.SourceRectangle("Pla_" + TempPlanetData.m_PlanetName);
                orgin = new Vector2(textureRec.Width / 2, textureRec.Height / 2);
                g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_PlanetSprites.Texture, new Vector2(0, -100.0f) + m_LeftPanePlanets.m_Offset + m_LeftPanePlanets.m_Position, textureRec, Color.White, 0, orgin, 0.6f, SpriteEffects.None, 0.5f);
            }
            else
            {
                textureRec = g_ContentLoader.GetInstance.m_PlanetSprites.SourceRectangle("Moo_" + TempPlanetData.m_PlanetName);
                orgin = new Vector2(textureRec.Width / 2, textureRec.Height / 2);
                g_Camera.GetInstance.m_SpriteBatch.Draw(g_ContentLoader.GetInstance.m_PlanetSprites.Texture, new Vector2(0, -100.0f) + m_LeftPanePlanets.m_Offset + m_LeftPanePlanets.m_Position, textureRec, Color.White, 0, orgin, 0.4f, SpriteEffects.None, 0.5f);
            }
            // The planet name is centred on the planet pane in the same way as the ship name.
            g_Camera.GetInstance.HudRenderWindowTextCentered(TempPlanetData.m_PlanetName, Vector2.Zero, Vector2.Zero, Vector2.Zero + m_LeftPanePlanets.m_Offset + m_LeftPanePlanets.m_Position, Color.White, 10);

            //Right Pane
            g_Camera.GetInstance.HudRenderWindowTextCentered("Credits:        " + Player.GetInstance.m_Credits.ToString(), Vector2.Zero, Vector2.Zero, Vector2.Zero + m_RightPanePlayer.m_Offset + m_RightPanePlayer.m_Position, Color.White, 10);
        }

        public void DrawGuideArrows()
        {
            
        }


    }
}
