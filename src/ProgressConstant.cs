/// <summary>
/// Class containing achievement ids of various achievements and leaderboard ids of different leader boards.
/// </summary>
public class ProgressConstant
{
    /// <summary>
    /// Hidden achievement. Unlocked when a player signs in.
    /// </summary>
    public static readonly string SIGNED_IN = "ACHIEVEMENT_ID_SIGNED_IN";

    /// <summary>
    /// Achievement. Unlocked when a player moves a number cell in an incorrect position 
    /// for the 3rd time during the solve of a single level.
    /// </summary>
    public static readonly string THIRD_TIMES_A_CHARM = "ACHIEVEMENT_ID_THIRD_TIMES_A_CHARM";
    
    /// <summary>
    /// Achievement. Unlocked when the player completes 75 levels.
    /// </summary>
    public static readonly string AN_ASIAN_FATHERS_DISOWNMENT = "ACHIEVEMENT_ID_AN_ASIAN_FATHERS_DISOWNMENT";

    /// <summary>
    /// Achievement. Unlocked when the player completes 25 levels.
    /// </summary>
    public static readonly string NUMBER_NINJA = "ACHIEVEMENT_ID_NUMBER_NINJA";

    /// <summary>
    /// Achievement. Unlocked when the player completes 50 levels.
    /// </summary>
    public static readonly string NUMBER_GENIUS = "ACHIEVEMENT_ID_NUMBER_GENIUS";

    /// <summary>
    /// Achievement. Unlocked when the player completes a level with sufficient percentage.
    /// </summary>
    public static readonly string STARSTRUCK = "ACHIEVEMENT_ID_STARSTRUCK";

    /// <summary>
    /// Achievement. Unlocked when the player completes a level very fast.
    /// </summary>
    public static readonly string THE_QUICKSOLVER = "ACHIEVEMENT_ID_THE_QUICKSOLVER";

    /// <summary>
    /// Achievement. Unlocked when the player shares game level information via facebook or twitter.
    /// </summary>
    public static readonly string OVER_9000 = "ACHIEVEMENT_ID_OVER_9000";

    /// <summary>
    /// Achievement. Unlocked when the player gets all stars in a level pack.
    /// </summary>
    public static readonly string ARTIFICAL_INTELLIGENCE = "ACHIEVEMENT_ID_ARTIFICAL_INTELLIGENCE";

    /// <summary>
    /// Achievement. Unlocked when the player completes all the ratings of a level.
    /// </summary>
    public static readonly string STARLORD = "ACHIEVEMENT_ID_STARLORD";

    /// <summary>
    /// Achievement. Unlocked when the player accumulates 10^7 points via different game levels.
    /// </summary>
    public static readonly string MAXIMUM_POINTS = "ACHIEVEMENT_ID_MAXIMUM_POINTS";

    /// <summary>
    /// Hidden achievement. Unlocked when the player shares the game on facebook and gains a like from
    /// his friends.
    /// </summary>
    public static readonly string A_TRUE_PHILANTHROPIST = "ACHIEVEMENT_ID_A_TRUE_PHILANTHROPIST";

    /// <summary>
    /// Leaderboard id of the leaderboard which keeps track of each player's accumulated points from game levels.
    /// </summary>
    public static readonly string LEADERBOARD_ACCUMULATED_GAME_POINTS = "LEADERBOARD_ID_ACCUMULATED_GAME_POINTS";

    /// <summary>
    /// Leaderboard id of the leaderboard which keeps track of each player's number of XP earned after completing levels.
    /// </summary>
    public static readonly string NUMBER_EXPERIENCE = "LEADERBOARD_ID_NUMBER_EXPERIENCE";

    /// <summary>
    /// Leaderboard id of the daily leaderboard which keeps track of players who have completed all the ratings of a level.
    /// </summary>
    public static readonly string LEADERBOARD_DAILY = "LEADERBOARD_ID_DAILY";
}
