/*
 * Gathers named strings and numbers in one class so that other code refers to each text through a
 * single field. The groups are first-run flags, stored-value keys, message keys, tags, field keys,
 * object and prefab names, and a few limits. The first groups are const and the later ones are
 * static readonly, and none of them can be reassigned at run time.
 */
using UnityEngine;

public class Constants {

    /// <summary>
    /// Other code sees the value, not the field name. Fields named NotFirstTime hold strings ending
    /// in FirstTime, so renaming a field is harmless, but editing a value changes that text
    /// everywhere it is used.
    /// </summary>
    public const string mainMenuNotFirstTime = "mainMenuFirstTime";
    public const string levelSelectNotFirstTime = "levelSelectFirstTime";
    public const string socialNotFirstTime = "socialFirstTime";
    public const string gameNotFirstTime = "gameFirstTime";
    public const string tutorialNotFirstTime = "tutorialFirstTime";
    public const string bonusLevelNotFirstTime = "bonusLevelFirstTime";
    public const string isSaveNotFirstTime = "saveDataFirstTime";
    public const string undosSpent = "UndosSpent";
    public const string rankStorageKey = "playerRank";
    public const string fbLikedKey = "fbLiked";
    public const string fbSharedKey = "fbShared";
    public const string fbInvitedKey = "fbInvited";
    public const string twitterTweetedKey = "twitterTweeted";
    public const string instaSharedKey = "instaShared";
    public const string languageKey = "selectedLanguage";
    public const string yesterdayLevelKey = "yesterdayLevel";
    public const string todayLevelKey = "todayLevel";
    public const string doNotShowGPG = "doNotShowGPG";
    public const string existingMatUser = "existingMatUser";
    /// <summary>
    /// A single underscore, the same character that levelPrefix ends with further down.
    /// </summary>
    public const string levelSeparator = "_";
    public const string googlePlayLink = "http://store-link.example/app";
    /// <summary>
    /// These values are lowercase with underscores, in the style of message keys; TwitterManager
    /// likewise lowercases its message name before formatting it into a lookup key.
    /// </summary>
    public const string shortPromoKey = "short_description";
    public const string awesomeGameKey = "heres_an_awesome_game_i_found";
    public const string iSolvedKey = "i_solved_level";
    public const string iJustGotKey = "i_just_acheived_stars_on_level";
    public const string iBoughtPremiumKey = "i_bought_the_premium_license";
    public const string getPremiumAndKey = "get_premium_license_and_have_access_to_all_premium_levels_in-game";
    public const string kannadaFont = "brhknd";
    public const string centerNumberName = "CenterNumber";

    /// <summary>
    /// Tags for subscriptions, purchases, social status and rating. hints20Tag and hints50Tag carry
    /// the word Tag inside the value itself.
    /// </summary>
    public const string subscribeDailyTag = "dailySubscribe";
    public const string subscribeStandardTag = "standardSubscribe";
    public const string premiumTag = "premium";
    public const string levelPack1Tag = "levelPack1";
    public const string hints20Tag = "hints20Tag";
    public const string hints50Tag = "hints50Tag";
    public const string socialUserTag = "socialUser";
    public const string purchaseStartedTag = "purchaseStarted";
    public const string IAPTypeTag = "IAPType";
    public const string gameRatedTag = "gameRated";

    /// <summary>
    /// dateKey through pointsPerStarKey, and the next group, are short lowercase or camelCase
    /// words. Because they are const, their values are compiled into any code that uses them.
    /// </summary>
    public const string dateKey = "date";
    public const string initialKey = "init";
    public const string finalKey = "final";
    public const string timeKey = "time";
    public const string pointsPerStarKey = "pointsPerStar";

    public const string levelTypeKey = "levelType";
    public const string taskDataKey = "taskData";
    public const string starSegmentsKey = "starSegments";
    public const string typeKey = "type";
    public const string operandKey = "operand";
    public const string upKey = "up";
    public const string downKey = "down";
    public const string leftKey = "left";
    public const string rightKey = "right";

    /// <summary>
    /// From here on, fields are static readonly rather than const, so using code reads the field at
    /// run time instead of having the value copied in.
    /// </summary>
    public static readonly int timeOut = 3;
    public static readonly int retryPenaltyThreshold = 3;
    public static readonly int maxTimeForRefreshInSeconds = 30;


