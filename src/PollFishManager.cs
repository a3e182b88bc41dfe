/*
 * Adapts the Pollfish survey plugin to IAdManager and registers it with AdManager under the
 * PollFish network. Start initializes the plugin and names this GameObject as its event receiver.
 * The private survey handlers have no callers in this code; they keep the availability and showing
 * flags and forward each result to AdManager's static triggers.
 */
using UnityEngine;

public class PollFishManager : MonoBehaviour, IAdManager {
    bool isAvailable;
    bool isShowing;
    AdManager.AdNetwork network = AdManager.AdNetwork.PollFish;
    // Use this for initialization
    void Start() {
		initialize();
		AdManager.instance.addToMap(network, this);	
    }

    public void initialize() {
		subscribeToEvents();
		int pos = 0;
		int padding = 10;
		Pollfish.PollfishInitFunction(pos, padding, "YOUR_POLLFISH_API_KEY", false, true);
		// Hides the survey right after setup so it appears only through showAd.
		hideAd();
    }
    
    private void subscribeToEvents() {
        Pollfish.SetEventObjectPollfish(gameObject.name);
    }
    private void surveyCompleted(string playfulSurveyAndSurveyPrice) {
        AdManager.triggerSuccess(network);
    }
    private void userNotEligible() {
		// Availability is cleared here and on surveyNotAvailable, set only by surveyReceived, and
		// left unchanged by surveyCompleted.
		isAvailable = false;
        Debug.LogError("not eligible");
        AdManager.triggerFailure(network);
    }
    private void surveyReceived(string playfulSurveyAndSurveyPrice) {
        isAvailable = true;
        AdManager.triggerAdAvailable(network);
    }
    private void surveyNotAvailable() {
		isAvailable = false;
        Debug.LogError("survey not available");
    }
    private void surveyClosed() {
		isShowing = false;
        AdManager.triggerClosed(network);
    }

    private void surveyOpened() {
		isShowing = true;
        AdManager.triggerOpened(network);
    }

    /// <summary>
    /// Both show and hide return true without checking the plugin's result.
    /// </summary>
    public bool showAd() {
        Pollfish.ShowPollfish();
        return true;
    }

    public bool hideAd() {
        Pollfish.HidePollfish();
        return true;
    }

    public bool isAdAvailable() {
        return isAvailable;
    }

	public bool isAdShowing(){
		return isShowing;
	}

    public AdManager.AdType getAdType() {
        return AdManager.AdType.Survey;
    }


}
