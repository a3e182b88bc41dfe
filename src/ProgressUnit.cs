/// <summary>
/// What the value reported for a Progress counts.
/// </summary>
public enum ProgressUnit
{
    NONE,
    STARS,
    POINTS,
    SECONDS
}
