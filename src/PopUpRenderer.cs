/*
 * Shows and removes popups as a stack over the UI canvas. renderPopUp appends the popup postfix to
 * the name, pauses the game when the first popup opens, takes a holder from the pool and starts
 * doPopUpAnimation. That coroutine scales the holder up, puts the popup prefab in the holder's
 * container child, and pushes holder and popup onto two parallel stacks. destroyPopUp removes only
 * the top entry, shrinking both objects, returning them to the pool and resuming the game once the
 * stack is empty. The isRendering and isDestroying flags make overlapping calls return without
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PopUpRenderer : MonoBehaviour {

    public static PopUpRenderer instance;
    public GameObject uiCanvas;
    /// <summary>
    /// The top entry is the popup in front; its name includes the postfix, and each popup sits in
    /// the holder at the same depth of popUpHolders.
    /// </summary>
    public Stack<GameObject> popUps;
	/// <summary>
	/// This stays true from the start of renderPopUp until doPopUpAnimation ends; calls made in
	/// between are dropped, not queued.
	/// </summary>
	public bool isRendering;
	
	private Stack<GameObject> popUpHolders;
    private bool isDestroying; 
    private List<TransitionData> transitionDataIntermediate;
    private List<TransitionData> transitionData;
    private List<TransitionData> transitionDataPopUp;
    private List<TransitionData> transitionDataDestroy;
    /// <summary>
    /// This is the overshoot scale for the holder before it settles to one.
    /// </summary>
    private Vector3 intermediateSize = new Vector3(1.3f, 1.3f, 1);
    // Use this for initialization

    void Awake() {
        // All four tween lists start aimed at this transform; each run first swaps their
        // actionObject to the actual holder or popup.
        if (instance == null) {
            instance = this;
            popUps = new Stack<GameObject>(7);
            popUpHolders = new Stack<GameObject>(7);
            transitionDataIntermediate = new List<TransitionData>(1) {
                    new TransitionData(intermediateSize, this.transform, this.transform.GetInstanceID(),
                                    TransitionTurnBackType.NONE, "popUp1", TransitionType.SCALE,20.0f, 10, TransitionCurve.Smooth)
                };
            transitionData = new List<TransitionData>(1) {
                    new TransitionData(Vector3.one, this.transform, this.transform.GetInstanceID(),
                                    TransitionTurnBackType.NONE, "popUp2", TransitionType.SCALE, 20.0f, 10, TransitionCurve.Smooth)
                };
            transitionDataPopUp = new List<TransitionData>(1) {
                    new TransitionData(Vector3.one, this.transform, this.transform.GetInstanceID(), TransitionTurnBackType.NONE,
                                                                     "popUp3",TransitionType.SCALE, 20.0f, 10, TransitionCurve.Smooth)
                };
            // There are two entries so the top popup and its holder both shrink to zero in one
            // doAnimations call.
            transitionDataDestroy = new List<TransitionData>(2) {
                    new TransitionData(Vector3.zero, this.transform, this.transform.GetInstanceID(), TransitionTurnBackType.NONE, "popUp4",
                                                                    TransitionType.SCALE,20.0f, 10, TransitionCurve.Smooth),
                    new TransitionData(Vector3.zero, this.transform, this.transform.GetInstanceID(), TransitionTurnBackType.NONE, "popUp4",
                                                                    TransitionType.SCALE,20.0f, 10, TransitionCurve.Smooth)
            };
        }
    }

    public void renderPopUp(string popUpPrefabName, bool withBackground = true, 
	                        bool withAnimation = true, bool pauseGame = true){
		if (!isRendering){
			isRendering = true;
            popUpPrefabName = popUpPrefabName + Constants.popUpPostFix;
            // The postfixed name is compared only with the top popup. Asking again for the popup
            // already in front just logs a warning, but a popup lower in the stack can still be
            // pushed again.
            if (popUps.Count != 0 && popUps.Peek().name.Equals(popUpPrefabName))
            {
                Debug.LogWarning("PopUp" + popUpPrefabName + "already in foreground");
                isRendering = false;
                return;
            }

            // Only the first popup pauses the game, and only when pauseGame is set.
            if(popUps.Count == 0 && pauseGame){
                GameStateBroadcaster.invokeGamePausedTrigger();
            }
			GoogleAnalytics.Client.SendScreenHit(Constants.popUpPostFix+":"+popUpPrefabName);
            
            GameObject popUpHolder = ObjectPooler.instance.requestGameObject(Constants.popUpHolder, true);
            popUpHolder.transform.SetParent(uiCanvas.transform);
			popUpHolder.transform.localPosition = Vector3.zero;
			// The holder starts at zero scale so the first tween grows it from nothing.
			popUpHolder.transform.localScale = Vector3.zero;
            SoundManager.instance.playSound(AudioEnum.POPUP);
            StartCoroutine(doPopUpAnimation(popUpPrefabName, popUpHolder, withAnimation, withBackground, pauseGame));
		}
    }

    private IEnumerator doPopUpAnimation(string popUpPrefabName, GameObject popUpHolder, bool withAnimation = true, bool withBackground = true, bool pauseGame = true)
    {
		// With both background and animation, the holder scales to 1.3 and waits there, then
		// settles to 1 without waiting, so the popup's own grow tween runs alongside the settle.
		if (withBackground) {
                PopUpHolder.objectCache[popUpHolder.GetInstanceID()].setBackground(true);
			if (withAnimation){
                transitionDataIntermediate[0].actionObject = popUpHolder.transform;
                transitionDataIntermediate[0].actionObjectId = popUpHolder.transform.GetInstanceID();
				yield return StartCoroutine(TransitionHelper.instance.doAnimations(transitionDataIntermediate));
				transitionData[0].actionObject = popUpHolder.transform;
                transitionData[0].actionObjectId = popUpHolder.GetInstanceID();
				StartCoroutine(TransitionHelper.instance.doAnimations(transitionData));
			}
			else{
                popUpHolder.transform.localScale = Vector3.one;
			}
		} else {
            popUpHolder.transform.localScale = Vector3.one;
            PopUpHolder.objectCache[popUpHolder.GetInstanceID()].setBackground(false);
		}
        GameObject popUp = null;
		// til this point background will be rendered after which popup will be rendered.

		try{
            popUp = ObjectPooler.instance.requestGameObject(popUpPrefabName, true);
            GameObject containerObject = popUpHolder.transform.FindChild(Constants.container).gameObject;
            popUp.transform.SetParent(containerObject.transform);
			popUp.transform.localPosition = Vector3.zero;
			popUp.transform.localScale = Vector3.zero;
		}catch (System.Collections.Generic.KeyNotFoundException){
			Debug.LogError("PopUp not serializable or missing " + popUpPrefabName);
            ObjectPooler.instance.deactivateGameObject(popUpHolder.name, popUpHolder.GetInstanceID());
            if(popUps.Count == 0 && pauseGame){
                GameStateBroadcaster.invokeGameResumedTrigger();
            }
		}

        if (popUp != null)
        {
            if (withAnimation){
                transitionDataPopUp[0].actionObject = popUp.transform;
                transitionDataPopUp[0].actionObjectId = popUp.transform.GetInstanceID();
                yield return StartCoroutine(TransitionHelper.instance.doAnimations(transitionDataPopUp));
            }
            else{
                popUp.transform.localScale = Vector3.one;
            }
            // Holder and popup are pushed together so the two stacks stay the same depth.
            popUpHolders.Push(popUpHolder);
            popUps.Push(popUp);   
        }
		isRendering = false;
        
	}

    /// <summary>
    /// Only the top popup can close, and the name must match its postfixed name, so callers pass
    /// the name with Constants.popUpPostFix already added. An empty stack or a close already
    /// running makes this return at once.
    /// </summary>
    public void destroyPopUp(string popUpPrefabName, bool withAnimation = true, bool resumeGame = true)
    {
        if (popUps.Count == 0 || isDestroying){
            return;
         }
		if (!popUps.Peek().name.Equals(popUpPrefabName)){
			Debug.LogWarning("There is a popUp on top of this. destroy that popup before destroying this : " + popUpPrefabName + " found instead " + popUps.Peek().name);
			return;
		}

        SoundManager.instance.playSound(AudioEnum.POPUPCLOSE);
        isDestroying = true;
		StartCoroutine(doDestroyAnimation(withAnimation, resumeGame));

    }

    private IEnumerator doDestroyAnimation(bool withAnimation = true, bool resumeGame = true){
	
		if (popUps.Count != 0) {
			// The popup's scale is saved before shrinking and restored on both objects before they
			// return to the pool, so a reused object does not start at zero.
			Vector3 originalSize = popUps.Peek().transform.localScale;
			if (withAnimation) {
                transitionDataDestroy[0].actionObject = popUps.Peek().transform;
                transitionDataDestroy[0].actionObjectId = popUps.Peek().transform.GetInstanceID();
                transitionDataDestroy[1].actionObject = popUpHolders.Peek().transform;
                transitionDataDestroy[1].actionObjectId = popUpHolders.Peek().transform.GetInstanceID();

				yield return StartCoroutine (TransitionHelper.instance.doAnimations (transitionDataDestroy));
                
			} else {
				popUps.Peek ().transform.localScale = Vector3.zero;
                popUpHolders.Peek().transform.localScale = Vector3.zero;
			}
			// Both objects are detached and pooled before popping, which keeps the stacks paired;
			// an InvalidOperationException here is logged and the pops are skipped.
			try{
				popUps.Peek().transform.SetParent(null);
				popUpHolders.Peek ().transform.SetParent (null);
				popUps.Peek ().transform.localScale = originalSize;
				popUpHolders.Peek ().transform.localScale = originalSize;
                ObjectPooler.instance.deactivateGameObject(popUps.Peek().name, popUps.Peek().GetInstanceID());
				ObjectPooler.instance.deactivateGameObject (popUpHolders.Peek ().name, popUpHolders.Peek ().GetInstanceID ());
				popUpHolders.Pop();
                popUps.Pop();
			}catch (System.InvalidOperationException e) {
				Debug.LogException(e);
			}
			// With resumeGame, an emptied stack resumes the game; otherwise the popup now in front
			// is reported as a screen hit.
			if (resumeGame){
				if(popUps.Count == 0){
					GameStateBroadcaster.invokeGameResumedTrigger();
				} else {
                    GoogleAnalytics.Client.SendScreenHit(Constants.popUpPostFix + ":" + popUps.Peek().name);
				}
			}
		}
        isDestroying = false;
    }
	
}
