// Stand-in for the OneSignal class of the OneSignal SDK for Unity. Plain stand-in: Init keeps the
// notification handler, which the host calls through OpenNotification (the example's `notify`
// command); tags are kept in a file under Engine.DataPath. GetTags answers on the next frame, as the
// SDK's native side does, through a hidden object.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
    public delegate void TagsReceived(Dictionary<string, object> tags);

    private static NotificationReceived notificationHandler;
    private static OneSignalObject sdk;

    private static string tagsPath
    {
        get { return Path.Combine(UnityEngine.Engine.DataPath, "onesignal-tags.json"); }
    }

    public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
    {
        notificationHandler = inNotificationDelegate;
    }

    /// <summary>
    /// Host-facing: the player opens a push notification with this message, which brings the app
    /// to the front (isActive false).
    /// </summary>
    public static void OpenNotification(string message)
    {
        UnityEngine.Debug.Log("OneSignal: notification opened: " + message);
        if (notificationHandler != null)
        {
            notificationHandler(message, new Dictionary<string, object>(), false);
        }
    }

    public static void SendTag(string key, string value)
    {
        Dictionary<string, string> tags = loadTags();
        tags[key] = value;
        Directory.CreateDirectory(UnityEngine.Engine.DataPath);
        File.WriteAllText(tagsPath, JsonSerializer.Serialize(tags));
        UnityEngine.Debug.Log("OneSignal: tag " + key + " = " + value);
    }

    public static void GetTags(TagsReceived inTagsReceivedDelegate)
    {
        if (sdk == null)
        {
            sdk = new UnityEngine.GameObject("OneSignal").AddComponent<OneSignalObject>();
        }
        sdk.StartCoroutine(answerTags(inTagsReceivedDelegate));
    }

    private static IEnumerator answerTags(TagsReceived inTagsReceivedDelegate)
    {
        yield return null;
        Dictionary<string, object> tags = new Dictionary<string, object>();
        foreach (KeyValuePair<string, string> tag in loadTags())
        {
            tags[tag.Key] = tag.Value;
        }
        inTagsReceivedDelegate(tags);
    }

    private static Dictionary<string, string> loadTags()
    {
        if (!File.Exists(tagsPath))
        {
            return new Dictionary<string, string>();
        }
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(tagsPath));
    }
}

/// <summary>The SDK's hidden object, on which its answers wait for the next frame.</summary>
internal class OneSignalObject : UnityEngine.MonoBehaviour
{
}
