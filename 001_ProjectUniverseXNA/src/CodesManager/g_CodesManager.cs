// The codes manager: follows the signed-in gamer's tag through the sign-in events for the code box; it makes no code, so CodeAlpha stays empty.
using Microsoft.Xna.Framework.GamerServices;

namespace CodesManager
{
    class g_CodesManager
    {
        public static g_CodesManager GET;

        /// <summary>
        /// The tag of the signed-in gamer, empty with nobody signed in.
        /// </summary>
        public string PlayerGamerTag;

        /// <summary>
        /// The code shown beside the tag. A code tied to a gamer tag is an unlock key: none is made here.
        /// </summary>
        public string CodeAlpha;

        public g_CodesManager()
        {
            GET = this;
            PlayerGamerTag = "";
            CodeAlpha = "";
        }

        /// <summary>
        /// Refresh the code for the current gamer: no code is made, so it stays empty.
        /// </summary>
        public void RefreshCode()
        {
            CodeAlpha = "";
        }

        public void OnPlayerSignIn(object in_Sender, SignedInEventArgs in_E)
        {
            PlayerGamerTag = in_E.Gamer.Gamertag;
        }

        public void OnPlayerSignOut(object in_Sender, SignedOutEventArgs in_E)
        {
            PlayerGamerTag = "";
        }
    }
}
