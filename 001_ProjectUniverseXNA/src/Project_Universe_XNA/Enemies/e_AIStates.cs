/*
 * Lists the three enemy behaviour states, numbered from zero.
 */
namespace Project_Universe_XNA.Enemies
{
    enum e_AIStates
    {
        CALM = 0,
        FLEE,
        ATTACK,
    }
}
