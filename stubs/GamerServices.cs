// Stand-in for Microsoft.Xna.Framework.GamerServices (the XNA sign-in and marketplace service), which MonoGame does not have.
// Nobody is signed in, the guide is never shown, and the game stays in trial mode: only the tests may set IsTrialMode.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsVisible { get { return false; } }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get { return ""; } }
    }

    public sealed class SignedInGamer : Gamer
    {
        private SignedInGamer()
        {
        }

        public bool IsGuest { get { return false; } }

        public bool IsSignedInToLive { get { return false; } }

        public GamerPrivileges Privileges { get; } = new GamerPrivileges();

        /// <summary>
        /// Handlers are dropped without being stored, so SignedIn and SignedOut never fire here,
        /// unlike XNA, which raises them when gamers sign in or out.
        /// </summary>
        public static event EventHandler<SignedInEventArgs> SignedIn { add { } remove { } }

        public static event EventHandler<SignedOutEventArgs> SignedOut { add { } remove { } }
    }

    public class SignedInEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get { return null; } }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedInGamer Gamer { get { return null; } }
    }
}
