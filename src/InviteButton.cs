/*
 * Stays disabled until a sign-in attempt succeeds. A click sends invitations straight away when
 * already signed in, or after a one-off sign-in otherwise. Each invite result is saved, tags the
 * user, refreshes the linked level button and colors the tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class InviteButton : MonoBehaviour {
	public SocialLevelButton socialLevelButton;	
	public Button inviteButton;
	public Image tick;
	
	private Color untickColor = new Color(0.5f,0.5f,0.5f);
	
	void Awake(){
		FBManager.OnSignInTried += setDisabled;
		FBManager.OnInvite += onInviteTried;
		inviteButton.interactable = false;
	}
	
	private void setDisabled(bool failure){
		// A failed sign-in attempt disables the button; a successful one enables it.
		inviteButton.interactable = !failure;
	}
	
	private void onInviteTried(bool success){
		// The result is saved and the tag is sent on every result, but the analytics hit only on
		// success.
		DataManager.instance.saveData<bool>(DataKey.FB_INVITED, success, true);
		OneSignal.SendTag("socialUser", "true");
		socialLevelButton.checkLevelState();
		tick.color = success ? Color.white : untickColor;
		if(success)
			GoogleAnalytics.Client.SendScreenHit(GAConstants.destinationInvite);
	}
	
	public void onClick(){
		if(FBManager.instance.signedIn){
			FBManager.instance.SendInvitations("Are you better with numbers? Prove it now! Download free!", 
			                                   "Select friends to invite.");
		}else{
			// inviteUsers is subscribed before signIn so it catches this attempt's result, and it
			// removes itself after one call whether sign-in worked or not.
			FBManager.OnSignInTried += inviteUsers;
			FBManager.instance.signIn();
		}
	}

	private void inviteUsers(bool signInFailed){
		if(!signInFailed){
			FBManager.instance.SendInvitations("Are you better with numbers? Prove it now! Download free!", 
			                                   "Select friends to invite.");
		}
		FBManager.OnSignInTried -= inviteUsers;
	}
}
