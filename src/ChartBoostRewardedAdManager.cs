/*
 * Connects Chartboost rewarded video to the shared AdManager. On Start it asks Chartboost to cache
 * a video at the default location, subscribes to the SDK's rewarded-video events and registers
 * itself with AdManager under its network key. Most SDK callbacks become a static AdManager
 * trigger for this network, so availability, display, success, close and failure reach the shared
 * manager the same way. showAd plays a video only when one is cached and no Chartboost view is
 * visible, and otherwise returns false, asking for a new cache when none is ready.
 */
using ChartboostSDK;
using UnityEngine;
public class ChartBoostRewardedAdManager : MonoBehaviour, IAdManager
{
    private AdManager.AdNetwork network = AdManager.AdNetwork.ChartBoostRewarded;
    void Start()
    {
        initialize();
        AdManager.instance.addToMap(network, this);   
    }
    public void initialize()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        // Call this once: C# events keep duplicate subscriptions, so a second call would fire
        // every AdManager trigger twice per SDK event.
        subscribeToEvents();
    }

    private void subscribeToEvents()
    {
        Chartboost.didFailToLoadRewardedVideo += handleDidFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += handleDidDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += handleDidCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += handleDidClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += handleDidCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo += handleDidCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += handleDidDisplayRewardedVideo;
    }

    void handleDidDisplayRewardedVideo(CBLocation location)
    {
        AdManager.triggerOpened(network);
    }

    void handleDidCompleteRewardedVideo(CBLocation location, int reward)
    {
        AdManager.triggerSuccess(network);
    }

    void handleDidCacheRewardedVideo(CBLocation location)
    {
        AdManager.triggerAdAvailable(network);
    }

    void handleDidClickRewardedVideo(CBLocation location)
    {
        // A click opens the ad's offer and is no reward: only completion reports success.
        AdManager.triggerOpened(network);
    }

    void handleDidCloseRewardedVideo(CBLocation location)
    {
        AdManager.triggerClosed(network);
    }

    void handleDidDismissRewardedVideo(CBLocation location)
    {
        // Dismiss is reported as failure while close is reported as closed, so which callback
        // Chartboost raises decides what AdManager sees.
        AdManager.triggerFailure(network);
    }

    void handleDidFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        // No AdManager trigger fires here, so availability stays false until showAd asks for
        // another cache.
        Debug.LogError("Ad Load failed " + network + " error " + error);
    }

    public bool showAd()
    {
        // Cached and nothing visible plays and returns true; cached but a view visible returns
        // false without re-caching; nothing cached starts a cache and returns false.
        if(isAdAvailable() && !isAdShowing()){
            Chartboost.showRewardedVideo(CBLocation.Default);
            return true;
        }
        else if(!isAdAvailable()){
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
        return false;
    }

    public bool hideAd()
    {
        // Returns false in every case: this manager gives no way to hide a rewarded video.
        return false;
    }

    public bool isAdShowing()
    {
        // Any visible Chartboost view counts, not only a rewarded video, so another Chartboost
        // view on screen also blocks showAd.
        return Chartboost.isAnyViewVisible();
    }

    public bool isAdAvailable()
    {
        return Chartboost.hasRewardedVideo(CBLocation.Default);
    }

    public AdManager.AdType getAdType()
    {
        return AdManager.AdType.Video;
    }
}
