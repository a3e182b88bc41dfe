/// <summary>
/// Keys for saved values. A StringValue attribute attaches a stored string to each member, such as
/// currency_points or playerRank, so the key text is set by that string and not by the member name.
/// The members cover currencies, purchasable product ids, first-visit flags per screen,
/// social-action flags, player rank, today's and yesterday's level, and two other flags.
/// </summary>
public enum DataKey
{
	[StringValue ("currency_points")]
	POINTS_CURRENCY_ID,
	[StringValue ("currency_undos")]
	UNDOS_CURRENCY_ID,
	[StringValue ("UndosSpent")]
	UNDOS_SPENT_ID,
	[StringValue ("currency_stars")]
	STARS_CURRENCY_ID,
	[StringValue ("com.teldenor.levelpack1")]
	LEVEL_PACK_1_NONCONS_PRODUCT_ID,
	[StringValue ("com.teldenor.premium")]
	PREMIUM_LICENSE_NONCONS_PRODUCT_ID,
	[StringValue ("com.teldenor.noads")]
	NO_ADS_NONCONS_PRODUCT_ID,
	[StringValue ("saveDataFirstTime")]
	IS_SAVE_NOT_FIRST_TIME,
	[StringValue ("mainMenuFirstTime")]
	MAIN_MENU_NOT_FIRST_TIME,
	[StringValue ("levelSelectFirstTime")]
	LEVEL_SELECT_NOT_FIRST_TIME,
	[StringValue ("socialFirstTime")]
	SOCIAL_NOT_FIRST_TIME,
	[StringValue ("gameFirstTime")]
	GAME_NOT_FIRST_TIME,
	[StringValue ("tutorialFirstTime")]
	TUTORIAL_NOT_FIRST_TIME,
	[StringValue ("bonusLevelFirstTime")]
	BONUS_LEVEL_NOT_FIRST_TIME,
	[StringValue ("playerRank")]
	PLAYER_RANK,
	[StringValue ("fbLiked")]
	FB_LIKED,
	[StringValue ("fbShared")]
	FB_INVITED,
	[StringValue ("fbInvited")]
	FB_SHARED,
	[StringValue ("twitterTweeted")]
	TWITTER_TWEETED,
	[StringValue ("instaShared")]
	INSTA_SHARED,
	[StringValue ("todayLevel")]
	TODAY_LEVEL,
	[StringValue ("yesterdayLevel")]
	YESTERDAY_LEVEL,
	[StringValue ("doNotShowGPG")]
	DO_NOT_SHOW_GPG,
	[StringValue ("existingMatUser")]
	EXISTING_MAT_USER_MARKED
}

/// <summary>
/// Value types a saved entry can have; IDataManager has typed loaders for these and other types.
/// </summary>
public enum DataTypeKey
{
	BOOLEAN,
	INT,
	LONG
}
