/*
 * Names the fill states of a data bar; the last entry is 3.
 */
namespace Project_Universe_XNA.Interface
{
    public enum e_DataBarState
    {
        FULL,
        EMPTY,
        MIDDLE,
        MAX_TYPESe_DataBarState,
    }
}
