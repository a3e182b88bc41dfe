/*
 * Toggles one OneSignal tag that records whether the user subscribes to a kind of notification.
 * The first Start fetches all tags once into a static dictionary shared by every button, then
 * raises tagsReceived so each button picks up the state of its own tag. A click flips the state,
 * sends the tag and updates the tick and cross marks. Rapid presses are throttled, and the tag
 * fetch is retried if it has not finished.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * This button is used to toggle notification preferences 
 * */
public class NotifyButton : MonoBehaviour
{
    public delegate void TagsReceived();
    public static event TagsReceived tagsReceived;

    public GameObject tickMark;
    public GameObject wrongMark;

    private bool subscribed;
    private static bool initialized;
    private int numberOfPresses;

    public string oSTag = "dailySubscribe";

    static bool getTagsCalled;
    private bool clicked = true;

    private static Dictionary<string, bool> tagToState = new Dictionary<string, bool>();
    private float timeOfLastPress = -60;

    // Use this for initialization
	void Start ()
	{
	    tagsReceived += handleTagsReceived;
	    if (!getTagsCalled)
	    {
	        getTagsCalled = true;
	        OneSignal.GetTags(onTagsReceived);
	    }
	    // A button started after the tags arrived reads its state directly, since it missed the
	    // event.
	    if (initialized && tagToState.ContainsKey(oSTag))
	    {
	        subscribed = tagToState[oSTag];
	    }
	    refreshUI();
	}

    private void handleTagsReceived()
    {
        Debug.Log("osTag "+oSTag+" tagPresent "+tagToState.ContainsKey(oSTag));
        // An existing tag decides the state; when the tag is missing and a click requested the
        // fetch, that click turns the subscription on.
        if (tagToState.ContainsKey(oSTag))
        {
            subscribed = tagToState[oSTag];
            refreshSubscriptionState();
            clicked = false;
        }
        else if(clicked)
        {
            if (!subscribed)
            {
                subscribed = true;
                refreshSubscriptionState();
            }
            clicked = false;
        }
        refreshUI();
    }

    private void onTagsReceived(Dictionary<string, object> oneSignalTags)
    {
        if (null == tagToState)
        {
            tagToState = new Dictionary<string, bool>();
        }
        foreach (var oneSignalTag in oneSignalTags)
        {
            // Only the text "True", as bool.ToString writes it, counts as subscribed; any other
            // value is stored as false.
            tagToState[oneSignalTag.Key] = oneSignalTag.Value.ToString().Equals(bool.TrueString);
        }
        initialized = true;
        triggerTagsReceived();
    }

    /**
     * On click, toggle the value, and update the graphics
     * */
	public void onClick ()
	{
	    if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
	    {
            PopUpRenderer.instance.renderPopUp(Constants.internet, false, false, false);
	        return;
	    }
        // The first four presses always pass; after that a press passes only when more than 60
        // seconds have elapsed since the last one, so a fifth press 30 seconds after the fourth is
        // ignored.
        if ((Time.timeSinceLevelLoad - timeOfLastPress) > 60 || numberOfPresses < 4)
	    {
	        if (!initialized)
	        {
	            OneSignal.GetTags(onTagsReceived);
	            // The press is remembered so handleTagsReceived can subscribe the user if the tag
	            // turns out to be absent.
	            clicked = true;
	        }
	        else
	        {
	            subscribed = !subscribed;
	            refreshSubscriptionState();
	            refreshUI();
	        }
	        numberOfPresses++;
            timeOfLastPress = Time.timeSinceLevelLoad;
        }
	}

	private void refreshSubscriptionState() {
		OneSignal.SendTag(oSTag, subscribed.ToString());
		tagToState[oSTag] = subscribed;
	}
	private void refreshUI() {
		tickMark.SetActive(subscribed);
		wrongMark.SetActive(!subscribed);
	}

    private static void triggerTagsReceived()
    {
        if (tagsReceived != null)
        {
            tagsReceived();
        }
    }
}
