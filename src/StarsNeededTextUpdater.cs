/*
 * Copies the shared static starsNeeded string into a label whenever enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsNeededTextUpdater : MonoBehaviour
{
	public static string starsNeeded = "1000";
	public Text starsNeededText;
	
	void OnEnable ()
	{
		starsNeededText.text = starsNeeded;
	}
}
