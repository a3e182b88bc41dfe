/// <summary>
/// The four arithmetic operations.
/// </summary>
public enum OperationType
{
	ADDITION,
	SUBTRACT,
	MULTIPLY,
	DIVIDE
}
