/// <summary>
/// Unit of a Progress target, printed in the failed-unlock log message.
/// </summary>
public enum ProgressUnit
{
	NONE,
	STARS,
	POINTS,
	SECONDS
}
