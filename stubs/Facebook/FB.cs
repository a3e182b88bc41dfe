// Stand-in for the FB class of the Facebook SDK for Unity. Plain stand-in: FB.API answers over a
// small graph of the signed-in user kept in the data folder (see FacebookGraph); FB.AppRequest
// answers with the friends the stand-in is set to pick.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook
{
    public static class FB
    {
        /// <summary>
        /// Set by whatever logs the user in to Facebook (in this game, the Soomla profile provider).
        /// </summary>
        public static bool IsLoggedIn { get; set; }

        /// <summary>
        /// How many friends the invite dialog picks; 0 cancels it. Starts from the environment
        /// variable FB_PICK_FRIENDS.
        /// </summary>
        public static int PickFriends { get; set; } = readPickFriends();

        public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
        {
            FBResult result;
            if (!IsLoggedIn)
            {
                result = new FBResult(null, "An active access token must be used to query information about the current user.");
            }
            else
            {
                string error;
                string text = FacebookGraph.inDataFolder().answer(query, method, formData, out error);
                result = new FBResult(text, error);
            }
            UnityEngine.Debug.Log("Facebook: " + method + " " + query + " -> " + (result.Error ?? result.Text));
            if (callback != null)
            {
                callback(result);
            }
        }

        public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
        {
            FBResult result;
            if (!IsLoggedIn)
            {
                result = new FBResult(null, "Not logged in");
            }
            else if (PickFriends <= 0)
            {
                result = new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { { "cancelled", true } }));
            }
            else
            {
                int count = maxRecipients.HasValue ? Math.Min(PickFriends, maxRecipients.Value) : PickFriends;
                result = new FBResult(JsonSerializer.Serialize(new Dictionary<string, object>
                {
                    { "request", FacebookGraph.inDataFolder().newID() },
                    { "to", FacebookGraph.inDataFolder().friendIDs(count) }
                }));
            }
            UnityEngine.Debug.Log("Facebook: app request \"" + title + "\" -> " + (result.Error ?? result.Text));
            if (callback != null)
            {
                callback(result);
            }
        }

        private static int readPickFriends()
        {
            int count;
            return int.TryParse(Environment.GetEnvironmentVariable("FB_PICK_FRIENDS"), out count) ? count : 0;
        }
    }
}
