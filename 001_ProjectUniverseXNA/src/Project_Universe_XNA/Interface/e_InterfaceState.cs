/*
 * Names what the interface is targeting; the count entry equals 3.
 */
namespace Project_Universe_XNA.Interface
{
    public enum e_InterfaceState
    {
        TARGETATTACK = 0,
        TARGETPLANET,
        EMPTYSPACE,
        MAX_TYPESe_InterfaceState,
    }
}
