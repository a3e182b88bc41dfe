using Xunit;

/// <summary>Rewarded videos for hints and premium dailies; interstitials, which no network offers.</summary>
public class AdTests : GameTest
{
	[Fact]
	public void aVideoGivesTwoFreeHintsAndOfflineTheInternetPopupShows()
	{
		Run("tap English");
		// the hints given on the first run are spent
		long undos = DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID);
		DataStore.instance.giveItem(DataKey.UNDOS_SPENT_ID, (int)undos);
		Run("tap PlayButton");
		Run("tap DailyPackButton");
		waitForDailyLevels();
		// today's free puzzle offers an interstitial, which no network has: nothing is shown and play goes on
		Assert.Contains("No Interstitial ad available", Run("tap Level2"));
		Run("tap PlayLevelButton");
		Run("tap Moves");
		Assert.Contains("Game/Level/Number = 2", Run("show"));

		Run("tap HintButton");
		string noHints = Run("show");
		Assert.Contains("popups: BuyUndosPopUp", noHints);
		Assert.Contains("BuyUndosPopUp/Hints = 0", noHints);
		Run("net off");
		Assert.Contains("screen PopUp:InternetPopUp", Run("tap FreeHintButton"));
		Run("net on");
		Assert.Contains("BuyUndosPopUp/Hints = 0", Run("show"));

		Run("tap FreeHintButton");
		Assert.Contains("BuyUndosPopUp/Hints = 2", Run("show"));
		Assert.Equal(undos + 2, DataStore.instance.getItem(DataKey.UNDOS_CURRENCY_ID));
		// the hints are there to take in the level they were watched for
		Run("tap ReturnButton");
		Assert.Contains("Game/HintButton/Count = 2", Run("show"));
		Run("tap HintButton");
		Assert.Contains("Game/HintButton/Count = 1", Run("show"));
		Assert.Equal(undos + 1, DataStore.instance.getItem(DataKey.UNDOS_SPENT_ID));
	}

	[Fact]
	public void aVideoOpensThePremiumDailyAndTheNextPremiumLevelFromTheWinScreen()
	{
		Run("tap English");
		// a player past the tutorial with the stars of level 5, the level before the first premium one
		DataStore.instance.giveItem(DataKey.STARS_CURRENCY_ID, 6);
		startPastTheTutorial();
		winLevelFive();
		Run("tap NextPremiumButton");
		Assert.Contains("popups: DailyPremiumPopUp, GameWinPopUp", Run("show"));
		// the video is not watched and the win screen is left: a later video opens today's premium daily
		Run("back");
		Run("tap QuitToMenuButton");
		Run("tap PlayButton");
		Run("tap DailyPackButton");
		waitForDailyLevels();
		Run("tap Level3");
		Assert.Contains("popups: DailyPremiumPopUp", Run("show"));
		Run("tap WatchAdButton");
		string daily = Run("show");
		Assert.Contains("screen: GAME", daily);
		Assert.Contains("popups: LevelInfoPopUp", daily);
		Assert.Equal("DAILY_3", GenericLevel.getCurrentLevelID());

		Start();
		winLevelFive();
		Run("tap NextPremiumButton");
		Run("tap WatchAdButton");
		Run("wait 3");
		string premium = Run("show");
		Assert.Contains("popups: LevelInfoPopUp", premium);
		Assert.Contains("LevelInfoPopUp/Level = 6", premium);
		Assert.Equal("FREE_6", GenericLevel.getCurrentLevelID());
	}

	void winLevelFive()
	{
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		Run("tap Level5");
		Run("tap PlayLevelButton");
		Run("tap Moves");
		// 3 x 2 + 1 x 2 = 14
		Run("swipe right");
		Run("swipe down");
		Run("swipe right");
		Run("wait 3");
		Assert.Contains("popups: GameWinPopUp", Run("show"));
	}
}
