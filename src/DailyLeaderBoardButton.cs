using GoogleAnalytics;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Leader board button which will show the daily leader board.
/// </summary>
public class DailyLeaderBoardButton : MonoBehaviour
{

    /// <summary>
    /// The original button that will be toggled on or off based on whether the user is
    /// signed in to the cloud.
    /// </summary>
    public Button leaderboardButton;

    private bool subscribed;
    /// <summary>
    /// Set the required state of the button, enable or disable.
    /// </summary>
    private void OnEnable()
    {
        setState(CloudDataStore.signedIn);
        if (!subscribed)
        {
            CloudDataStore.OnSignInTried += new CloudDataStore.SignInTried(setState);
            subscribed = true;
        }
    }

    private void OnDestroy()
    {
        CloudDataStore.OnSignInTried -= setState;
    }

    /// <summary>
    /// Sets the state of the button according to the subscribed event.
    /// </summary>
    /// <param name="state">true, if the button is to be enabled. false otherwise.</param>
    private void setState(bool state)
    {
        leaderboardButton.interactable = state;
    }

    /// <summary>
    /// Show the leader board. Analytics facility will be triggered here.
    /// </summary>
    public void onClick()
    {
        if (CloudDataStore.signedIn)
        {
            Client.SendEventHit(GAConstants.categoryCheckProgress, GAConstants.eventDailyLeaderBoardPressed, GAConstants.labelLevelsUnlocked, GenericLevel.getLevelNumber(GenericLevel.getLastUnlockedLevelID(LevelType.FREE)), false);
            Client.AppendData(GAConstants.metricTotalStars, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID).ToString());
            Client.AppendData(GAConstants.metricTotalPoints, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID).ToString());
            Client.Send();
            PlayGamesPlatform.Instance.ShowLeaderboardUI(ProgressConstant.LEADERBOARD_DAILY, LeaderboardTimeSpan.Daily, null);
        }
    }
}
