/*
 * Repeatedly slides a hand to a fixed local position while enabled, starting from the same saved
 * position on each enable. Disabling ends the loop and its coroutines and halts the position
 * transition keyed by this object's instance ID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusHandAnimator : MonoBehaviour
{
    private List<TransitionData> transitionData;
    private bool shouldAnimate;
    private Vector3 originalPosition;

    void Awake()
    {
        // Captured once in Awake so that every OnEnable can snap back to this start before
        // animating again.
        originalPosition = transform.localPosition;
        initializeTransitionData();
    }

    private void initializeTransitionData()
    {
        transitionData = new List<TransitionData>(1)
        { new TransitionData(new Vector3(1.7f, -0.72f, 0.0f), transform, gameObject.GetInstanceID(), TransitionTurnBackType.WITHOUTANIMATION, gameObject.GetInstanceID().ToString(), TransitionType.POSITION, 2f, 10.0f, TransitionCurve.Smooth) };
    }

    private void OnEnable()
    {
        shouldAnimate = true;
        transform.localPosition = originalPosition;//resetting position
        StartCoroutine(animateHand());
    }

    private void OnDisable()
    {
        shouldAnimate = false;
        StopAllCoroutines();
        TransitionHelper.instance.stopAnimation(gameObject.GetInstanceID(), TransitionType.POSITION);
    }

    private IEnumerator animateHand()
    {
        while (shouldAnimate)
        {
            yield return StartCoroutine(TransitionHelper.instance.doAnimations(transitionData));
            // The pause between cycles scales with the current frame time; at 60 fps it is about
            // one second.
            yield return new WaitForSeconds(Time.deltaTime * 60f);
        }
    }


}