    /// <summary>
    /// PREFABPATH and fontsPath end in a slash so that a name can be appended directly: PREFABPATH
    /// plus toast reads Prefabs/Toast.
    /// </summary>
    public static readonly string PREFABPATH = "Prefabs/";
    public static readonly string fontsPath = "Fonts/";
    public static readonly float defaultNumberSize = 0.1f;
    public static readonly float paddingSize = 0.285f;
    public static readonly string starParticle = "StarParticle";
    /// <summary>
    /// Several values differ from their field names, such as gameLose holding GameLost and rateGame
    /// holding Rate, so match by value, not by field name.
    /// </summary>
    public static readonly string popUpHolder = "PopUpHolder";
    public static readonly string menu = "Menu";
    public static readonly string store = "Store";
    public static readonly string container = "Container";
    public static readonly string gameWin = "GameWin";
    public static readonly string gameLose = "GameLost";
    public static readonly string confirmLike = "ConfirmLike";
    public static readonly string confirmShare = "ConfirmShare";
    public static readonly string confirmTweet = "ConfirmTweet";
    public static readonly string divideRule = "DivideRule";
    public static readonly string confirmInstaShare = "ConfirmInstaShare";
    public static readonly string premiumLocked = "PremiumLocked";
    public static readonly string rateGame = "Rate";
    public static readonly string rulesGame = "Rules";
    public static readonly string operatorsGame = "Operators";
    public static readonly string pointsHelp = "PointsHelp";
    public static readonly string buyUndos = "BuyUndos";
    public static readonly string stats = "Stats";
    public static readonly string others = "Others";
    public static readonly string language = "Language";
    public static readonly string introScreen = "IntroScreen";
    public static readonly string puzzleSolve = "PuzzleSolve";
    public static readonly string basicControls = "BasicControls";
    public static readonly string tapRetry = "TapRetry";
    public static readonly string socialIntro = "SocialIntro";
    public static readonly string levelInfo = "LevelInfo";
    public static readonly string bonusLevelInfo = "BonusLevelInfo";
    public static readonly string dailyPremium = "DailyPremium";
    public static readonly string internet = "Internet";
    public static readonly string hintRetry = "HintRetry";
    public static readonly string starsNeeded = "StarsNeeded";
    public static readonly string playButton = "PlayButton";
    public static readonly string toast = "Toast";
    public static readonly string numberDisplayButton = "NumberDisplayButton";
	public static readonly string replay = "Replay";
	public static readonly string centerDisplayFuntionButtonMutex = "mutex1";

    /// <summary>
    /// Each channel is 94/255, about 0.369, giving a mid grey; the three-argument Color constructor
    /// sets alpha to 1.
    /// </summary>
    public static readonly Color defaultNumberColor = new Color(94.0f / 255.0f, 94.0f / 255.0f, 94.0f / 255.0f);

    public static readonly int limit = 10000;

    public static readonly string numberHolder = "NumberHolder";

    /// <summary>
    /// These two values differ only in their ending, isGameRated against isGameRatedDeclined, and
    /// neither matches the gameRatedTag value.
    /// </summary>
    public static readonly string isGameRated = "isGameRated";
    public static readonly string isGameRateDeclined = "isGameRatedDeclined";

    public static readonly string laterButton = "LaterButton";
    /// <summary>
    /// The word PopUp; appended to a name such as Rate it reads RatePopUp.
    /// </summary>
    public static readonly string popUpPostFix = "PopUp";
    public static readonly string background = "Background";
    public static readonly string background1 = "Background1";

    /// <summary>
    /// Case varies across these values: active and text are lowercase, while Locked and
    /// LockedPremium are capitalised.
    /// </summary>
    public static readonly string activeTag = "active";
    public static readonly string textTag = "text";
    public static readonly string tickTag = "tick";
    public static readonly string locked = "Locked";
    public static readonly string unlockedTag = "Unlocked";
    public static readonly string switchTag = "switch";
    public static readonly string loadingTag = "loading";
    public static readonly string starSymbolTag = "starSymbol";
    public static readonly string lockedPremium = "LockedPremium";

    /// <summary>
    /// levelPrefix followed by a number reads Level_12, and nsNumberTarget ends in a dot.
    /// </summary>
    public static readonly string levelPrefix = "Level_";
    public static readonly string nsNumberTarget = "NT.";

}
