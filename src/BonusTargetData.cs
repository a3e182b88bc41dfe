/// <summary>
/// A bonus round target: numbers that are (EQUALS) or are not (NOTEQUALS) multiples of the divisor.
/// </summary>
public class BonusTargetData {

	private int divisor;
	private ConditionCheckType checkType;

	public BonusTargetData(int divisor, ConditionCheckType checkType) {
		this.divisor = divisor;
		this.checkType = checkType;
	}

	public int getDivisor() {
		return divisor;
	}

	public ConditionCheckType getCheckType() {
		return checkType;
	}
}
