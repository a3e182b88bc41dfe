/*
 * Shows a "multiple of N" target and flashes feedback when a number is joined into it. initialize
 * stores the divisor and check type, builds a localized label sized for the loaded language, and
 * shows a tick or a cross. numberJoined tests the number with Helpers.checkDivisibilityCondition,
 * raises or lowers the bonus points display, and animates the background from its original colour
 * toward green or red and back. Awake must run before initialize so the original colour and font
 * size are captured.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SmartLocalization;

public class NumberTarget : MonoBehaviour
{
	static readonly Color successColor = Color.green;
	static readonly Color failureColor = Color.red;
	
	Color originalColor;
	int divisor;
	ConditionCheckType checkType;
	public Image background;
	public Text numberText;
	public Image tickImage;
	public Image wrongImage;

	List<TransitionData> stateAnimation;
	float originalSize;
	void Awake ()
	{
		originalColor = background.color;
		originalSize = numberText.fontSize;
		initializeAnimationData();
	}
	void initializeAnimationData ()
	{
		stateAnimation = new List<TransitionData> (1) {
			new TransitionData (successColor, background, gameObject.GetInstanceID (), 
				TransitionTurnBackType.WITHANIMATION, gameObject.GetInstanceID ().ToString (), 10f, 5f, TransitionCurve.Smooth),
		};
	}

	public void initialize (int divisor, ConditionCheckType checkType)
	{
		this.divisor = divisor;		
		this.checkType = checkType;
		numberText.text = generateLabel();
		// EQUALS shows the tick and NOTEQUALS shows the cross.
		setState (checkType.Equals (ConditionCheckType.EQUALS));
	}

	public void initialize(BonusTargetData targetData)
	{
		divisor = targetData.getDivisor();
		checkType = targetData.getCheckType();
		numberText.text = generateLabel();
		setState (checkType.Equals (ConditionCheckType.EQUALS));
	}

	string generateLabel()
	{
		string s = LanguageManager.Instance.GetTextValue(Helpers.formatKey("multiple_of_number"));
		string labelText = s.Replace("{number}", divisor.ToString());
		// A longer localized template gives a smaller size. Example with font size 40: a
		// 20-character template gives 12 * 40 / 12 = 40, just under the 40.4 cap, and a
		// 32-character template gives 20.
		float wordLength = 12 * originalSize / (float)(s.Length - 8);
		if(wordLength > originalSize * 1.01f)
		{
			wordLength = originalSize * 1.01f;
		}
		
		if(LanguageManager.Instance.LoadedLanguage.Equals("ja"))
		{
			wordLength *= 0.5f;
		}
		else if(LanguageManager.Instance.LoadedLanguage.Equals("ko"))
		{
			wordLength *= 0.55f;
		}
		else if(LanguageManager.Instance.LoadedLanguage.Equals("ru"))
		{
			wordLength *= 0.85f;
		}

		if(LanguageManager.Instance.LoadedLanguage.Equals("kn"))
		{
			wordLength *= 1.5f;
			numberText.font = TextLanguageHandler.kannadaFont;
		}
		else
		{
			numberText.font = TextLanguageHandler.defaultFont;
			// Kannada text keeps its case and uses its own font; every other language is
			// upper-cased.
			labelText = labelText.ToUpper();
		}
		numberText.fontSize = (int)wordLength;
		return labelText;
	}

	public bool numberJoined (int number)
	{
		if (Helpers.checkDivisibilityCondition (number, checkType, divisor)) {
			BonusLevelHandler.instance.pointsDisplay.incrementPoints ();
			triggerAnimation (true);
			return true;
		} 
		BonusLevelHandler.instance.pointsDisplay.decrementPoints ();
		triggerAnimation (false);
		return false;
	}

	void setState (bool state)
	{
		tickImage.enabled = state;
		wrongImage.enabled = !state;
	}

	void triggerAnimation (bool success)
	{
		// Resetting first makes each flash start from the original colour.
		background.color = originalColor;
		stateAnimation [0].setTarget<Color>(success ? successColor : failureColor);
		StartCoroutine (TransitionHelper.instance.doAnimations (stateAnimation));
	}
}
