/*
 * Enables the leaderboard button only while CloudDataStore reports a signed-in user. On click it
 * sends an analytics event with the last unlocked free level's number and the star and point
 * totals, then opens the points leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using SmartLocalization;

public class LeaderBoardButton : MonoBehaviour {

	public Button leaderboardButton;

	private bool subscribed;

	void OnEnable(){
		// Applies the current sign-in state at once rather than waiting for the next sign-in
		// event.
		setState(CloudDataStore.signedIn);
		// OnEnable runs on every activation, so the flag keeps setState from being added to
		// OnSignInTried more than once.
		if(!subscribed){
			CloudDataStore.OnSignInTried += setState ;
			subscribed = true;
		}
	}
	
	private void setState(bool state){
		leaderboardButton.interactable = state;
	}
	
	public void onClick(){
		if(CloudDataStore.signedIn){
			//actual levels completed here
			GoogleAnalytics.Client.SendEventHit(GAConstants.categoryCheckProgress, GAConstants.eventLeaderBoardPressed, GAConstants.labelLevelsUnlocked, GenericLevel.getLevelNumber(GenericLevel.getLastUnlockedLevelID(LevelType.FREE)), false);
			// Both totals are appended to the same hit that Send dispatches below.
			GoogleAnalytics.Client.AppendData(GAConstants.metricTotalStars, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID).ToString());
			GoogleAnalytics.Client.AppendData(GAConstants.metricTotalPoints, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID).ToString());
			GoogleAnalytics.Client.Send();
			
			PlayGamesPlatform.Instance.ShowLeaderboardUI(ProgressConstant.LEADERBOARD_ACCUMULATED_GAME_POINTS);
		}
	}
}
