/*
 * Handles the like action. The button starts disabled and becomes interactive after a successful
 * sign-in attempt. A click shows the like confirmation at once when signed in; otherwise it signs
 * in first and shows the confirmation through a one-shot handler. The like result is saved, sent
 * as a OneSignal tag, used to recheck the social level and shown in the tick's colour.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Initializes the like element. 
 * */
public class LikeButton : MonoBehaviour {

    public SocialLevelButton socialLevelButton;
    public Button likeButton;
    public Image tick;

    private Color untickColor = new Color(0.5f,0.5f,0.5f);

	// Use this for initialization
	void Awake () {
        FBManager.OnSignInTried += setDisabled;
        FBManager.OnLiked += likeEvent;
        likeButton.interactable = false;
	}

    void OnDestroy() {
        FBManager.OnSignInTried -= setDisabled;
        FBManager.OnLiked -= likeEvent;
        FBManager.OnSignInTried -= showConfirmPopUp;
    }

    private void setDisabled(bool failure) {
        likeButton.interactable = !failure;
    }

    public void onClick() {
        if(FBManager.instance.signedIn) {
            PopUpRenderer.instance.renderPopUp(Constants.confirmLike, true, true, true);
        }
        else {
            // The handler removes itself after the first sign-in result, so each click that needs
            // a sign-in adds exactly one handler.
            FBManager.OnSignInTried += showConfirmPopUp;
            FBManager.instance.signIn();
        }
    }

    private void showConfirmPopUp(bool signInFailed) {
        if(!signInFailed) {
            PopUpRenderer.instance.renderPopUp(Constants.confirmLike, true, true, false);
        }
        FBManager.OnSignInTried -= showConfirmPopUp;
    }

    private void likeEvent(bool success) {
        DataManager.instance.saveData(DataKey.FB_LIKED, success, true);
        // The tag is sent whatever the result; only a success also records a screen hit.
        OneSignal.SendTag("socialUser", "true");
        socialLevelButton.checkLevelState();
        tick.color = success ? Color.white : untickColor;
        if (success)
        {
            GoogleAnalytics.Client.SendScreenHit(GAConstants.destinationLike);
        }
    }
}
