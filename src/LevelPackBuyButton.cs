/*
 * Shows a purchase button for one non-consumable pack, with a tick when the item is owned and
 * otherwise the buy text and price, refreshed on balance changes. A click starts a store purchase
 * only when the item is not owned and the store is initialized.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

public class LevelPackBuyButton : MonoBehaviour {
    public DataKey productID;
    public string itemID;
    public GameObject tick;
    public GameObject buyText;
    public GameObject priceDisplay;

    private void Awake() {
        setState(DataStore.instance.getNonConsItem(productID));
        DataStore.balancesChanged += handlebalancesChanged;
    }

    private void handlebalancesChanged() {
        setState(DataStore.instance.nonConsExists(productID));
    }

    private void setState(bool state) {
        tick.SetActive(state);
        buyText.SetActive(!state);
        priceDisplay.SetActive(!state);
    }

    public void onClick() {
        if(!DataStore.instance.nonConsExists(productID) && StoreEventHandlers._isInitialized) {
            StoreInventory.BuyItem(itemID);
        }
    }
}
