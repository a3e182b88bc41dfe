/*
 * Switches the premium pop-up between its non-premium and premium layouts by whether the premium
 * license item is owned. The first instance becomes the static instance and sets the layout in
 * Awake. Callers can subscribe to balance changes; the next change refreshes the layout and
 * removes the subscription again.
 */
using UnityEngine;

public class PremiumPopUpDisplay : MonoBehaviour
{
	#region EDITORSPACE
	public static PremiumPopUpDisplay instance;
	public GameObject goPremiumButton;
	public GameObject sharePremiumNewsButton;
	#endregion

	/// <summary>
	/// Guards against adding refreshState twice, which would run it once per subscription.
	/// </summary>
	bool subscribed=false;

	System.Collections.Generic.List<GameObject> switchObjects;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
			try {
			// Two tagged objects are used: index 0 is shown for non-premium and index 1 for
			// premium.
			switchObjects=Helpers.getGameObjectsWithTag(gameObject,Constants.switchTag);
			checkAndUpdateState();
			}
			catch(System.NullReferenceException ) {
				// Only a null reference is caught; it is logged with the objects involved, and
				// other exceptions still propagate.
				Debug.LogError("Some gameObjects couldn't be found in Premium display switch "+switchObjects+" goPremium "+goPremiumButton+" sharePremium "+sharePremiumNewsButton);
			}
		}
	}

	#region FUNCTIONALLITY
	public void subscribeToPurchaseEvent() {
		if(!subscribed) {
		    DataStore.balancesChanged += refreshState;
			subscribed=true;
		}
	}

	public void unsubscribeToPurchaseEvent() {
		if(subscribed) {
		    DataStore.balancesChanged -= refreshState;
			subscribed=false;
		}
	}

	/// <summary>
	/// One-shot: after the first balance change it unsubscribes, so a caller must subscribe again
	/// for later changes.
	/// </summary>
	void refreshState () {
		checkAndUpdateState ();
		unsubscribeToPurchaseEvent ();
	}

	void checkAndUpdateState ()	{
		bool premiumStatus=DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
		if(!premiumStatus) {
			switchObjects[0].SetActive(true);
			switchObjects[1].SetActive(false);
             
			goPremiumButton.SetActive(true);
			sharePremiumNewsButton.SetActive(false);
        }
		else {
			switchObjects[0].SetActive(false);
			switchObjects[1].SetActive(true);
			
			goPremiumButton.SetActive(false);
            sharePremiumNewsButton.SetActive(true);
        }
	}

	#endregion
}
