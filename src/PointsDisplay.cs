/*
 * Reveals the level-end points. While enabled it stays hidden at zero scale until LevelEndManager
 * reports the points, then shows the previous total and, after half a second, animates the text
 * toward the new total. isAnimating is static and shared by all instances, so only one count-up
 * starts at a time, and disabling any instance clears the flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PointsDisplay : MonoBehaviour
{

	public static bool isAnimating=false;
    public Text pointsText;


    Vector3 originalPosition;
    List<TransitionData> pointsAnimation;

    void Awake()
    {
        originalPosition = transform.localPosition;

        LevelEndManager.readyToDisplayPoints += gameSuccessHandler;

        initializeAnimationData();
    }

    void OnDestroy()
    {
        LevelEndManager.readyToDisplayPoints -= gameSuccessHandler;
    }

    void initializeAnimationData()
    {
        pointsAnimation = new List<TransitionData>
        {
           new TransitionData(20, pointsText, pointsText.GetInstanceID(), TransitionTurnBackType.NONE, pointsText.name, 1),
        };
    }

    void OnEnable()
    {
        hideSelf();
    }

    void OnDisable()
    {
		// Deactivating the object halts its coroutines, so doAnimation would never reach its own
		// reset and the flag would stay true.
		isAnimating=false;
        transform.localPosition = originalPosition;
        hideSelf();
    }

    void hideSelf()
    {
        transform.localScale = Vector3.zero;
    }

    void gameSuccessHandler(long points, long previousPoints)
    {
        // Made visible even when a count-up is already running, so the text still shows the
        // previous total.
        transform.localScale = Vector3.one;
		pointsText.text=previousPoints.ToString();


        if (!isAnimating)
        {
            // Coroutines cannot start on an inactive object, so the flag is set only when a
            // routine will actually run.
            if (gameObject.activeInHierarchy)
            {
                isAnimating = true;
                StartCoroutine(doAnimation(points));
            }
        }
    }

    IEnumerator doAnimation(long points)
    {    
        yield return new WaitForSeconds(0.5f);
        pointsAnimation[0].setTarget(points);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(pointsAnimation));
		isAnimating=false;
    }
}
