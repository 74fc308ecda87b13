/*
 * Lists the display and usable states of a menu button.
 */
namespace Project_Universe_XNA.Menu
{
    enum e_ButtonState
    {
        USABLE,
        SELECTED,
        ACTIVATED,
        GREYEDOUT,
        SELECTEDGREYEDOUT,
    }
}
