/// <summary>
/// Kind of touch: a tap or a swipe.
/// </summary>
public enum TouchType
{
	Tap,
	Swipe
}
