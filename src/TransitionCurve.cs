/// <summary>
/// Curve shape a transition follows over its run.
/// </summary>
public enum TransitionCurve
{
	Smooth,
	Easy,
	Exponential
}
