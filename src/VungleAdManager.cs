/*
 * Adapts the Vungle Android plugin to IAdManager. On start it initializes, subscribes to Vungle
 * events and registers with AdManager. It then tracks whether an ad is showing from the started
 * and viewed events and forwards both to AdManager.
 */
using UnityEngine;

public class VungleAdManager : MonoBehaviour, IAdManager {
	private bool isShowing = false;
    private AdManager.AdNetwork network = AdManager.AdNetwork.Vungle;

	void Start (){
		initialize();
        AdManager.instance.addToMap(network, this);
    }

	public void initialize(){
		VungleAndroid.init("YOUR_VUNGLE_APP_ID");
		subscribeToVungleEvent ();
	}

	void subscribeToVungleEvent(){
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
	}

	void onAdStartedEvent (){
		this.isShowing = true;
		AdManager.triggerOpened (network);
	}
	
	void onAdViewedEvent (double watched, double length){ 
		this.isShowing = false;
		// Success needs watched to equal length exactly: 15 of 15 seconds succeeds, while 14.9 of
		// 15 fails.
		if (length == watched) {
            AdManager.triggerSuccess(network);
		} else {
			AdManager.triggerFailure(network);
		}
	}

	void onCachedAdAvailableEvent(){
        AdManager.triggerAdAvailable(network);
	}
	
	
	public bool showAd(){
		if (isAdAvailable() && !isAdShowing()) {
			VungleAndroid.playAd(false,string.Empty);
			return true;
		}
		return false;
	}
	
	public bool hideAd(){
		return false;
	}
	
	public bool isAdShowing(){
		return this.isShowing;
	}
	
	/// <summary>
	/// Asked of the plugin on each call, not cached here.
	/// </summary>
	public bool isAdAvailable(){
		return VungleAndroid.isVideoAvailable();
	}

    public AdManager.AdType getAdType()
    {
        return AdManager.AdType.Video;
    }
}
