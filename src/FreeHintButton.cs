/*
 * When online, shows a video ad and grants two undos once it completes; offline, it opens the
 * internet popup instead. The ad handlers subscribe only on click and remove themselves when the
 * ad completes or fails.
 */
using UnityEngine;

public class FreeHintButton : MonoBehaviour {

    public void onClick()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            PopUpRenderer.instance.renderPopUp(Constants.internet, false, false, false);
            return;
        }
        GoogleAnalytics.Client.SendScreenHit(GAConstants.started + "freeHint");
        // Removing before adding keeps repeated clicks from stacking duplicate handlers, so one
        // finished ad grants undos only once.
        AdManager.onAdCompleted -= handleOnAdCompleted;
        AdManager.onAdFailed -= handleOnAdFailed;
        AdManager.onAdCompleted += handleOnAdCompleted; //subscribe only when clicked
        AdManager.onAdFailed += handleOnAdFailed;
        AdManager.instance.showAd(AdManager.AdType.Video);
    }


    private void handleOnAdFailed(AdManager.AdNetwork network)
    {
        AdManager.onAdCompleted -= handleOnAdCompleted;
        AdManager.onAdFailed -= handleOnAdFailed;
    }

    private void handleOnAdCompleted(AdManager.AdNetwork network)
    {
        AdManager.onAdCompleted -= handleOnAdCompleted;//unsubscribe to avoid multiple calls
        AdManager.onAdFailed -= handleOnAdFailed;
        // The reward is two units of the undo currency.
        DataStore.instance.giveItem(DataKey.UNDOS_CURRENCY_ID, 2);
        GoogleAnalytics.Client.SendScreenHit(GAConstants.finished + "freeHint");
    }
}
