/*
 * Shows the player's star currency balance from DataStore, refreshed on Start and whenever
 * DataStore reports changed balances or finishes initializing. A lookup that throws
 * ArgumentOutOfRangeException is logged and leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryStarsDisplay : MonoBehaviour {

	public Text numberText;

	private int inventoryStars;

	void Start () {
		DataStore.balancesChanged += updateDisplay;
		DataStore.initialized += updateDisplay;
		updateDisplay ();
	}

	private void updateDisplay() {
		try {
			inventoryStars = (int)DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID);
			numberText.text = inventoryStars.ToString();
		} catch (System.ArgumentOutOfRangeException) {
			Debug.LogError ("Problem with soomla store initialization");
		}
	}
}
