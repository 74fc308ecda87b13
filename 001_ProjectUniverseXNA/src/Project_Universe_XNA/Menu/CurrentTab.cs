/*
 * Names the menu tabs from zero; MAXTABS equals 5.
 */
namespace Project_Universe_XNA.Menu
{
    enum CurrentTab
    {
        MAP = 0,
        Two,
        three,
        four,
        five,
        MAXTABS,
    }
}
