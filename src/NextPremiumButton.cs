/*
 * Next-level button for the premium chain. OnEnable finds the following level with getNextLevel2
 * and shows a lock when that level is premium-locked or missing, and a balance change with the
 * premium license re-checks the lock. A click reports to analytics and, unless a rating prompt
 * appears, either animates straight to the next level or, when it is locked, opens the premium
 * pop-up and waits for WatchAdButton.adWatched before animating.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/**
 * Represents the next button for premium levels
 */
public class NextPremiumButton : MonoBehaviour {

    private string levelID;
    public GameObject lockImage;

    private void Awake() {
        DataStore.balancesChanged += handleBalancesChanged;
    }

    private void OnEnable() {
        levelID = GenericLevel.getNextLevel2(GenericLevel.getCurrentLevelID());
        GenericLevel gl = GenericLevel.getLevel(levelID);
        if(gl == null) {
            setState(false);
            return;
        }
        if (levelID != null)
        {
            setState(!GenericLevel.IsLockedPremium(levelID));
        }
        else
        {
            setState(!(levelID == null));
        }
    }

    private void OnDisable() {
        // A handler left over from a locked click is removed when the button is disabled, so a
        // later ad does not start animateAndLoad.
        WatchAdButton.adWatched -= handleAdWatched;
    }

    private void OnDestroy() {
        DataStore.balancesChanged -= handleBalancesChanged;
    }

    private void handleBalancesChanged() {
        // Only an owned premium license triggers a re-check; other balance changes leave the
        // display as it is.
        if(DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID)) {
            setState(!GenericLevel.IsLockedPremium(levelID));
        }
    }

    public void onClick() {
        reportToGA();
        loadLevel();
    }

    private void setState(bool state) {
        if(levelID == null) {
            lockImage.SetActive(true);
        }
        else {
            //if locked, show lock
            lockImage.SetActive(!state);
        }
    }

    /**
     * Report to GA the past levels replayCount
     * */
    private void reportToGA() {
        GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.NEXT, true);
    }

    private void loadLevel() {
        if(!RatingHelper.instance.triggerCheckAndRender(false)) {
            previewAndLoad();
        }
    }

     private void previewAndLoad () {
        if(!GenericLevel.IsLockedPremium(levelID)) {
            StartCoroutine(animateAndLoad());
        } else {
            // Removing the handler before adding it keeps repeated clicks from registering it
            // twice, so one watched ad triggers one load.
            WatchAdButton.adWatched -= handleAdWatched;
            WatchAdButton.adWatched += handleAdWatched;
            PopUpRenderer.instance.renderPopUp(Constants.dailyPremium, true, true, false);
            WatchAdButton.fromWinScreen = true;
        }
    }

    private void handleAdWatched () {
        // The handler removes itself before loading, so it runs once per locked click.
        WatchAdButton.adWatched -= handleAdWatched;
        StartCoroutine(animateAndLoad());
    }

    IEnumerator animateAndLoad() {
        string currentLevelID = GenericLevel.getCurrentLevelID();
        GenericLevel.setCurrentLevelID(levelID);
        // The old key is kept for the camera animation, and the pop-up's ancestor is scaled to
        // zero while the animation runs, as in NextButton.
        transform.parent.parent.parent.parent.localScale = Vector3.zero;
        yield return StartCoroutine(MainCamera.instance.previewLevelAnimate(currentLevelID, levelID));
        transform.parent.parent.parent.parent.localScale = Vector3.one;
        PopUpRenderer.instance.destroyPopUp(transform.parent.parent.name, false, false);
        PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true, false);
    }
}
