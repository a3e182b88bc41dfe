/*
 * Asks Soomla's store to restore earlier purchases; the button is made interactable each time it
 * is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;

public class RestorePurchasesButton : MonoBehaviour {

	public Button restoreButton;

	void OnEnable() {
		restoreButton.interactable = true;
	}
	public void onClick() {
		SoomlaStore.RestoreTransactions();
	}
}
