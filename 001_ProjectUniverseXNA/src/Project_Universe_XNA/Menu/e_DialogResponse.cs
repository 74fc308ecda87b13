/*
 * Names the answers to a dialog: yes, no, or none yet.
 */
namespace Project_Universe_XNA.Menu
{
    enum e_DialogResponse
    {
        YES = 0,
        NO,
        NORESPONSE,
    }
}
