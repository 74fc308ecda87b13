/*
 * Lists the available fonts; MAX_FONTS equals 1.
 */
namespace Project_Universe_XNA.Menu
{
    enum e_Fonts
    {
        ARIAL,
        MAX_FONTS,
    }
}
