/*
 * Names three states for an interface that is switching, then three settled states; the count
 * entry equals 6.
 */
namespace Project_Universe_XNA.Interface
{
    public enum e_InterfaceChanging
    {
        STATECHANGINGTOSHIP = 0,
        STATECHANGINGTOPLANET,
        STATECHANGINGTOEMPTYSPACE,
        STATESHIP,
        STATEPLANET,
        STATEEMPTYSPACE,
        MAX_TYPESe_InterfaceChanging,
    }
}
