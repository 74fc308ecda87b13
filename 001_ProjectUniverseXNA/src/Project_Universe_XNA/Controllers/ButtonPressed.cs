/*
 * Names a button's input state: released, pressed this time, or held down.
 */
namespace Project_Universe_XNA.Controllers
{
    enum ButtonPressed
    {
        Released = 0,
        Pressed,
        Held,
    }
}
