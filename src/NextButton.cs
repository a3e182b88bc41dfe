/*
 * Drives the next-level button on a level-end pop-up. OnEnable finds the level after the current
 * one and, when that level is locked or missing, shows a lock with the stars it requires. A click
 * reports the navigation and lets a rating prompt take precedence. Otherwise previewAndLoad either
 * switches to the open level behind a camera animation and then shows level info and possibly an
 * interstitial, or shows the stars-needed pop-up when the level is locked.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/**
 * Represents the next button
 */
public class NextButton : MonoBehaviour {

    private string levelID;
    public Button nextButton;
    public GameObject starsParent;
    public Text starsText;
    public GameObject lockImage;
    private int requiredStars;

    private void OnEnable() {
        levelID = GenericLevel.getNextLevel(GenericLevel.getCurrentLevelID());
        GenericLevel gl = GenericLevel.getLevel(levelID);
        // When no level data is found, the button is shown locked and the star text keeps its
        // previous value.
        if(gl == null) {
            setState(false);
            return;
        }
        requiredStars = gl.getStarsToUnlock();
        starsText.text = requiredStars.ToString();
        if (levelID != null)
        {
            setState(!GenericLevel.IsLocked(levelID));
        }
        else
        {
            setState(!(levelID == null));
        }
    }

    public void onClick() {
        reportToGA();
        loadLevel();
    }

    /*
     * Updates the stars left to unlock. or sets interactable state
     */
    private void setState(bool state) {
        // With no next level only the lock is shown, because there is no star requirement to
        // display.
        if(levelID == null) {
            starsParent.SetActive(false);
            lockImage.SetActive(true);
        }
        else {
            //if locked, show stars and lock, else hide both
            starsParent.SetActive(!state);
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
        // When the rating check renders its prompt, the level does not load on this click.
        if(!RatingHelper.instance.triggerCheckAndRender(false)) {
            StartCoroutine(previewAndLoad());
        }
    }

    IEnumerator previewAndLoad() {
        if(!GenericLevel.IsLocked(levelID)) {
            // The old key is captured before switching so the camera can animate from the finished
            // level to the next one.
            string currentLevelID = GenericLevel.getCurrentLevelID();
            GenericLevel.setCurrentLevelID(levelID);
            // The ancestor four levels up is scaled to zero to hide the pop-up during the camera
            // animation and is restored afterwards.
            transform.parent.parent.parent.parent.localScale = Vector3.zero;
            yield return StartCoroutine(MainCamera.instance.previewLevelAnimate(currentLevelID, levelID));
            transform.parent.parent.parent.parent.localScale = Vector3.one;
            PopUpRenderer.instance.destroyPopUp(transform.parent.parent.name, false, false);
            PopUpRenderer.instance.renderPopUp(Constants.levelInfo, false, true, false);
            GenericLevel level = GenericLevel.getLevel(levelID);
            LevelType levelType = level.getLevelType();
            int levelNumber = level.getLevelNumber();
            if (!DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID))
            {
                // The ad rule matches LevelButton.waitAndStartLoadLevel: daily 0 and 2, and free
                // levels above 35 that are multiples of 4.
                if ((levelType.Equals(LevelType.DAILY) && (levelNumber == 0 || levelNumber == 2))
                    || (levelType.Equals(LevelType.FREE) && levelNumber > 35 && (levelNumber % 4) == 0))
                {
                    AdManager.instance.showAd(AdManager.AdType.Interstitial);
                }
            }
        }
            //if already showing starsNeeded pop up, do not show another pop up
        else if((PopUpRenderer.instance.popUps.Count == 0) || !PopUpRenderer.instance.popUps.Peek().name.StartsWith(Constants.starsNeeded)) {
            // The level is known to exist here, since a missing level left the lookup in OnEnable
            // returning early.
            StarsNeededTextUpdater.starsNeeded = GenericLevel.getLevel(levelID).getStarsToUnlock().ToString();
            PopUpRenderer.instance.renderPopUp(Constants.starsNeeded, false, true, false);
        }
    }
}
