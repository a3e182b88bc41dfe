// Stand-in for GoogleAnalytics.Client of the Google Analytics plugin for Unity. Plain stand-in:
// each hit is written to the log instead of being sent. An event hit that is not sent at once
// collects the custom data appended to it until Send.
using System.Text;
using UnityEngine;

namespace GoogleAnalytics
{
    public static class Client
    {
        private static StringBuilder pendingHit;

        public static void SendScreenHit(string screenName)
        {
            Debug.Log("GoogleAnalytics: screen " + screenName);
        }

        public static void SendEventHit(string category, string action, string label, int value, bool sendNow)
        {
            pendingHit = new StringBuilder("GoogleAnalytics: event " + category + " / " + action + " / " + label + " / " + value);
            if (sendNow)
            {
                Send();
            }
        }

        public static void AppendData(string key, string value)
        {
            if (pendingHit != null)
            {
                pendingHit.Append(", " + key + "=" + value);
            }
        }

        public static void Send()
        {
            if (pendingHit != null)
            {
                Debug.Log(pendingHit.ToString());
                pendingHit = null;
            }
        }
    }
}
