/// <summary>
/// Whether a transition turns back, and if so with or without animation.
/// </summary>
public enum TransitionTurnBackType
{
	NONE,
	WITHANIMATION,
	WITHOUTANIMATION
}
