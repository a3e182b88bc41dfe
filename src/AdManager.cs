using UnityEngine;
using System.Collections.Generic;

public class AdManager : MonoBehaviour {

	public enum AdType {
		Video,
		Interstitial,
		Survey
	}

	public enum AdNetwork {
		Vungle,
		Unity,
		ChartBoostRewarded,
		PollFish,
		AdMobVideo
	}

	public static AdManager instance;

	public delegate void AdEvent(AdNetwork network);
	public static event AdEvent onAdCompleted;
	public static event AdEvent onAdFailed;

	public Dictionary<AdNetwork, IAdManager> adNetworkImplMap;

	void Awake() {
		if (instance == null) {
			instance = this;
			if (adNetworkImplMap == null) {
				adNetworkImplMap = new Dictionary<AdNetwork, IAdManager>();
			}
		}
	}

	public void addToMap(AdNetwork network, IAdManager adManager) {
		adNetworkImplMap[network] = adManager;
	}

	/// <summary>
	/// Shows the first registered ad of this type that is ready and not showing. When none can,
	/// the listeners hear of a failure from the last network asked (or from the first AdNetwork when
	/// none offers this type, as for Interstitial here).
	/// </summary>
	public void showAd(AdType type) {
		AdNetwork asked = default(AdNetwork);
		foreach (KeyValuePair<AdNetwork, IAdManager> entry in adNetworkImplMap) {
			IAdManager adManager = entry.Value;
			if (!adManager.getAdType().Equals(type)) {
				continue;
			}
			asked = entry.Key;
			if (adManager.isAdAvailable() && !adManager.isAdShowing() && adManager.showAd()) {
				return;
			}
		}
		Debug.Log("No " + type + " ad available");
		triggerFailure(asked);
	}

	public static void triggerSuccess(AdNetwork network) {
		if (onAdCompleted != null) {
			onAdCompleted(network);
		}
	}

	public static void triggerFailure(AdNetwork network) {
		if (onAdFailed != null) {
			onAdFailed(network);
		}
	}

	public static void triggerAdAvailable(AdNetwork network) {
		Debug.Log("Ad available " + network);
	}

	public static void triggerOpened(AdNetwork network) {
		Debug.Log("Ad opened " + network);
	}

	public static void triggerClosed(AdNetwork network) {
		Debug.Log("Ad closed " + network);
	}
}
