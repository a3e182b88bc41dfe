using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Daily puzzles, notifications, rate prompt.</summary>
public class DailyTests : GameTest
{
	// The Parse stand-in serves today's and yesterday's puzzles by the clock.
	static readonly DateTime today = DateTime.Now.Date;

	[Fact]
	public void theDailyPackShowsYesterdayTodayAndTomorrowAndRefreshesNoSoonerThanThirtySeconds()
	{
		waitForDailyLevels();
		Run("tap English");
		Run("tap PlayButton");
		Run("tap DailyPackButton");
		string pack = Run("show");
		foreach (var level in new[] { "Level0", "Level1", "Level2", "Level3" })
		{
			DateTime day = level == "Level0" || level == "Level1" ? today.AddDays(-1) : today;
			Assert.Contains("DailyPage0/" + level + "/Number = " + day.ToString("dd"), pack);
			Assert.Contains("DailyPage0/" + level + "/Label = " + month(day), pack);
		}
		Assert.Contains("DailyPage0/TomorrowDate/Month = " + month(today.AddDays(1)), pack);
		Assert.Contains("DailyPage0/TomorrowDate/Day = " + today.AddDays(1).ToString("dd"), pack);
		// the countdown follows the clock
		Thread.Sleep(1100);
		Assert.NotEqual(value(pack, "DailyPage0/AvailableIn/Seconds"), value(Run("wait 1") + Run("show"), "DailyPage0/AvailableIn/Seconds"));

		Assert.DoesNotContain("Parse: getDailyLevels", Run("tap RefreshButton"));
		Run("wait 30");
		Assert.Contains("Parse: getDailyLevels", Run("tap RefreshButton"));
		// the same day's answer stops the spinner too, in a frame after it comes
		for (int i = 0; i < 10 && RefreshButton.isProcessing; i++)
			Run("wait 1");
		Assert.False(RefreshButton.isProcessing);
		Assert.DoesNotContain("Parse: getDailyLevels", Run("tap RefreshButton"));
		Run("net off");
		Assert.Contains("PopUp:InternetPopUp", Run("tap RefreshButton"));
	}

	[Fact]
	public void todaysPremiumDailyReportsItsScoreYesterdaysFreeOnePaysItsOwnAndTodayMovesToYesterdayOnANewDay()
	{
		// the first run, where today's dailies are new and yesterday's unplayed, with the premium licence (StoreTests buys it)
		Run("tap English");
		DataStore.instance.giveNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID);
		winTheTutorialLevel();
		Run("tap QuitToMenuButton");
		waitForDailyLevels();
		Run("tap PlayButton");
		Run("tap DailyPackButton");
		Run("tap Level3");
		Run("tap PlayLevelButton");
		string won = solve() + Run("wait 7");
		GenericLevel played = GenericLevel.getLevel("DAILY_3");
		int stars = played.getMaxStarsEarnt();
		Assert.True(stars > 0);
		Assert.Contains("Play Games: score " + played.getMaxPointsEarnt() + " posted to " + ProgressConstant.LEADERBOARD_DAILY, won);
		// yesterday's free daily keeps a record of its own and pays its points
		Run("tap QuitToLevelMenuButton");
		Run("tap Level0");
		Run("tap PlayLevelButton");
		long points = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
		solve();
		Assert.Equal(points + GenericLevel.getLevel("DAILY_0").getMaxPointsEarnt(), DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));

		// A day later as far as the game can tell: the last day it saved (here and in the cloud save) is yesterday.
		DataManager.instance.saveData(DataKey.TODAY_LEVEL, DataManager.instance.getData<string>(DataKey.YESTERDAY_LEVEL), true);
		CloudDataStore.instance.saveState(DataManager.instance.getMap());
		Run("wait 1");
		Start();
		waitForDailyLevels();
		Assert.Equal(stars, GenericLevel.getLevel("DAILY_1").getMaxStarsEarnt());
		Assert.Equal(0, GenericLevel.getLevel("DAILY_3").getMaxStarsEarnt());
	}

	[Fact]
	public void theNotificationTogglesAreKeptInTheTagsAndOpeningOneBringsTheDailyPack()
	{
		Run("tap English");
		Run("tap OthersButton");
		Assert.Contains("OthersPopUp/DailyNotifyButton/Tick = on", Run("show"));
		Assert.Contains("OneSignal: tag " + Constants.subscribeDailyTag + " = False", Run("tap DailyNotifyButton"));
		Run("net off");
		Assert.Contains("PopUp:InternetPopUp", Run("tap StandardNotifyButton"));

		Start();
		Run("tap OthersButton");
		string others = Run("show");
		Assert.Contains("OthersPopUp/DailyNotifyButton/Cross = off", others);
		Assert.Contains("OthersPopUp/StandardNotifyButton/Tick = on", others);
		Run("tap ReturnButton");
		Run("notify");
		Assert.Equal(MainCameraScreen.LEVELPACKDAILY, MainCamera.getScreen());
	}

	[Fact]
	public void pastLevelFiftyTheRatePromptShowsOnNextAndOnQuittingUntilRatedOrNever()
	{
		Run("tap English");
		// levels 0 to 50 won before, the tutorial among them
		for (int n = 0; n <= 50; n++)
		{
			GenericLevel.getLevel("FREE_" + n).incrementReplayCount();
			GenericLevel.getLevel("FREE_" + n).setMaxStarsEarnt(3);
		}
		startPastTheTutorial();
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		Run("tap Level52");
		Run("tap PlayLevelButton");
		solve();
		Run("wait 7");
		Run("tap NextButton");
		Assert.Contains("popups: RatePopUp", Run("show"));
		Run("tap " + Constants.laterButton);
		Run("tap QuitToMenuButton");
		Run("tap QuitButton");
		Assert.Contains("popups: RatePopUp", Run("show"));
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.teldenor.targetNumber", Run("tap RateButton"));
		Run("tap QuitButton");
		Assert.True(Engine.QuitRequested);

		// another player, who never rates
		PlayerPrefs.SetString(Constants.isGameRated, "false");
		Start();
		Run("tap QuitButton");
		Run("tap NeverRateButton");
		Assert.False(Engine.QuitRequested);
		Run("tap QuitButton");
		Assert.True(Engine.QuitRequested);
	}

	// as the game shows it: June and July in full
	static string month(DateTime day)
	{
		return day.ToString(day.Month == 6 || day.Month == 7 ? "MMMM" : "MMM", CultureInfo.InvariantCulture).ToUpper();
	}
}
