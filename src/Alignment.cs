/// <summary>
/// Picks one of three alignments; Left is zero, so it is the default value.
/// </summary>
public enum Alignment
{
	Left,
	Right,
	Center
}
