/// <summary>
/// How isReached compares a value: TOTAL needs at least the target, TIME at most, CONDITION always
/// passes.
/// </summary>
public enum ProgressType
{
	TOTAL,
	TIME,
	CONDITION
}
