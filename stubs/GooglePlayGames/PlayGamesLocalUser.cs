// Stand-in for GooglePlayGames.PlayGamesLocalUser of the Google Play Games plugin for Unity.
// Plain stand-in: sign-in always succeeds, with a local player.
using System;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            UnityEngine.Debug.Log("Play Games: signed in");
            if (callback != null)
            {
                callback(true);
            }
        }

        internal void signOut()
        {
            authenticated = false;
            UnityEngine.Debug.Log("Play Games: signed out");
        }
    }
}
