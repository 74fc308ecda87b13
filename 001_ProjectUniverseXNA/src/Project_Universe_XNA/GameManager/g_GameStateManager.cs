/*
 * Keeps the game's single current state in one shared instance reached through GET, starting in
 * LOADING. The Set methods overwrite that state and Get_GameState reads it back, so whichever
 * caller sets it last wins. Entering the menu state also calls the controller singleton before
 * switching.
 */
#region USINGZ
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Library;
#endregion

namespace Project_Universe_XNA.GameManager
{
    class g_GameStateManager
    {
        #region SINGELTON

        private static readonly g_GameStateManager Instance = new g_GameStateManager();

        public static g_GameStateManager GET
        {
            get
            {
                return Instance;
            }
        }

        private g_GameStateManager()
        {
            CurrentGameState = e_GameStates.LOADING;
        }

        #endregion

        #region VARIABLES

        /// <summary>
        /// Written only by the constructor and the Set methods below, with no check on which state
        /// comes before.
        /// </summary>
        e_GameStates CurrentGameState;

        public e_GameStates Get_GameState
        {
            get
            {
                return CurrentGameState;
            }
        }

        #endregion

        #region FUNCTIONS

        public void StartUp()
        {

        }

        public void SetIntroState()
        {
            CurrentGameState = e_GameStates.INTRO;
        }

        public void SetLoadingState()
        {
            CurrentGameState = e_GameStates.LOADING;
        }

        public void SetInGameState()
        {
            CurrentGameState = e_GameStates.GAME;
        }

        public void SetMenuState()
        {
            // Runs on every call, including repeated calls while the state is already MENU, and
            // before the state changes; the 2.0f argument is passed as it stands.
            Project_Universe_XNA.Controllers.g_Controller.Get.OverHeatALL(2.0f);
            CurrentGameState = e_GameStates.MENU;
        }


        #endregion
    }
}
