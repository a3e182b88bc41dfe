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
        AdManager.onAdCompleted += handleOnAdCompleted; //subscribe only when clicked
        AdManager.instance.showAd(AdManager.AdType.Video);
    }


    private void handleOnAdCompleted(AdManager.AdNetwork network)
    {
        AdManager.onAdCompleted -= handleOnAdCompleted;//unsubscribe to avoid multiple calls
        DataStore.instance.giveItem(DataKey.UNDOS_CURRENCY_ID, 2);
        GoogleAnalytics.Client.SendScreenHit(GAConstants.finished + "freeHint");
    }
}
