using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Judges the values the game reports against each achievement's Progress and unlocks the
/// achievement through Play Games once it is reached while signed in. Also posts the leaderboard
/// scores.
/// </summary>
public class ProgressMonitor : MonoBehaviour
{
    public static ProgressMonitor instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            registerProgresses();
        }
    }

    /// <summary>
    /// Targets: the number in an id's name or comment where it fits the value passed (OVER_9000;
    /// NUMBER_NINJA's 25, as seconds since it is given the time taken), else one star for
    /// STARSTRUCK, a level's full three stars, and 10 s and 5 s for the fast solves.
    /// </summary>
    private void registerProgresses()
    {
        new Progress(ProgressConstant.SIGNED_IN, ProgressType.CONDITION, 0, ProgressUnit.NONE);
        new Progress(ProgressConstant.NUMBER_EXPERIENCE, ProgressType.CONDITION, 0, ProgressUnit.NONE);
        new Progress(ProgressConstant.MAXIMUM_POINTS, ProgressType.CONDITION, 0, ProgressUnit.NONE);
        new Progress(ProgressConstant.AN_ASIAN_FATHERS_DISOWNMENT, ProgressType.CONDITION, 0, ProgressUnit.NONE);
        new Progress(ProgressConstant.STARSTRUCK, ProgressType.TOTAL, 1, ProgressUnit.STARS);
        new Progress(ProgressConstant.STARLORD, ProgressType.TOTAL, 3, ProgressUnit.STARS);
        new Progress(ProgressConstant.OVER_9000, ProgressType.TOTAL, 9001, ProgressUnit.POINTS);
        new Progress(ProgressConstant.THIRD_TIMES_A_CHARM, ProgressType.TOTAL, 3, ProgressUnit.STARS);
        new Progress(ProgressConstant.NUMBER_GENIUS, ProgressType.TOTAL, 3, ProgressUnit.STARS);
        new Progress(ProgressConstant.NUMBER_NINJA, ProgressType.TIME, 25, ProgressUnit.SECONDS);
        new Progress(ProgressConstant.THE_QUICKSOLVER, ProgressType.TIME, 10, ProgressUnit.SECONDS);
        new Progress(ProgressConstant.ARTIFICAL_INTELLIGENCE, ProgressType.TIME, 5, ProgressUnit.SECONDS);
    }

    public void checkAndFinishAchievement(string progressID, long value)
    {
        Progress progress = Progress.getProgress(progressID);
        if (progress == null)
        {
            Debug.LogError("No progress registered for " + progressID);
            return;
        }
        if (!isReached(progress, value) || !CloudDataStore.signedIn)
        {
            return;
        }
        PlayGamesPlatform.Instance.ReportProgress(progressID, 100.0, (bool success) =>
        {
            if (!success)
            {
                Debug.LogError("Unlocking " + progressID + " failed at " + value + " " + progress.progressUnit);
            }
        });
    }

    private static bool isReached(Progress progress, long value)
    {
        switch (progress.type)
        {
            case ProgressType.TOTAL:
                return value >= progress.target;
            case ProgressType.TIME:
                return value <= progress.target;
        }
        return true;
    }

    public void reportScore(long points)
    {
        postScore(points, ProgressConstant.LEADERBOARD_ACCUMULATED_GAME_POINTS);
    }

    public void reportDailyScore(long points)
    {
        postScore(points, ProgressConstant.LEADERBOARD_DAILY);
    }

    private void postScore(long points, string leaderboardID)
    {
        if (!CloudDataStore.signedIn)
        {
            return;
        }
        PlayGamesPlatform.Instance.ReportScore(points, leaderboardID, (bool success) =>
        {
            if (!success)
            {
                Debug.LogError("Posting " + points + " to " + leaderboardID + " failed");
            }
        });
    }
}
