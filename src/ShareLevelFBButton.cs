/*
 * Posts the current level's stats through FBManager, signing in first when not signed in. The tick
 * turns white when a post is sent and goes back to grey each time the button is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareLevelFBButton : MonoBehaviour {

	public Button shareButton;
	public Image tick;

	static Color untickColor = new Color(0.5f, 0.5f, 0.5f);

	void OnEnable() {
		tick.color = untickColor;
	}

	public void onClick() {
		if (FBManager.instance.signedIn) {
			tick.color = Color.white;
			FBManager.instance.postLevelStat(GenericLevel.getCurrentLevelID());
		} else {
			FBManager.OnSignInTried += showConfirmPopUp;
			FBManager.instance.signIn();
		}
	}
	
	/// <summary>
	/// Runs once per sign-in started by onClick, then unsubscribes; a failed sign-in posts nothing.
	/// </summary>
	private void showConfirmPopUp(bool signInFailed) {
		if (!signInFailed) {
			tick.color = Color.white;
			FBManager.instance.postLevelStat(GenericLevel.getCurrentLevelID());
		}
		FBManager.OnSignInTried -= showConfirmPopUp;
	}

	private void setDisabled(bool state) {
		shareButton.interactable = !state;
	}
}
