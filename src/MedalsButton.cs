/*
 * Keeps the achievements button interactive only while CloudDataStore reports a sign-in, updating
 * it after each sign-in attempt. A click while signed in sends an analytics event with the last
 * unlocked free level and the star and point totals, then opens the Google Play Games achievements
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalsButton : MonoBehaviour {
    public Button medalsButton;
    private bool subscribed;

    private void OnEnable() {
        setState(CloudDataStore.signedIn);
        // The flag keeps repeated OnEnable calls from adding the handler more than once.
        if(!subscribed) {
            CloudDataStore.OnSignInTried += setState;
            subscribed = true;
        }
    }

    private void OnDestroy() {
        CloudDataStore.OnSignInTried -= setState;
    }

    private void setState(bool state) {
        medalsButton.interactable = state;
    }

	public void onClick () {
	    if(CloudDataStore.signedIn) {

            GoogleAnalytics.Client.SendEventHit(GAConstants.categoryCheckProgress, GAConstants.eventMedalsPressed, GAConstants.labelLevelsUnlocked,
                GenericLevel.getLevelNumber(GenericLevel.getLastUnlockedLevelID(LevelType.FREE)), false);

            GoogleAnalytics.Client.AppendData(GAConstants.metricTotalStars, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID).ToString());
            GoogleAnalytics.Client.AppendData(GAConstants.metricTotalPoints, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID).ToString());
            GoogleAnalytics.Client.Send();

            GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
	    }
	}
}
