using UnityEngine;

/// <summary>
/// Sends the bonus round's numbers, one at a time, each a little faster than the last.
/// </summary>
public class BonusLevelNumberGenerator : MonoBehaviour {

	private const float startSpeed = 0.4f;
	private const float speedStep = 0.05f;
	private const float maxSpeed = 1.5f;

	public static BonusLevelNumberGenerator instance;

	public bool generateNext;

	private bool generating;
	private float speed;
	private GameObject currentNumber;

	void Awake() {
		if (instance == null) {
			instance = this;
		}
	}

	public void startGenerating() {
		speed = startSpeed;
		generating = true;
		generateNext = true;
	}

	public void stopGenerating() {
		generating = false;
		generateNext = false;
		if (currentNumber != null && currentNumber.activeSelf) {
			ObjectPooler.instance.deactivateGameObject(currentNumber.name, currentNumber.GetInstanceID());
		}
		currentNumber = null;
	}

	/// <summary>
	/// A wrong or missed number sends the next ones at the starting speed again.
	/// </summary>
	public void falseMoveDone() {
		speed = startSpeed;
	}

	void Update() {
		if (generating && generateNext) {
			generateNext = false;
			currentNumber = ObjectPooler.instance.requestGameObject(Constants.numberDisplayButton);
			// beside the targets, whose local positions the number's swipe heads to
			currentNumber.transform.SetParent(BonusLevelHandler.instance.numberTargets[TouchDirection.Left].transform.parent);
			NumberButton.numberButtonCache[currentNumber.GetInstanceID()].initialize(nextNumber(), speed);
			speed = Mathf.Min(speed + speedStep, maxSpeed);
		}
	}

	/// <summary>
	/// A number that belongs to one of the targets: the right one while the first round's
	/// instruction shows a swipe to the right.
	/// </summary>
	private int nextNumber() {
		bool right = !FTEManager.instance.isBonusLevelNotFirstTime || Random.Range(0, 2) == 0;
		BonusTargetData data = BonusLevelHandler.instance.targetData[right ? TouchDirection.Right : TouchDirection.Left];
		int number;
		do {
			number = Random.Range(1, 100);
		} while (!Helpers.checkDivisibilityCondition(number, data.getCheckType(), data.getDivisor()));
		return number;
	}
}
