/*
 * Drives the started game through Host commands and, in the last test, the cloud-save merge class
 * directly, to check Play Games sign-in, achievements, leaderboards, cloud restore and slot
 * merging. Each Start() here is a relaunch on the same data folder, so whatever a test saved
 * before it, or deleted from that folder, decides what the next launch sees. The merge test never
 * touches the scene: it serialises two maps with Helpers, hands them to CloudDataListener and
 * reads the merged bytes back.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>Play Games: sign-in, leaderboards, medals, achievements, cloud save and its merge.</summary>
public class PlayGamesTests : GameTest
{
	[Fact]
	public void signsInAtLaunchUnlessTheLastSignInFailedAndSignsOutInTheOthersPopup()
	{
		Run("tap English");
		Run("tap OthersButton");
		Assert.Contains("OthersPopUp/SignButton/SignOut = Sign out", Run("show"));
		// Signing out here is what makes the popup show Sign in and the Stats popup disable its
		// three buttons below.
		Run("tap SignButton");
		Run("tap ReturnButton");
		Run("tap OthersButton");
		Assert.Contains("OthersPopUp/SignButton/SignIn = Sign in", Run("show"));
		Run("tap ReturnButton");
		Run("tap StatsButton");
		string signedOut = Run("show");
		Assert.Contains("[StatsPopUp/LeaderBoardButton] (off)", signedOut);
		Assert.Contains("[StatsPopUp/DailyLeaderBoardButton] (off)", signedOut);
		Assert.Contains("[StatsPopUp/MedalsButton] (off)", signedOut);

		// Signing out is no failed sign-in: the next launch signs in again.
		Start();
		Assert.True(CloudDataStore.signedIn);
		// A failed sign-in stores the flag that keeps the next launch from signing in.
		DataManager.instance.saveData(DataKey.DO_NOT_SHOW_GPG, true, true);
		Start();
		Assert.False(CloudDataStore.signedIn);
		Run("tap OthersButton");
		Run("tap SignButton");
		Assert.Contains("OthersPopUp/SignButton/SignOut = Sign out", Run("show"));
		Run("tap ReturnButton");
		Run("tap StatsButton");
		// A line break straight after the bracket means no "(off)" marker follows, so the button
		// is enabled once the popup's sign-in succeeds.
		Assert.Contains("[StatsPopUp/LeaderBoardButton]\n", Run("show"));
		// The popup sign-in lets the following launch sign in again, as the flag stored before had
		// stopped it.
		Start();
		Assert.True(CloudDataStore.signedIn);
	}

	[Fact]
	public void winsUnlockAchievementsAndPostScoresThatMedalsAndLeaderboardsShow()
	{
		Run("tap English");
		winTheTutorialLevel();
		Run("tap QuitToMenuButton");
		Run("tap StatsButton");
		string medals = Run("tap MedalsButton");
		Assert.Contains("ACHIEVEMENT_ID_STARSTRUCK unlocked", medals);
		Assert.Contains("ACHIEVEMENT_ID_STARLORD unlocked", medals);
		Assert.Contains("ACHIEVEMENT_ID_NUMBER_NINJA unlocked", medals);
		// The tutorial win alone does not unlock this one, so the medals log never names it.
		Assert.DoesNotContain("ACHIEVEMENT_ID_ARTIFICAL_INTELLIGENCE", medals);
		long points = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
		Assert.True(points > 0);
		Assert.Contains("LEADERBOARD_ID_ACCUMULATED_GAME_POINTS (AllTime): " + points, Run("tap LeaderBoardButton"));
		// No daily level was played, so the daily board has no score yet.
		Assert.Contains("LEADERBOARD_ID_DAILY (Daily): no score", Run("tap DailyLeaderBoardButton"));
	}

	[Fact]
	public void progressIsSavedToTheCloudAndRestoredAfterTheLocalDataIsDeleted()
	{
		Run("tap English");
		winTheTutorialLevel();
		long points = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
		// With both local stores gone, the stars, points and level bests checked below can come
		// only from the cloud save loaded at launch.
		File.Delete(Path.Combine(dataDir, "playerprefs.json"));
		File.Delete(Path.Combine(dataDir, "soomla-keyvalue.json"));
		Start();
		Assert.True(CloudDataStore.isDataLoaded);
		Assert.Equal(3, DataStore.instance.getItem(DataKey.STARS_CURRENCY_ID));
		Assert.Equal(points, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));
		Assert.Equal(3, GenericLevel.getLevel(LevelType.FREE + "_0").getMaxStarsEarnt());
		Run("tap English");
		Run("tap PlayButton");
		Run("tap StandardPackButton");
		// The restored stars are what keep level 1 unlocked in the pack.
		Assert.DoesNotContain("StandardPage0/Level1/Locked", Run("show"));
	}

	[Fact]
	public void conflictingSlotsMergeAndLevelMapsTakeTheFullerSideOrTheBestOfEach()
	{
		// Against the cloud map below: the larger number wins (0.75 over 0.5, 70 over 40), true
		// wins over false, and a key on only one side is kept.
		var local = new Dictionary<string, object> {
			{ "ratio", 0.5 }, { "odd", 1L }, { "todayLevel", "local" }, { "points", 40L }, { "premium", false }, { "onlyLocal", 1L },
			{ "Level_FREE_1", new Dictionary<string, object>() },
			{ "Level_FREE_2", new Dictionary<string, object> { { "maxStarsEarnt", 1L } } },
			{ "Level_FREE_3", new Dictionary<string, object> { { "maxStarsEarnt", 2L }, { "maxPointsEarnt", 90L } } } };
		var cloud = new Dictionary<string, object> {
			{ "ratio", 0.75 }, { "odd", true }, { "todayLevel", "cloud" }, { "points", 70L }, { "premium", true }, { "onlyCloud", 2L },
			{ "Level_FREE_1", new Dictionary<string, object> { { "maxStarsEarnt", 3L } } },
			{ "Level_FREE_2", new Dictionary<string, object>() },
			{ "Level_FREE_3", new Dictionary<string, object> { { "maxStarsEarnt", 1L }, { "replayedCount", 4L } } } };
		// The merge takes and returns the byte form that Helpers makes, so both maps go through it
		// both ways.
		byte[] saved = new CloudDataListener().OnStateConflict(0, Helpers.convertMapToByteArray(local), Helpers.convertMapToByteArray(cloud));
		IDictionary merged = Helpers.convertByteArrayToMap(saved);
		Assert.Equal(0.75, merged["ratio"]);
		Assert.Equal(70L, merged["points"]);
		Assert.Equal(true, merged["premium"]);
		Assert.Equal(1L, merged["onlyLocal"]);
		Assert.Equal(2L, merged["onlyCloud"]);
		// a string on both sides keeps this device's
		Assert.Equal("local", merged["todayLevel"]);
		// An empty level map gives way to the other side's (FREE_1, FREE_2); with both filled each
		// key takes the best or the only value, e.g. FREE_3 gets stars 2 over 1, points 90 from
		// local and replays 4 from cloud.
		Assert.Equal(3L, ((IDictionary)merged["Level_FREE_1"])["maxStarsEarnt"]);
		Assert.Equal(1L, ((IDictionary)merged["Level_FREE_2"])["maxStarsEarnt"]);
		var level3 = (IDictionary)merged["Level_FREE_3"];
		Assert.Equal(2L, level3["maxStarsEarnt"]);
		Assert.Equal(90L, level3["maxPointsEarnt"]);
		Assert.Equal(4L, level3["replayedCount"]);
		// A value whose type differs between the two sides is left out.
		Assert.False(merged.Contains("odd"));
		// with one side empty, the other is taken whole
		Assert.Same(local, CloudDataListener.decideDataToUse(new Dictionary<string, object>(), local));
		// A null side counts as empty too, so the other map is returned as the same instance.
		Assert.Same(cloud, CloudDataListener.decideDataToUse(cloud, null));
	}
}
