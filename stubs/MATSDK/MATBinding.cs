// Stand-in for MATSDK.MATBinding and MATSDK.MATEvent of the MobileAppTracking SDK for Unity.
// Plain stand-in: each call is written to the log instead of being measured.
using UnityEngine;

namespace MATSDK
{
    public class MATEvent
    {
        public readonly string name;
        public int? level;

        public MATEvent(string name)
        {
            this.name = name;
        }
    }

    public static class MATBinding
    {
        public static void Init(string advertiserId, string conversionKey)
        {
            Debug.Log("MAT: init " + advertiserId);
        }

        public static void AutomateIapEventMeasurement(bool automate)
        {
            Debug.Log("MAT: automate IAP event measurement " + automate);
        }

        public static void SetExistingUser(bool isExistingUser)
        {
            Debug.Log("MAT: existing user " + isExistingUser);
        }

        public static void MeasureSession()
        {
            Debug.Log("MAT: session");
        }

        public static void MeasureEvent(string eventName)
        {
            Debug.Log("MAT: event " + eventName);
        }

        public static void MeasureEvent(MATEvent matEvent)
        {
            Debug.Log("MAT: event " + matEvent.name + (matEvent.level.HasValue ? " level " + matEvent.level : string.Empty));
        }
    }
}
