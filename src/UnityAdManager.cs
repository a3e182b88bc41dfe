/*
 * Adapts Unity Ads to the IAdManager interface. On start it initializes the SDK when the platform
 * is supported and registers itself with AdManager under the Unity network. showAd then starts a
 * video whose outcome returns through handleShowResult as an AdManager success or failure.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdManager : MonoBehaviour , IAdManager {

    private AdManager.AdNetwork network = AdManager.AdNetwork.Unity;

	void Start (){
		initialize();
        AdManager.instance.addToMap(network, this);
	}

	public void initialize(){
		if(Advertisement.isSupported){
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        }
        else{
            Debug.LogError("Platform not supported");
        }
    }

    /// <summary>
    /// Creates the shared map if it is missing and stores this instance under the Unity key,
    /// replacing any earlier entry.
    /// </summary>
    void addToMap()
    {
        if(AdManager.instance.adNetworkImplMap == null)
        {
            AdManager.instance.adNetworkImplMap = new System.Collections.Generic.Dictionary<AdManager.AdNetwork, IAdManager>();
        }
        AdManager.instance.adNetworkImplMap[AdManager.AdNetwork.Unity] = this; 
    }
	
	public bool showAd(){
		if (isAdAvailable() && !isAdShowing()) { 
            ShowOptions options = new ShowOptions();
            options.resultCallback = handleShowResult;
            Advertisement.Show(null,options);
            // True only means the show call was made; the result arrives later in
            // handleShowResult.
            return true;
		}
		return false;
	}

    void handleShowResult(ShowResult result)
    {
        // Only a finished view counts as success; skipped, failed and any other result all report
        // failure.
        switch (result)
        {
            case ShowResult.Finished:
                AdManager.triggerSuccess(network);
                break;
            case ShowResult.Failed:
                AdManager.triggerFailure(network);
                break;
            case ShowResult.Skipped:
                AdManager.triggerFailure(network);
                break;
            default:
                AdManager.triggerFailure(network);
                break;
        }
    }
	
	public bool hideAd(){
		return false;
	}
	
	public bool isAdShowing(){
		return Advertisement.isShowing;
	}
	
	public bool isAdAvailable(){
		return Advertisement.IsReady(null) && !Advertisement.isShowing;
	}

    public AdManager.AdType getAdType()
    {
        return AdManager.AdType.Video;
    }
}
