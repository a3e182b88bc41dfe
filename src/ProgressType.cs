/// <summary>
/// How ProgressMonitor judges the value reported for a Progress against its target.
/// </summary>
public enum ProgressType
{
    /// <summary>A total that is reached once it is at or above the target.</summary>
    TOTAL,
    /// <summary>A time that is reached when it is at or under the target.</summary>
    TIME,
    /// <summary>The caller has already checked the condition; any report reaches it.</summary>
    CONDITION
}
