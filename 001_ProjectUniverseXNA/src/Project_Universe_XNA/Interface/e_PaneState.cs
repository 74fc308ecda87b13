/*
 * Enumerates pane states; MaxTypes comes last and equals the count of states before it.
 */
namespace Project_Universe_XNA.Interface
{
    public enum e_PaneState : int
    {
        HIDDEN,
        EXPOSED,
        WITHDRAWING,
        MOVINGOUT,
        MaxTypes,
    }
}
