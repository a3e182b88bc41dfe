using UnityEngine;
using Soomla.Store;

/// <summary>
/// Button used to buy premium license pack.
/// </summary>
public class BuyPremiumButton : MonoBehaviour {

    /// <summary>
    /// When the button is clicked, this is executed.
    /// </summary>
    public void onClick()
    {

        if (StoreEventHandlers._isInitialized && !DataStore.instance.nonConsExists(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID))
        {
            PremiumPopUpDisplay.instance.subscribeToPurchaseEvent();
            StoreInventory.BuyItem("premium_license");
        }
    }
}
