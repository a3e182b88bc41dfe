/*
 * Decides when to show the rate-game popup and keeps the rated and declined answers in PlayerPrefs
 * as strings. triggerCheckAndRender returns whether it showed the popup, and either stored answer
 * stops all further prompts.
 */
using UnityEngine;

public class RatingHelper : MonoBehaviour
{
    public static RatingHelper instance;
    private bool isGameRated;
    private bool isGameRateDeclined;
    private float lastTimeShowed;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Missing keys default to "false". The setters store flag.ToString(), which gives
            // "True" or "False", and bool.Parse reads either case.
            string isRated = PlayerPrefs.GetString(Constants.isGameRated, "false");
            string isRateDeclined = PlayerPrefs.GetString(Constants.isGameRateDeclined, "false");
            isGameRated = bool.Parse(isRated);
            isGameRateDeclined = bool.Parse(isRateDeclined);
            // The value -301 lets the first check clear the 300-second gap at once, because time
            // since level load is never negative.
            lastTimeShowed = -301;
        }
    }

    public bool triggerCheckAndRender(bool onQuit)
    {
        GenericLevel currentLevel = GenericLevel.getCurrentLevel();
        int lastUnlockedLevelIndex = GenericLevel.getLevelNumber(GenericLevel.getLastUnlockedLevelID(LevelType.FREE));
        // The popup shows only when neither answer is stored and one of two cases holds. Either
        // the current level number is above 50 with more than 300 seconds since the last prompt,
        // or the player is quitting with the last unlocked free level above 50, a path that skips
        // the time gap.
        bool renderRateLayout = !isGameRated &&
            !isGameRateDeclined &&
            (
                (currentLevel != null &&
                currentLevel.getLevelNumber() > 50
                && Time.timeSinceLevelLoad - lastTimeShowed > 300) || (onQuit && lastUnlockedLevelIndex > 50)
            );
        if (renderRateLayout)
        {
            renderRatePopUp(onQuit);
        }
        return renderRateLayout;
    }

    void renderRatePopUp(bool onQuit)
    {
        lastTimeShowed = Time.timeSinceLevelLoad;
        GoogleAnalytics.Client.SendEventHit(GAConstants.categoryRateGame, GAConstants.eventRateGameSelfPrompt, GAConstants.labelRatePrefix, GenericLevel.getLevelNumber(GenericLevel.getLastUnlockedLevelID(LevelType.FREE)), true);
        // The popup is rendered with a background, no animation and no game pause.
        PopUpRenderer.instance.renderPopUp(Constants.rateGame, true, false,false);

    }

    public void setGameRated(bool flag)
    {
        isGameRated = flag;
        OneSignal.SendTag("gameRated", true.ToString());
        PlayerPrefs.SetString(Constants.isGameRated, flag.ToString());
    }
    public void setGameRateDeclined(bool flag)
    {
        isGameRateDeclined = flag;
        OneSignal.SendTag("gameRated", false.ToString());
        PlayerPrefs.SetString(Constants.isGameRateDeclined, flag.ToString());
    }

}
