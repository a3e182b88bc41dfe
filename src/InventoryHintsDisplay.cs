/*
 * Shows the player's available undos (bought minus spent, floored at zero). It refreshes on Awake,
 * on every enable, and on DataStore balance-change and initialization events.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryHintsDisplay : MonoBehaviour {

	public Text numberText;
	
	private int inventoryUndos;

	void Awake () {
		DataStore.balancesChanged += updateDisplay;
		DataStore.initialized += updateDisplay;
		updateDisplay ();
	}

	void OnEnable() {
		updateDisplay ();
	}

	private void updateDisplay() {
		try {
			// For example, 5 bought and 7 spent gives -2, shown as 0. If getItem throws
			// ArgumentOutOfRangeException, the error is logged and the text stays unchanged.
			inventoryUndos = (int)DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID) - (int)DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID);
			if (inventoryUndos < 0) {
				inventoryUndos = 0;
			}
			numberText.text = inventoryUndos.ToString();
		} catch (System.ArgumentOutOfRangeException) {
			Debug.LogError ("Currencies Not loaded. Problem with soomla initialization");
		}
	}
}
