/// <summary>
/// Delegate taking the current number and returning a new long value.
/// </summary>
public delegate long Task(long currentNumber);
