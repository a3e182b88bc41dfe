/*
 * Shows the stars earned at level end. It activates that many of the three symbols, then drops
 * each earned star in turn from a fixed height and triple scale to its resting position and unit
 * scale, starting its particle emitter when it lands. All emitters stop three seconds after the
 * last star. The static isAnimating flag lets only one animation start at a time across instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarDisplay : MonoBehaviour
{

    public static bool isAnimating=false;
    public List<GameObject> starSymbols;
    public List<UIParticleEmitter> starParticles;

	#region EDITORSPACE
	List<List<TransitionData>> returnNormalAnimation;
	#endregion

    #region MONOBEHAVIOR
	void Awake ()
	{
		LevelEndManager.readyToDisplayStar += gameSuccessHandler;
		initializeAnimationData ();
	}

	void initializeAnimationData ()
	{
		// Resting positions are captured in Awake, so the layout at startup decides where stars
		// land; starSymbols needs at least three entries.
		returnNormalAnimation = new List<List<TransitionData>>(3);
		for(int i=0;i<3;++i) {
		    returnNormalAnimation.Add(new List<TransitionData> {
		                                               new TransitionData (starSymbols[i].transform.localPosition, starSymbols[i].transform, starSymbols[i].transform.GetInstanceID (), TransitionTurnBackType.NONE, starSymbols[i].gameObject.GetInstanceID ().ToString (), TransitionType.POSITION, 20),
		                                               new TransitionData (Vector3.one, starSymbols[i].transform, starSymbols[i].transform.GetInstanceID (), TransitionTurnBackType.NONE, starSymbols[i].gameObject.GetInstanceID ().ToString (), TransitionType.SCALE, 12)
		        });
		}		
	}

	void OnEnable ()	{
		
		// Stars start hidden each time the panel is enabled.
		setStars(0);
	}

	void OnDisable ()	{
		// Deactivation halts doAnimation before its own reset, so the flag is cleared here.
		isAnimating=false;
		setStars(0);
	}
    #endregion

    #region EVENT HANDLING
	void gameSuccessHandler (long numberOfStars)	{
		// Symbols are shown even when the animation is skipped.
		setStars(numberOfStars);
		
		
		
		// The flag is set before the active check, so on an inactive object it stays true until
		// OnDisable clears it.
		if (!isAnimating)		{
			isAnimating = true;
			if (gameObject.activeInHierarchy)			{
				StartCoroutine(doAnimation(numberOfStars));
			}
		}
	}
    #endregion

    #region FUNCTIONALLITY
	/// <summary>
	/// numberOfStars must be at most three, the size of returnNormalAnimation and the expected size
	/// of starParticles.
	/// </summary>
	IEnumerator doAnimation (long numberOfStars) {
	
	    resetStarPosition ();
		for(int i=0;i<numberOfStars;++i) {	
			// Each star waits for the previous star's transitions, so they land one after another.
			yield return StartCoroutine(TransitionHelper.instance.doAnimations(returnNormalAnimation[i]));
		    starParticles[i].toEmit=true;          
		}
		
		yield return new WaitForSeconds(3);
		
		for(int i=0;i<numberOfStars;++i) {	
			starParticles[i].toEmit=false;          
		}
	    isAnimating=false;
	}

	void resetStarPosition () {
		for(int i=0;i<3;++i) {
			// Keeps each star's x and moves it to a fixed y of 773 at scale (3,3,1) so the
			// transitions start from there.
			starSymbols[i].transform.localPosition=new Vector3(starSymbols[i].transform.localPosition.x,773,0);
			starSymbols[i].transform.localScale=new Vector3(3,3,1);
		}
	}

	void setStars (long stars)
	{
		// With stars = 2, symbols 0 and 1 are active and symbol 2 is inactive.
		for (int i=0; i<3; i++)		{
			if (i < stars)			{
				starSymbols [i].SetActive (true);
			}
			else			{
				starSymbols [i].SetActive (false);
			}
		}
	}
    #endregion
}
