/// <summary>
/// Picks an equals or not-equals check; EQUALS is zero, so it is the default value.
/// </summary>
public enum ConditionCheckType
{
	EQUALS,
	NOTEQUALS
}
