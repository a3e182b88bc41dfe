using System.Text.RegularExpressions;
using Xunit;

/// <summary>The bonus round that a rank-up brings.</summary>
public class BonusTests : GameTest
{
	[Fact]
	public void aRankUpBringsTheBonusRoundWhosePointsTimesTheMultiplierGoToThePlayer()
	{
		// 100 points and the 22 of the first level pass the next rank's 117.
		DataStore.instance.giveItem(DataKey.POINTS_CURRENCY_ID, 100);
		Run("tap English");
		winTheTutorialLevel();
		Run("wait 5");
		Assert.Contains("popups: BonusLevelInfoPopUp", Run("show"));
		Run("tap BonusPlayButton");

		// The first round's instruction shows once the first number is down, and the clock waits for its swipe.
		string shown = Run("wait 11") + Run("show");
		Assert.Contains("Bonus/Instruction", shown);
		Assert.Contains("Bonus/Timer = 50", shown);
		shown = Run("drag NumberDisplayButton right") + Run("wait 2") + Run("show");
		Assert.Contains("Bonus/Points = 1", shown);
		Assert.Contains("Bonus/Multiplier = 2", shown);
		Assert.DoesNotContain("Bonus/Instruction", shown);

		// Wrong: a point off and the multiplier back to 1; then right ones until the clock is nearly out.
		shown = Run("drag NumberDisplayButton " + side(shown, false)) + Run("wait 2") + Run("show");
		Assert.Contains("Bonus/Points = 0", shown);
		Assert.Contains("Bonus/Multiplier = 1", shown);
		while (BonusLevelHandler.instance.timerDisplay.currentTime > 3)
			if (Regex.IsMatch(shown = Run("show"), "NumberDisplayButton/Number"))
			{
				// the swiped number takes two seconds to reach its target
				Run("drag NumberDisplayButton " + side(shown, true));
				Run("wait 1.5");
			}
			else
				Run("wait 0.5");
		long points = BonusLevelHandler.instance.pointsDisplay.getPoints();
		Assert.Equal(5, BonusLevelHandler.instance.multiplierDisplay.getMultiplier());
		long before = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
		shown = Run("wait 6") + Run("show");
		Assert.Contains("popups: BonusLevelInfoPopUp", shown);
		Assert.Contains("Bonus/Points = " + points * 5, shown);
		Assert.Equal(before + points * 5, DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID));

		// Back to the level after the one won.
		shown = Run("tap BonusLevelReturnButton") + Run("show");
		Assert.Contains("screen: GAME", shown);
		Assert.Contains("LevelInfoPopUp/Level = 1", shown);
	}

	// The side the shown number belongs to, or the other one.
	static string side(string shown, bool correct)
	{
		int number = int.Parse(Regex.Match(shown, @"NumberDisplayButton/Number = (\d+)").Groups[1].Value);
		BonusTargetData left = BonusLevelHandler.instance.targetData[TouchDirection.Left];
		// the left target takes the multiples of its divisor when it checks for EQUALS, the others when NOTEQUALS
		bool multiple = number % left.getDivisor() == 0;
		return (multiple == (left.getCheckType() == ConditionCheckType.EQUALS)) == correct ? "left" : "right";
	}
}
