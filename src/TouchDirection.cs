/// <summary>
/// Direction of a touch: one of four, or None.
/// </summary>
public enum TouchDirection
{
	Up,
	Down,
	Left,
	Right,
	None
}
