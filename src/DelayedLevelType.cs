/// <summary>
/// The order ParseConfigManager creates the four DAILY levels in; the value is the level number.
/// </summary>
public enum DelayedLevelType
{
	YESTERDAY,
	YESTERDAY_PREMIUM,
	TODAY,
	TOMORROW_PREMIUM
}
