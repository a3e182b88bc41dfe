using UnityEngine;
using Soomla;

/**
 * This button processes the buying of no ads.
 * It calls into OpenIAB to process the purchase.
 * */
public class NoAdsButton : MonoBehaviour {
    public void onClick() {
        OnePF.OpenIAB.purchaseProduct("com.teldenor.noads", string.Empty);
    }
}
