/*
 * Turns a level's end into scores and a timed result sequence. On success it derives stars from
 * moves, time taken from the time stat, and points from both. It then saves the best points and
 * stars, reports daily scores, level progress and achievements, and sends analytics. Next it
 * raises its static events one after another, waiting on the win popup, the star and points
 * animations and the level UI before enabling buttons. The sequence is a coroutine started by
 * name, so a new game start stops it, and a failure only sends analytics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelEndManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by star count from 0 to 3, so randomizedWinMessage needs a star count in that range;
    /// the row sizes 3, 3, 4 and 6 set how many messages each count offers.
    /// </summary>
    public static List<string[]> winMessages = new List<string[]>(4)
    {
        new[]
        {
            UIConstant.LEVEL_END_ZERO_ONE.GetStringValue(),
            UIConstant.LEVEL_END_ZERO_TWO.GetStringValue(),
            UIConstant.LEVEL_END_ZERO_THREE.GetStringValue(),
        },
        new[]
        {
            UIConstant.LEVEL_END_ONE_ONE.GetStringValue(),
            UIConstant.LEVEL_END_ONE_TWO.GetStringValue(),
            UIConstant.LEVEL_END_ONE_THREE.GetStringValue()
        },
        new[]
        {
            UIConstant.LEVEL_END_TWO_ONE.GetStringValue(),
            UIConstant.LEVEL_END_TWO_TWO.GetStringValue(),
            UIConstant.LEVEL_END_TWO_THREE.GetStringValue(),
            UIConstant.LEVEL_END_TWO_FOUR.GetStringValue()
        },
        new[]
        {
            UIConstant.LEVEL_END_THREE_ONE.GetStringValue(),
            UIConstant.LEVEL_END_THREE_TWO.GetStringValue(),
            UIConstant.LEVEL_END_THREE_THREE.GetStringValue(),
            UIConstant.LEVEL_END_THREE_FOUR.GetStringValue(),
            UIConstant.LEVEL_END_THREE_FIVE.GetStringValue(),
            UIConstant.LEVEL_END_THREE_SIX.GetStringValue()
        },
    };

    public delegate void ReadyToDisplay(long value);

    public delegate void ReadyToDisplayPoints(long value, long previousValue);

    public delegate void EnableButton(int stars);

    public delegate void ReadyToAnimateDisplay(string displayString);

    /// <summary>
    /// One name string both starts and stops the success coroutine, because stopping by name needs
    /// the coroutine to have been started by that same name.
    /// </summary>
    private static readonly string gameSuccessHandlerConst = "gameSuccessHandler";

    public static event ReadyToDisplay readyToDisplayStar;

    public static event ReadyToDisplayPoints readyToDisplayPoints;

    public static event EnableButton enableButton;

    public static event ReadyToAnimateDisplay readyToAnimateDisplay;

    private void Start()
    {
        GameStateBroadcaster.gameStarted += handleGameStarted;
        GameStateBroadcaster.gameSuccessful += gameSuccessHandlerTrigger;
        GameStateBroadcaster.gameFailure += gameFailureHandler;
    }

    /// <summary>
    /// Removes the three static subscriptions; otherwise the static events would keep calling this
    /// destroyed object's handlers.
    /// </summary>
    private void OnDestroy()
    {
        GameStateBroadcaster.gameStarted -= handleGameStarted;
        GameStateBroadcaster.gameSuccessful -= gameSuccessHandlerTrigger;
        GameStateBroadcaster.gameFailure -= gameFailureHandler;
    }

    private void handleGameStarted()
    {
        // A new game cancels an unfinished result sequence from the previous level.
        StopCoroutine(gameSuccessHandlerConst);
    }

    private void gameSuccessHandlerTrigger()
    {
        StartCoroutine(gameSuccessHandlerConst);
    }

    private IEnumerator gameSuccessHandler()
    {
        GenericLevel currentLevel = GenericLevel.getCurrentLevel();
        int stars = getStars(currentLevel);
        int timeTaken = getTimeTaken(currentLevel);
        long pointsPerStar = currentLevel.getPointsPerStar();
        // Read before setMaxPointsEarnt so the points display can show the old best next to the
        // new score.
        long previousPoints = currentLevel.getMaxPointsEarnt();

        // Example: 3 stars at 100 points each with 47 time units taken gives 300 - 47/5 = 300 - 9
        // = 291 under integer division; a negative result is clamped to 0.
        long points = (stars*pointsPerStar) - (timeTaken/5);
        if (points < 0)
            points = 0;

        // The bool result gates the max-point achievements and the wait for the level UI further
        // down.
        var wasMaxPoint = currentLevel.setMaxPointsEarnt(points);

        // Only the first play of a daily level whose stars differ from the stored best gets here;
        // getMaxStarsEarnt still holds the old value because setMaxStarsEarnt runs afterwards.
        if (currentLevel.getLevelType().Equals(LevelType.DAILY)
            && (currentLevel.getReplayCount() == 1)
            && (currentLevel.getMaxStarsEarnt() != stars))
        {
            // Daily levels 1 and 3 are paired: this run's points plus the other level's best, so
            // 200 here and 150 there reports 350. Other level numbers report nothing.
            var cumulativePoints = points;

            if (currentLevel.getLevelNumber() == 1)
            {
                var dailyPremiumLevel = GenericLevel.getLevel(LevelType.DAILY + "_" + 3);
                if (dailyPremiumLevel != null)
                {
                    cumulativePoints += dailyPremiumLevel.getMaxPointsEarnt();
                }
            }
            else if (currentLevel.getLevelNumber() == 3)
            {
                var dailyFreeLevel = GenericLevel.getLevel(LevelType.DAILY + "_" + 1);
                if (dailyFreeLevel != null)
                {
                    cumulativePoints += dailyFreeLevel.getMaxPointsEarnt();
                }
            }
            if (currentLevel.getLevelNumber() == 1 || currentLevel.getLevelNumber() == 3)
                ProgressMonitor.instance.reportDailyScore(cumulativePoints);
        }
        currentLevel.setMaxStarsEarnt(stars);

        if (currentLevel.getLevelType() == LevelType.FREE || currentLevel.getLevelType() == LevelType.PREMIUM)
        {
            // Premium levels are also compared with the last unlocked free level; progress is
            // reported when there is no such level or the current level's number is higher.
            var lastUnlockedLevel = GenericLevel.getLevel(GenericLevel.getLastUnlockedLevelID(LevelType.FREE));
            if (lastUnlockedLevel == null || lastUnlockedLevel.getLevelNumber() < currentLevel.getLevelNumber())
            {
                MatManager.instance.reportFreeLevelAchieved(currentLevel.getLevelNumber());
            }
        }
        progressCheck(currentLevel, stars, timeTaken, wasMaxPoint);

        prepareAnalyticsData(currentLevel, points, stars, timeTaken, GAConstants.LevelEndType.COMPLETE);

        if (readyToAnimateDisplay != null)
        {
            readyToAnimateDisplay(randomizedWinMessage(stars));
        }

        // Waits sixty frame durations, about one second at 60 frames per second, after the message
        // event and before the popup.
        yield return new WaitForSeconds(Time.deltaTime*60);

        yield return StartCoroutine(renderWinPopUp());

        yield return new WaitForSeconds(1.0f);

        // Each display event is followed by polling its static animating flag, so stars, then
        // points, then the level UI run strictly in turn.
        if (readyToDisplayStar != null)
        {
            readyToDisplayStar(stars);
        }
        while (StarDisplay.isAnimating)
        {
            yield return null;
        }

        if (readyToDisplayPoints != null)
        {
            readyToDisplayPoints(points, previousPoints);
        }
        while (PointsDisplay.isAnimating)
        {
            yield return null;
        }

        // Only a new best waits 2.5 seconds, then checks every twenty frame durations until the
        // level UI is hidden.
        if (wasMaxPoint)
        {
            yield return new WaitForSeconds(2.5f);
            while (PlayerLevelUIManager.instance.visible)
            {
                yield return new WaitForSeconds(Time.deltaTime*20);
            }
        }

        // Buttons are enabled only at the very end, after every wait above.
        if (enableButton != null)
        {
            enableButton(stars);
        }
    }

    private IEnumerator renderWinPopUp()
    {
        PopUpRenderer.instance.renderPopUp(Constants.gameWin, true, true, false);
        while (PopUpRenderer.instance.isRendering)
        {
            yield return null;
        }
    }

    private void prepareAnalyticsData(GenericLevel currentLevel, long points, int stars, int timeTaken,
        GAConstants.LevelEndType levelEndType)
    {
        // The label joins the prefix, the level type and the level ID, and the value is the end
        // type's integer. Three metrics are appended before the single Send call.
        GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel,
            levelEndType.ToString(),
            GAConstants.labelLevelPrefix + currentLevel.getLevelType() + currentLevel.getLevelID(),
            (int) levelEndType,
            false);
        GoogleAnalytics.Client.AppendData(GAConstants.metricPoints, points.ToString());
        GoogleAnalytics.Client.AppendData(GAConstants.metricStars, stars.ToString());
        GoogleAnalytics.Client.AppendData(GAConstants.metricTimeTaken, timeTaken.ToString());
        GoogleAnalytics.Client.Send();
    }

    private void gameFailureHandler()
    {
        GenericLevel currentLevel = GenericLevel.getCurrentLevel();

        // Failures report zero points, zero stars and zero time.
        prepareAnalyticsData(currentLevel, 0L, 0, 0, GAConstants.LevelEndType.FAILURE);
    }

    private int getTimeTaken(GenericLevel currentLevel)
    {
        var remainingTime = (long) PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_TIME).getValue();
        var givenTime = currentLevel.getTimeGiven();
        // Example: 60 given with 13 remaining gives 47 taken.
        return (int) (givenTime - remainingTime);
    }

    private int getStars(GenericLevel currentLevel)
    {
        int stars = 0;
        var starSegments = currentLevel.getStarSegments();
        var numOfMoves = (int) PlayerStat.getPlayerStat(PlayerStatKey.PLAYER_MOVES).getValue();
        numOfMoves++;
        // The count read from the moves stat is raised by one before comparing, and the first
        // segment it does not exceed decides the stars. With segments [5, 8, 12] and 6 moves read,
        // 7 first fits at index 1, giving 3 - 1 = 2 stars; a count above every segment gives 0.
        for (int i = 0; i < starSegments.Length; i++)
        {
            if (numOfMoves <= starSegments[i])
            {
                stars = starSegments.Length - i;
                break;
            }
        }
        if (stars < 0)
            stars = 0;
        return stars;
    }

    /// <summary>
    /// Each achievement is checked with a single value, either 0, the stars or the time taken,
    /// depending on the condition that guards it.
    /// </summary>
    private static void progressCheck(GenericLevel currentLevel, int stars, int timeTaken, bool wasMaxPoint)
    {
        if (wasMaxPoint)
        {
            ProgressMonitor.instance.checkAndFinishAchievement(
                ProgressConstant.NUMBER_EXPERIENCE, 0);
        }
        // Needs a time taken of at most 1, three stars and a new best, all together.
        if (timeTaken <= 1 && stars == 3 && wasMaxPoint)
        {
            ProgressMonitor.instance.checkAndFinishAchievement(
                ProgressConstant.MAXIMUM_POINTS, 0);
        }
        if (currentLevel.getReplayCount() == 3)
        {
            ProgressMonitor.instance.checkAndFinishAchievement(
                ProgressConstant.THIRD_TIMES_A_CHARM,
                stars);
        }
        // getMaxStarsEarnt is read after setMaxStarsEarnt has received this run's stars.
        if (currentLevel.getReplayCount() == 3 && currentLevel.getMaxStarsEarnt() != 3 && stars != 3)
        {
            ProgressMonitor.instance.checkAndFinishAchievement(ProgressConstant.AN_ASIAN_FATHERS_DISOWNMENT, 0);
        }
        // These two are checked on every win, with the time taken.
        ProgressMonitor.instance.checkAndFinishAchievement(ProgressConstant.NUMBER_NINJA, timeTaken);
        ProgressMonitor.instance.checkAndFinishAchievement(ProgressConstant.THE_QUICKSOLVER, timeTaken);
        // First plays also check two more achievements, one with the time taken and one with the
        // stars.
        if (currentLevel.getReplayCount() == 1)
        {
            ProgressMonitor.instance.checkAndFinishAchievement(
                ProgressConstant.ARTIFICAL_INTELLIGENCE,
                timeTaken);
        }
        if (currentLevel.getReplayCount() == 1)
            ProgressMonitor.instance.checkAndFinishAchievement(ProgressConstant.NUMBER_GENIUS, stars);
    }

    private static string randomizedWinMessage(int numberOfStars)
    {
        // Picks from the row for this star count; the integer Random.Range excludes its upper
        // bound, so the index stays inside the row and every message can appear.
        return winMessages[numberOfStars][Random.Range(0, winMessages[numberOfStars].Length)];
    }
}
