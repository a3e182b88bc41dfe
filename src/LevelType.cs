/// <summary>
/// Level categories; LevelInfoColor gives PREMIUM levels their own colour.
/// </summary>
public enum LevelType
{
	FREE,
	PREMIUM,
	DAILY,
	SOCIAL,
	PACK1
}
