/*
 * Lists the top-level game states, from intro through menu.
 */
namespace Project_Universe_XNA.GameManager
{
    enum e_GameStates
    {
        INTRO = 0,
        LOADING,
        GAME,
        MENU,
    }
	
}
