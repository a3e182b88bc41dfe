/// <summary>
/// Property or effect a transition drives, one of six kinds.
/// </summary>
public enum TransitionType
{
	COLOR,
	SCALE,
	POSITION,
	ROTATION,
	COUNTER,
	TEXTREAD
}
