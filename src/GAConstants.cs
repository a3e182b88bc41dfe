/*
 * Collects the strings that analytics code passes as categories, events, labels, destinations and
 * short cd ids. It also holds two enums whose numbers encode how a level ended and where the
 * player went next.
 */
using UnityEngine;

public class GAConstants {
    /// <summary>
    /// Started: and Finished: end in a colon, as do the purchase and rate prefixes, so text
    /// appended to them reads as prefix:value.
    /// </summary>
    public static readonly string started = "Started:";
    public static readonly string finished = "Finished:";

    public static readonly string dimensionStackTrace = "cd1";

    public static readonly string destinationLike = "ConfirmLikePromotion";
    public static readonly string destinationShare = "ConfirmSharePromotion";
    public static readonly string destinationInvite = "ConfirmInvitePromotion";
    public static readonly string destinationTweet = "ConfirmTweetPromotion";
    public static readonly string destinationInstaShare = "ConfirmInstaSharePromotion";

    /// <summary>
    /// The cd ids are not in declaration order (stars is cd3, time taken cd4, total points cd5), so
    /// match them by value, not by position.
    /// </summary>
    public static readonly string metricPoints = "cd2";
    public static readonly string metricTimeTaken = "cd4";
    public static readonly string metricStars = "cd3";
    public static readonly string metricTotalStars = "cd6";
    public static readonly string metricTotalPoints = "cd5";
    public static readonly string metricTotalUndos = "cd7";

    public static readonly string categoryLevel = "Game";
    public static readonly string eventLevelEndAction = "levelEndAction";
    public static readonly string labelLevelPrefix = "level";
    /// <summary>
    /// Numbering starts at 1, so this enum's default value 0 matches no named member.
    /// </summary>
    public enum LevelEndType{
        COMPLETE = 1,
        FAILURE = 2
    }
    /// <summary>
    /// The values are explicit and out of declaration order; PREVIOUS is 3 though listed fifth.
    /// Reordering the lines keeps the numbers, but editing a number changes the integer that any
    /// cast yields.
    /// </summary>
    public enum NavigationType{
        NEXT = 1, 
        RETRY = 2, 
        QUITTOLEVELSELECT = 4, 
        QUITTOMENU = 5,
        PREVIOUS = 3, 
        SHARE = 6
    }

    /// <summary>
    /// The undo usage category text is IAPUsage, not a word about undos.
    /// </summary>
    public static readonly string categoryUndoUsage = "IAPUsage";
    public static readonly string eventUndoPressed = "Undo used";
    public static readonly string labelUndoLevel = "level number";

    public static readonly string categoryCheckProgress = "Progress Check";
    public static readonly string eventMedalsPressed = "View Medals";
    public static readonly string eventLeaderBoardPressed = "View LeaderBoard";
    public static readonly string eventDailyLeaderBoardPressed = "View Daily LeaderBoard";

    public static readonly string categoryIAPPurchase = "IAP Purchase";
    public static readonly string eventItemPurchasePrefix = "Purchase:";

    public static readonly string categoryRateGame = "RateGame";
    public static readonly string eventRateGameButtonPress = "Rate game button press";
    public static readonly string eventRateGameSelfPrompt = "Rate game self prompt";
    public static readonly string labelRatePrefix = "RateAction:";
    public static readonly string labelRateConfirm = "Confirm";

    public static readonly string categoryPoll = "PollFish";
    public static readonly string eventPoll = "Poll event";
    public static readonly string labelPollShown = "PollShown";
    public static readonly string labelPollCompleted = "PollCompleted";
    public static readonly string labelPollNotCompleted = "PollNotCompleted";

    public static readonly string labelLevelsUnlocked = "levels unlocked";
}
