/*
 * Runs tweened changes of color, scale, local position, rotation, a displayed number and typed
 * text on scene objects, one coroutine per change. A caller hands doAnimations a batch of
 * TransitionData. Each entry first stops the same kind of transition on its object, then starts a
 * wrapper coroutine that records the starting value, runs a per-frame "leaf" coroutine to the
 * target, and optionally turns back. Each leaf adds to a counter keyed by transition type and
 * mutex name while it runs, and the batch waits until every counter for its mutex name is zero.
 * The handoff from storeAnimation to lockMutex through lastStored requires each leaf to be stored
 * right before it is started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using System;
using UnityEngine.UI;

/// <summary>
/// Scene singleton holding all transition state; coroutines are started on this component, so they
/// stop when it is disabled or destroyed.
/// </summary>
public class TransitionHelper : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake; only that instance builds the dictionaries below.
	/// </summary>
	public static TransitionHelper instance;

	/// <summary>
	/// Maps a GameObject instance id to the SpriteRenderers and TextMeshes found under it by
	/// loadSpriteRenderers, in that order; the color path reads it when actionObject is a
	/// GameObject.
	/// </summary>
	private Dictionary<int,List<object>> rendererList;
	/// <summary>
	/// Per transition type, the number of leaf transitions currently running under each mutex name;
	/// isBatchRunning reads it and changeMutex changes it.
	/// </summary>
	private Dictionary<TransitionType, Dictionary<string, int>> mutexDictionary;
	/// <summary>
	/// Per transition type, the enumerator most recently passed to storeAnimation for each object
	/// id; it is overwritten at every store, so for a multi-renderer color change only the last
	/// leaf stays here.
	/// </summary>
	private Dictionary<TransitionType, Dictionary<int, IEnumerator>> transitionDictionary;
	/// <summary>
	/// Each running transition that holds a mutex, with its type, object id and mutex name, so that
	/// stopping it releases the mutex.
	/// </summary>
	private Dictionary<IEnumerator, TransitionData> mutexHolders = new Dictionary<IEnumerator, TransitionData>();
	/// <summary>
	/// Enumerator and object id of the latest storeAnimation call, read by lockMutex inside the
	/// leaf that was just started.
	/// </summary>
	private IEnumerator lastStored;
	private int lastStoredId;

	/// <summary>
	/// Cached result of Enum.GetValues, used to visit every transition type.
	/// </summary>
	private Array transitionTypes;

	/// <summary>
	/// Builds one empty inner dictionary per TransitionType so that later indexing by type never
	/// misses.
	/// </summary>
	void Awake(){
		if(instance==null){
			instance=this;
			rendererList = new Dictionary<int, List<object>>();
			transitionTypes = Enum.GetValues(typeof(TransitionType));
			int types = transitionTypes.Length;

			mutexDictionary = new Dictionary<TransitionType, Dictionary<string, int>>(types);
			transitionDictionary = new Dictionary<TransitionType, Dictionary<int, IEnumerator>>(types);

			foreach(TransitionType type in transitionTypes) {
				mutexDictionary.Add(type,new Dictionary<string, int>());
				transitionDictionary.Add(type,new Dictionary<int,IEnumerator>());

			}


		}
	}

	/// <summary>
	/// Coroutine for a whole batch: it resets the batch mutex, starts every entry, then yields
	/// frame by frame until the batch is done. The batch is named by the first entry's mutexName,
	/// so an empty list throws on the first step, and entries with another mutex name are started
	/// but neither reset nor waited on.
	/// </summary>
	public IEnumerator doAnimations(List<TransitionData> transitionData){

		//resetting the batch mutex for each transition type
		foreach(TransitionType type in transitionTypes) {
			// Setting every type to 0 also creates the key, so isBatchRunning can index it without
			// a missing-key error.
			mutexDictionary[type][transitionData[0].mutexName] = 0;
		}
		//the transitions counted before the reset no longer count
		foreach(IEnumerator holder in new List<IEnumerator>(mutexHolders.Keys)) {
			// Example: two leaves from an earlier batch still run under this name; the counters
			// were just set to 0 and their holder entries go here, so when they finish,
			// unlockMutex finds nothing and the new batch's count is not pushed below zero.
			if(mutexHolders[holder].mutexName == transitionData[0].mutexName)
				mutexHolders.Remove(holder);
		}

		//decide on which anim to start
		foreach(TransitionData transitionDatum in transitionData){
			// Each call starts its coroutine at once, so the leaves run their first frame and lock
			// their mutex before the wait loop below.
			decideAndTriggerAnimation(transitionDatum);
		}

		// The loop ends only when the counter for this mutex name is zero in every transition
		// type.
		while(isBatchRunning(transitionData[0].mutexName)){
			yield return null;
		}
	}
	
	/// <summary>
	/// True while any type still has a nonzero counter for the name; the name must already be a key
	/// in every type, which doAnimations guarantees.
	/// </summary>
	private bool isBatchRunning(string mutexName){
		foreach(TransitionType type in transitionTypes) {
			if(mutexDictionary[type][mutexName]!=0){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Decides and triggers animation.
	/// </summary>
	/// <param name="transitionDatum">Transition datum.</param>
	private void decideAndTriggerAnimation(TransitionData transitionDatum){

		// The object id keys both transitionDictionary and the holder entries, so stopping by id
		// reaches every transition on that object.
		int instanceId = transitionDatum.actionObjectId;
		TransitionType type = transitionDatum.type;

		//overwrite the animation currently running, if any
		stopCoRoutine(type, instanceId);

		// Only the six types listed below get a coroutine.
		IEnumerator animation = null;

		if(type.Equals(TransitionType.COLOR)){
			animation = changeColors(transitionDatum);
		}
		else if(type.Equals(TransitionType.SCALE)){
			animation = changeScale(transitionDatum);
		}
		else if(type.Equals(TransitionType.POSITION)){
			animation = changelocalPosition(transitionDatum);
		}
		else if(type.Equals(TransitionType.ROTATION)){
			animation = changeRotation(transitionDatum);
		}
		else if(type.Equals(TransitionType.COUNTER)){
			animation = changeCount(transitionDatum);
		}
		
		else if(type.Equals(TransitionType.TEXTREAD)){
			animation = changeTextRead(transitionDatum);
		}


		// The wrapper is stored and started in this order, but each wrapper stores its own leaf
		// again just before starting it, and that is the store lockMutex sees.
		storeAnimation(type, instanceId, animation);
		StartCoroutine(animation);
	}
	
	/// <summary>
	/// Wrapper for COLOR: takes the single target color from the data and picks the renderers,
	/// either all pieces loaded for a GameObject or the single component given.
	/// </summary>
	public IEnumerator changeColors(TransitionData transitionDatum){
		
		// The boxed target goes through convertToColorList, which logs an error and drops it when
		// it is not a Color.
		List<object> genericColorList = new List<object>(1);
		genericColorList.Add(transitionDatum.target);
		List<Color> targetColors = convertToColorList(genericColorList);

		IEnumerator transition = null;
		if(transitionDatum.actionObject is GameObject){
			// Requires loadSpriteRenderers to have run for this GameObject, since the lookup is by
			// its instance id and a missing id throws.
			transition = changeColors(targetColors,rendererList[((GameObject)transitionDatum.actionObject).GetInstanceID()], transitionDatum.turnBackType, transitionDatum.mutexName, transitionDatum.actionObjectId, transitionDatum.speed, transitionDatum.turnBackSpeed, transitionDatum.curve);
		}else if(transitionDatum.actionObject is SpriteRenderer || transitionDatum.actionObject is TextMesh || transitionDatum.actionObject is Image || transitionDatum.actionObject is Text){
			// A single SpriteRenderer, TextMesh, Image or Text is wrapped into a one-element list
			// so it goes through the same list path.
			transition = changeColors(targetColors,new List<object>{transitionDatum.actionObject}, transitionDatum.turnBackType, transitionDatum.mutexName, transitionDatum.actionObjectId, transitionDatum.speed, transitionDatum.turnBackSpeed, transitionDatum.curve);
		}else{
			Debug.LogError("actionObject is neither GameObject nor SpriteRenderer/TextMesh/Image/Text but type "  + transitionDatum.actionObject.GetType() + " for type" + transitionDatum.type);
		}

		// Stored before starting so that the entry for this id points at the running coroutine.
		storeAnimation(transitionDatum.type, transitionDatum.actionObjectId, transition);
		yield return StartCoroutine(transition);
	}

	/// <summary>
	/// Unboxes every element that is a Color and skips the rest; the result can be shorter than the
	/// input, and one error is logged for all skipped elements.
	/// </summary>
	private List<Color> convertToColorList(List<object> objectList){
		List<Color> colorList = new List<Color>(objectList.Count);
		bool flagError=false;
		foreach(object o in objectList){
			if(o is Color){
				colorList.Add((Color)o);
			}
			else{
				flagError = true;
			}
		}
		// Example: three objects, one not a Color, gives a list of two and one log line with
		// counts 3 and 2.
		if(flagError){
			Debug.LogError("Some objects were not of type color objectList Count is "  + objectList.Count + " ColorList count is " + colorList.Count);
		}
		
		
		return colorList;
	}
	
	/// <summary>
	/// Changes the colors.
	/// </summary>
	/// <returns>The colors.</returns>
	/// <param name="targetColors">Target colors.</param>
	/// <param name="renderers">Renderers.</param>
	/// <param name="turnBackType">Turn back type.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="turnBackSpeed">Turn back speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeColors(List<Color> targetColors, List<object> renderers, TransitionTurnBackType turnBackType, string gameObjectName, int instanceId,float speed = 20 ,float turnBackSpeed = 10, TransitionCurve curve = TransitionCurve.Smooth){
		// Snapshot of each renderer's color, kept by index so turn-back can match
		// originalColors[i] to renderers[i]; an unsupported renderer adds no entry, which shifts
		// later indices.
		List<Color> originalColors = new List<Color>(renderers.Count);
		foreach(object colorRenderer in renderers){
			if(colorRenderer is SpriteRenderer){
				SpriteRenderer sprtRendr = (SpriteRenderer)colorRenderer;
				originalColors.Add(new Color(sprtRendr.color.r, sprtRendr.color.g, sprtRendr.color.b, sprtRendr.color.a));
			}else if(colorRenderer is TextMesh){
				TextMesh textMesh = (TextMesh)colorRenderer;
				originalColors.Add(new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, textMesh.color.a));
			}else if(colorRenderer is Image){
				Image image = (Image)colorRenderer;
				originalColors.Add(new Color(image.color.r, image.color.g, image.color.b, image.color.a));
			}else if(colorRenderer is Text){
				Text text = (Text)colorRenderer;
				originalColors.Add(new Color(text.color.r, text.color.g, text.color.b, text.color.a));
			}else{
				Debug.LogError("Adding to original Colors: renderer is neither textMesh nor Sprite; original Color count: " + originalColors.Count + " renderer type " + colorRenderer.GetType() + " for gameObject " + gameObjectName);
			}
			
		}
	
		// Runs the forward change on all renderers; the yield below waits only for the last
		// renderer's leaf.
		IEnumerator transition = changeColors(targetColors,renderers, gameObjectName, instanceId, speed, curve);
		storeAnimation(TransitionType.COLOR,instanceId, transition);
		yield return StartCoroutine(transition);
		
		// Waits until every color leaf under this mutex name has finished, including those on
		// other objects, so turn-back starts only after the whole group reached its target.
		while(mutexDictionary[TransitionType.COLOR][gameObjectName]!=0){
			yield return null;
		}
		
		// WITHOUTANIMATION puts the original colors back in one frame; WITHANIMATION tweens back
		// at turnBackSpeed; any other value leaves the new color.
		if(turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
			for(int i=0; i< renderers.Count; i++){
				if(renderers[i] is SpriteRenderer){
					((SpriteRenderer)renderers[i]).color = originalColors[i];
				}else if(renderers[i] is TextMesh){
					((TextMesh)renderers[i]).color = originalColors[i];
				}else if(renderers[i] is Image){
					((Image)renderers[i]).color = originalColors[i];
				}else if(renderers[i] is Text){
					((Text)renderers[i]).color = originalColors[i];
				}else{
					Debug.LogError("TurnBack No anim: renderer is neither textMesh nor Sprite; original Color count: " + originalColors.Count + " renderer type " + renderers[i].GetType() + " for gameObject " + gameObjectName);
				}
			}
			
		}else if(turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
			// Original colors become the targets, one per renderer in the same order.
			IEnumerator turnBackTransition = changeColors(originalColors,renderers, gameObjectName, instanceId, turnBackSpeed, curve);
			storeAnimation(TransitionType.COLOR, instanceId, turnBackTransition);
			yield return StartCoroutine(turnBackTransition);
			// Waits again for the whole color group so this wrapper ends only after all turn-backs
			// are done.
			while(mutexDictionary[TransitionType.COLOR][gameObjectName]!=0){
				yield return null;
			}
			
		}
		
	}

	/// <summary>
	/// Changes the colors.
	/// </summary>
	/// <returns>The colors.</returns>
	/// <param name="targetColor">Target color.</param>
	/// <param name="renderers">Renderers.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeColors(List<Color> targetColor, List<object> renderers, string gameObjectName, int instanceId, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		// An empty renderer list logs an error and the coroutine ends without changing anything.
		if(renderers.Count!=0){
			bool error = false;
			int i = 0;
			int j = 0;
			// All renderers but the last get a leaf that runs in parallel without being waited on;
			// the last is run and awaited after the loop.
			for(; i< renderers.Count -1 ; i++){
				try{
					// The color index is clamped to the last color. Example: one target color and
					// three renderers gives indices 0, 0 and then the last color for the last
					// renderer, so all three get the same color.
					IEnumerator transition = changeColor(targetColor[j>targetColor.Count -1 ?targetColor.Count -1 : j],renderers[i], gameObjectName, speed, curve);
					storeAnimation(TransitionType.COLOR, instanceId, transition);
					StartCoroutine(transition);
					j++;
				}catch(ArgumentOutOfRangeException){
					// An empty color list makes the clamped index -1, which throws here; every
					// loop pass then logs and marks the error.
					Debug.LogError("Out of range renderer Count: " + renderers.Count + " targetColor Count: " + targetColor.Count + " j= "+j + " i= " + i + " for gameObject " + gameObjectName);
					error = true;
				}
			}
			// After any error the last renderer gets no leaf, so the coroutine ends without
			// waiting.
			if(!error){
				// The last renderer always takes the last target color, whatever the list lengths.
				IEnumerator transition = changeColor(targetColor[targetColor.Count - 1],renderers[renderers.Count-1], gameObjectName, speed, curve);
				storeAnimation(TransitionType.COLOR, instanceId, transition);
				yield return StartCoroutine(transition);
			}
			
		}else{
			Debug.LogError("Colors and renderers list length do not match or is 0 spriteRenderersLength " + renderers.Count + " colorsLength " + targetColor.Count);
		}
		
	}
	
	/// <summary>
	/// Changes the color.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="targetColor">Target color.</param>
	/// <param name="renderer">Renderer.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeColor(Color targetColor, object renderer, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		
		// Must be the first statement: it runs during StartCoroutine's first step, while
		// lastStored still holds this enumerator.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.COLOR);
		
		float diff = speed - 6;
		// Tolerance widens for slow speeds. Example: speed 20 gives diff 14 and 0.05; speed 2
		// gives diff -4 and 0.03*4=0.12; speed 5 gives diff -1, which is not below -1, so 0.05.
		float finalApprox = diff < -1 ? 0.03f*-diff : 0.05f;
		
		// Each branch moves the current color a fraction getStep*speed of the remaining distance
		// per frame, then snaps to the exact target once within tolerance.
		if(renderer is SpriteRenderer){
			// Example with Smooth at 60 fps and speed 20: t is about 0.0167*20=0.33, so each frame
			// closes a third of the remaining gap.
			while(!Helpers.areApproximatelyEqual(((SpriteRenderer)renderer).color, targetColor, finalApprox)){
				((SpriteRenderer)renderer).color = Color.Lerp(((SpriteRenderer)renderer).color, targetColor, getStep(curve) * speed);
				yield return null;
			}
			((SpriteRenderer)renderer).color = targetColor;
		}else if(renderer is TextMesh){
			while(!Helpers.areApproximatelyEqual(((TextMesh)renderer).color, targetColor, finalApprox)){
				((TextMesh)renderer).color = Color.Lerp(((TextMesh)renderer).color, targetColor, getStep(curve) * speed);
				yield return null;
			}
			((TextMesh)renderer).color = targetColor;
		}else if(renderer is Image){
			while(!Helpers.areApproximatelyEqual(((Image)renderer).color, targetColor, finalApprox)){
				((Image)renderer).color = Color.Lerp(((Image)renderer).color, targetColor, getStep(curve) * speed);
				yield return null;
			}
			((Image)renderer).color = targetColor;
		}else if(renderer is Text){
			while(!Helpers.areApproximatelyEqual(((Text)renderer).color, targetColor, finalApprox)){
				((Text)renderer).color = Color.Lerp(((Text)renderer).color, targetColor, getStep(curve) * speed);
				yield return null;
			}
			((Text)renderer).color = targetColor;
		}else{
			Debug.LogError("native change color: renderer is neither textMesh nor Sprite; renderer type " + renderer.GetType() + " for gameObject "+ gameObjectName);
		}
		
		// Reached only when the loop ends normally; a stopped coroutine never gets here, which is
		// why stopCoRoutine releases the mutex itself.
		unlockMutex(self, gameObjectName, TransitionType.COLOR);
	}

	/// <summary>
	/// Changes the scale.
	/// </summary>
	/// <returns>The scale.</returns>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changeScale(TransitionData transitionData){
		
		// Non-Transform action objects only log an error; no mutex is taken, so they do not hold
		// up the batch.
		if(transitionData.actionObject is Transform){
			Transform transformObject = (Transform)transitionData.actionObject;
			
			// Copy of the starting local scale, the target for turn-back.
			Vector3 originalScale = new Vector3(transformObject.localScale.x, transformObject.localScale.y, transformObject.localScale.z);
			IEnumerator transition = changeScale((Vector3)transitionData.target, transformObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			// Waits only for this object's own leaf, not for the rest of the mutex group as the
			// color path does.
			yield return StartCoroutine(transition);
			
			// WITHOUTANIMATION restores instantly, WITHANIMATION tweens back at turnBackSpeed, any
			// other value keeps the new scale.
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				transformObject.localScale = originalScale;
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeScale(originalScale, transformObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else{
			Debug.LogError("actionObject is not Transform for type"  + transitionData.type);
		}
	}
	
	/// <summary>
	/// Changes the localScale.
	/// </summary>
	/// <returns>The localScale.</returns>
	/// <param name="targetScale">Target localScale.</param>
	/// <param name="transform">Transform.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeScale(Vector3 targetScale, Transform transform, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		
		// Takes the count for this mutex under SCALE; lastStored must be this enumerator.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.SCALE);
		float diff = speed - 6;
		// Example: speed 20 gives 0.01; speed 2 gives 0.01*4=0.04.
		float finalApprox = diff < -1 ? 0.01f*-diff : 0.01f;
		
		// Lerp clamps t to 0..1, so a step larger than 1 lands on the target in one frame.
		while(!Helpers.areApproximatelyEqual(transform.localScale, targetScale, finalApprox)){
			transform.localScale = Vector3.Lerp(transform.localScale, targetScale, getStep(curve) * speed);
			yield return null;
		}
		// Snaps exactly to the target after the approximate stop.
		transform.localScale = targetScale;
		
		unlockMutex(self, gameObjectName, TransitionType.SCALE);
	}
	
	/// <summary>
	/// Changes the localPosition.
	/// </summary>
	/// <returns>The localPosition.</returns>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changelocalPosition(TransitionData transitionData){
		
		// Non-Transform objects only log an error and take no mutex.
		if(transitionData.actionObject is Transform){
			
			Transform transformObject = (Transform)transitionData.actionObject;
			Vector3 originallocalPosition = new Vector3(transformObject.localPosition.x,transformObject.localPosition.y,transformObject.localPosition.z);
			// The leaf reads speed and curve from the data itself, so both this run and the
			// turn-back below use transitionData.speed.
			IEnumerator transition = changelocalPosition((Vector3)transitionData.target, transformObject, transitionData.mutexName, transitionData);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				transformObject.localPosition = originallocalPosition;
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				// Turn-back goes to the captured local position with the same data.
				IEnumerator turnBackTransition = changelocalPosition(originallocalPosition, transformObject, transitionData.mutexName, transitionData);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else{
			Debug.LogError("actionObject is not Transform for type"  + transitionData.type);
		}
	}
	
	/// <summary>
	/// Changes the localPosition.
	/// </summary>
	/// <returns>The localPosition.</returns>
	/// <param name="targetlocalPosition">Target localPosition.</param>
	/// <param name="transform">Transform.</param>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changelocalPosition(Vector3 targetlocalPosition, Transform transform, string gameObjectName, TransitionData transitionData){
		
		IEnumerator self = lockMutex(gameObjectName, TransitionType.POSITION);
		// Example: speed 20 gives tolerance 0.01; speed 3 gives diff -3 and 0.02*3=0.06.
		float diff = transitionData.speed - 6;
		float finalApprox = diff < -1 ? 0.02f*-diff : 0.01f;
		// Moves in local space toward the target by getStep*speed of the remaining distance per
		// frame.
		while(!Helpers.areApproximatelyEqual(transform.localPosition, targetlocalPosition, finalApprox)){
			transform.localPosition  = Vector3.Lerp(transform.localPosition, targetlocalPosition, getStep(transitionData.curve) * transitionData.speed);
			yield return null;
		}
		transform.localPosition = targetlocalPosition;
		
		unlockMutex(self, gameObjectName, TransitionType.POSITION);
	}
	
	/// <summary>
	/// Changes the Rotation.
	/// </summary>
	/// <returns>The Rotation.</returns>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changeRotation(TransitionData transitionData){
		// Non-Transform objects only log an error and take no mutex.
		if(transitionData.actionObject is Transform){
			Transform transformObject = (Transform)transitionData.actionObject;
			
			// Captures the world rotation as Euler angles; turn-back rebuilds it with
			// Quaternion.Euler.
			Vector3 originalRotation = new Vector3(transformObject.rotation.eulerAngles.x,transformObject.rotation.eulerAngles.y,transformObject.rotation.eulerAngles.z);
			IEnumerator transition = changeRotation((Vector3)transitionData.target, transformObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				// WITHOUTANIMATION snaps back, WITHANIMATION tweens at turnBackSpeed, anything
				// else keeps the new rotation.
				transformObject.rotation = Quaternion.Euler(originalRotation);
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeRotation(originalRotation, transformObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else{
			Debug.LogError("actionObject is not Transform for type"  + transitionData.type);
		}
	}
	
	/// <summary>
	/// Changes the Rotation.
	/// </summary>
	/// <returns>The Rotation.</returns>
	/// <param name="targetRotation">Target Rotation.</param>
	/// <param name="transform">Transform.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeRotation(Vector3 targetRotation, Transform transform, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		
		IEnumerator self = lockMutex(gameObjectName, TransitionType.ROTATION);
		float diff = speed - 6;
		// Tolerance here is an angle in degrees. Example: speed 20 stops within 1 degree; speed 2
		// stops within 0.02*4=0.08 degrees.
		float finalApprox = diff < -1 ? 0.02f*-diff : 1f;
		// Quaternion.Angle compares world rotations, so the target is a world-space Euler
		// rotation, not a local one.
		while(Quaternion.Angle(transform.rotation, Quaternion.Euler(targetRotation)) > finalApprox){
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(targetRotation), getStep(curve) * speed);
			yield return null;
		}
		transform.rotation = Quaternion.Euler(targetRotation);
		
		unlockMutex(self, gameObjectName, TransitionType.ROTATION);
	}
	
	/// <summary>
	/// Changes the count.
	/// </summary>
	/// <returns>The count.</returns>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changeCount(TransitionData transitionData){
		
		// COUNTER accepts a TextMesh or a UI Text; the two branches differ only in the component
		// type.
		if(transitionData.actionObject is TextMesh){
			TextMesh textMeshObject = (TextMesh)transitionData.actionObject;
			
			long originalNumber = 0;
			try{
				// The current text must be a whole number; it is both the start value and the
				// turn-back target.
				originalNumber = long.Parse(textMeshObject.text);
			}catch (FormatException){
				Debug.LogError("format exception for textMesh string " + textMeshObject.text);
				// On bad text the counter starts from 0 and the text is rewritten to "0", which
				// the leaf then parses.
				textMeshObject.text = originalNumber.ToString();
			}
			
			// The target must be a boxed long, since unboxing to long fails for any other boxed
			// type.
			IEnumerator transition = changeCount((long)transitionData.target, textMeshObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				textMeshObject.text = originalNumber.ToString();
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeCount(originalNumber, textMeshObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else if(transitionData.actionObject is Text){
			Text textMeshObject = (Text)transitionData.actionObject;
			
			long originalNumber = 0;
			try{
				originalNumber = long.Parse(textMeshObject.text);
			}catch (FormatException){
				Debug.LogError("format exception for textMesh string " + textMeshObject.text);
				textMeshObject.text = originalNumber.ToString();
			}
			
			IEnumerator transition = changeCount((long)transitionData.target, textMeshObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				textMeshObject.text = originalNumber.ToString();
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeCount(originalNumber, textMeshObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else{
			Debug.LogError("actionObject is not textMesh for type"  + transitionData.type);
		}
	}
	
	/// <summary>
	/// Changes the count for Text.
	/// </summary>
	/// <returns>The count.</returns>
	/// <param name="targetNumber">Target number.</param>
	/// <param name="textMesh">Text mesh.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeCount(long targetNumber, Text textMesh, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		// Counts a Text from its current value to targetNumber, shown as a truncated whole number
		// each frame.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.COUNTER);
		float diff = speed - 6;
		// Tolerance in whole units. Example: speed 20 stops within 2; speed 1 stops within 5.
		float finalApprox = diff < -1 ? -diff : 2f;
		
		// The value is kept as a float between frames, since moving a long by a fraction would not
		// advance.
		float currentValue = long.Parse(textMesh.text);
		// Example with Smooth at 60 fps and speed 20, from 0 to 100: about 33, 55, 70 and so on,
		// stopping once within 2 of 100.
		while(!Helpers.areApproximatelyEqual((long)currentValue, targetNumber, finalApprox)){
			currentValue = Mathf.Lerp(currentValue, targetNumber, getStep(curve) * speed);
			textMesh.text = ((long)currentValue).ToString();
			yield return null;
		}
		// Writes the exact target, since the loop stops short of it.
		textMesh.text = targetNumber.ToString();
		
		unlockMutex(self, gameObjectName, TransitionType.COUNTER);
	}
	
	/// <summary>
	/// Changes the count for TextMesh.
	/// </summary>
	/// <returns>The count.</returns>
	/// <param name="targetNumber">Target number.</param>
	/// <param name="textMesh">Text mesh.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeCount(long targetNumber, TextMesh textMesh, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		// Same counting as the Text overload, for a TextMesh.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.COUNTER);
		float diff = speed - 6;
		float finalApprox = diff < -1 ? -diff : 2f;
		
		float currentValue = long.Parse(textMesh.text);
		while(!Helpers.areApproximatelyEqual((long)currentValue, targetNumber, finalApprox)){
			currentValue = Mathf.Lerp(currentValue, targetNumber, getStep(curve) * speed);
			textMesh.text = ((long)currentValue).ToString();
			yield return null;
		}
		textMesh.text = targetNumber.ToString();
		
		unlockMutex(self, gameObjectName, TransitionType.COUNTER);
	}


	/// <summary>
	/// Changes the Text.
	/// </summary>
	/// <returns>The text.</returns>
	/// <param name="transitionData">Transition data.</param>
	public IEnumerator changeTextRead(TransitionData transitionData){
		// TEXTREAD accepts a TextMesh or a UI Text; the target must be a string.
		if(transitionData.actionObject is TextMesh){
			TextMesh textMeshObject = (TextMesh)transitionData.actionObject;
			
			string originalString =  string.Empty;
			
			originalString = textMeshObject.text;
			
			// The original text was captured first, so turn-back can return to it.
			IEnumerator transition = changeTextRead((string)transitionData.target, textMeshObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				textMeshObject.text = originalString;
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeTextRead(originalString, textMeshObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else if(transitionData.actionObject is Text){
			Text textMeshObject = (Text)transitionData.actionObject;
			
			string originalString =  string.Empty;
			originalString = textMeshObject.text;
			
			IEnumerator transition = changeTextRead((string)transitionData.target, textMeshObject, transitionData.mutexName, transitionData.speed, transitionData.curve);
			storeAnimation(transitionData.type, transitionData.actionObjectId, transition);
			yield return StartCoroutine(transition);
			
			if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHOUTANIMATION)){
				textMeshObject.text = originalString;
			}else if(transitionData.turnBackType.Equals(TransitionTurnBackType.WITHANIMATION)){
				IEnumerator turnBackTransition = changeTextRead(originalString, textMeshObject, transitionData.mutexName, transitionData.turnBackSpeed, transitionData.curve);
				storeAnimation(transitionData.type, transitionData.actionObjectId, turnBackTransition);
				yield return StartCoroutine(turnBackTransition);
			}
		}else{
			Debug.LogError("actionObject is not textMesh " + transitionData.actionObject.GetType() + " for type " + transitionData.type);
		}
	}
	
	/// <summary>
	/// Changes the Text for Text.
	/// </summary>
	/// <returns>The Text.</returns>
	/// <param name="targetString">Target Text.</param>
	/// <param name="textMesh">Text.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeTextRead(string targetString, Text textMesh, string gameObjectName, float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		
		// Reveals or erases text character by character under the TEXTREAD mutex.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.TEXTREAD);
		// Only a longer target counts as growing; equal or shorter targets go to the erase branch.
		bool increase =  targetString.Length > textMesh.text.Length;
		
		// Growing clears the text and types the whole target from its first character, even when
		// the old text was a prefix of it.
		if(increase){
			textMesh.text = string.Empty;
			for(int i=0; i< targetString.Length; i++){
				textMesh.text += targetString[i];
				// Delay per character is 1/(step*speed*10). Example: Smooth at 60 fps with speed
				// 20 gives about 1/3.3, roughly 0.3 s; Exponential gives a tiny wait, so about one
				// character per frame.
				yield return new WaitForSeconds(1f/(getStep(curve) * speed * 10));
			}
		}else{
			// Drops the last character until the text is no longer than the target; with equal
			// lengths nothing is removed.
			while(textMesh.text.Length > targetString.Length){
				textMesh.text = textMesh.text.Remove(textMesh.text.Length -1);
				yield return new WaitForSeconds(1f/(getStep(curve) * speed * 10));
			}
			// Sets the exact target, which also covers a shorter target whose content differs from
			// the remaining prefix.
			textMesh.text = targetString;
		}
		
		unlockMutex(self, gameObjectName, TransitionType.TEXTREAD);
	}
	
	/// <summary>
	/// Changes the Text for TextMesh.
	/// </summary>
	/// <returns>The Text.</returns>
	/// <param name="targetString">Target Text.</param>
	/// <param name="textMesh">Text mesh.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="curve">Curve.</param>
	public IEnumerator changeTextRead(string targetString, TextMesh textMesh, string gameObjectName,  float speed = 20, TransitionCurve curve = TransitionCurve.Smooth){
		
		// Same reveal and erase steps as the Text overload, for a TextMesh.
		IEnumerator self = lockMutex(gameObjectName, TransitionType.TEXTREAD);
		bool increase =  targetString.Length > textMesh.text.Length;
		
		if(increase){
			textMesh.text = string.Empty;
			for(int i=0; i< targetString.Length; i++){
				textMesh.text += targetString[i];
				yield return new WaitForSeconds(1f/(getStep(curve) * speed * 10));
			}
		}else{
			while(textMesh.text.Length > targetString.Length){
				textMesh.text = textMesh.text.Remove(textMesh.text.Length -1);
				yield return new WaitForSeconds(1f/(getStep(curve) * speed * 10));
			}
			textMesh.text = targetString;
		}
		
		unlockMutex(self, gameObjectName, TransitionType.TEXTREAD);
	}

	/// <summary>
	/// Load all the renderers which can be transitioned into a dictionary
	/// </summary>
	public void loadSpriteRenderers(List<GameObject> gameObjects){

		// Each GameObject's list replaces any earlier list for the same instance id.
		foreach(GameObject gobj in gameObjects){
			List<object> pieces = new List<object>();
			// Passing true includes inactive children, so hidden pieces are tinted too.
			SpriteRenderer[] spriteRenderers = gobj.GetComponentsInChildren<SpriteRenderer>(true);
			TextMesh[] textMeshes = gobj.GetComponentsInChildren<TextMesh>(true);
			
			foreach(SpriteRenderer spriteRenderer in spriteRenderers){
				pieces.Add(spriteRenderer);
			}
			foreach(TextMesh textMesh in textMeshes){
				pieces.Add(textMesh);
			}
			
			// Sprite renderers come first, then text meshes; the color path relies on this order
			// staying fixed between snapshot and restore.
			rendererList[gobj.GetInstanceID()] = pieces;
			
		}

	}


	/// <summary>
	/// Returns the per-frame Lerp fraction before speed is applied; any curve not listed falls back
	/// to deltaTime.
	/// </summary>
	private float getStep(TransitionCurve curve){
		float step = Time.deltaTime;
		if(curve == TransitionCurve.Smooth){
			// Linear in frame time. Example: at 60 fps, about 0.0167.
			step = Time.deltaTime;
		}else if (curve == TransitionCurve.Easy){
			// Squared frame time is much smaller. Example: at 60 fps about 0.00028, so a speed of
			// 20 moves about 0.6% of the gap per frame.
			step = Time.deltaTime * Time.deltaTime;
		}else if (curve == TransitionCurve.Exponential){
			// The inverse of frame time is large. Example: 60 at 60 fps, so any speed of at least
			// 1/60 reaches the clamped Lerp limit and lands on the target in one frame.
			step = 1/Time.deltaTime;
		}
		return step;
	}

	/// <summary>
	/// Changes the mutex count
	/// </summary>
	/// <param name="delta">Delta 1 or -1..lock or unlock</param>
	/// <param name="mutexName">Mutex name.</param>
	/// <param name="type">Type.</param>
	private void changeMutex(int delta, string mutexName, TransitionType type){
		// A known name is changed by delta; an unknown name is created with 1 whatever the delta.
		if(mutexDictionary[type].ContainsKey(mutexName)){
			mutexDictionary[type][mutexName]+=delta;
		}else{
			// First use of a name under this type, reached from lockMutex.
			mutexDictionary[type][mutexName] = 1;
		}
	}

	/// <summary>
	/// Stores the animation, 
	/// We just got to ensure that not more than one animation of a similar type takes place on a gameobject.
	/// Otherwise the other animation will go on forever since the key is the gameobjectName
	/// Thus we store the enumerator for each type and gameobject
	/// </summary>
	/// <param name="transitionType">Transition type.</param>
	/// <param name="instanceId">Instance identifier.</param>
	/// <param name="enumerator">Enumerator.</param>
	private void storeAnimation(TransitionType transitionType, int instanceId, IEnumerator enumerator){
		// One entry per type and object; a new store for the same pair replaces the previous one
		// without stopping it.
		transitionDictionary[transitionType][instanceId]  = enumerator;
		// Read by lockMutex in the leaf started right after this call; any store between this one
		// and that start would make the wrong enumerator hold the mutex.
		lastStored = enumerator;
		lastStoredId = instanceId;
	}

	/// <summary>
	/// Locks the mutex for the transition just stored and started, and returns that transition.
	/// </summary>
	private IEnumerator lockMutex(string mutexName, TransitionType type){
		changeMutex(1, mutexName, type);
		// The holder entry is keyed by the enumerator, so stopCoRoutine can later find and stop
		// this exact leaf and release its count.
		mutexHolders[lastStored] = new TransitionData { type = type, actionObjectId = lastStoredId, mutexName = mutexName };
		return lastStored;
	}

	/// <summary>
	/// Unlocks the mutex that the transition holds, if it still holds it.
	/// </summary>
	private void unlockMutex(IEnumerator transition, string mutexName, TransitionType type){
		// Remove returns false when stopCoRoutine or a batch reset already dropped this holder, so
		// the count is decremented at most once per lock.
		if(mutexHolders.Remove(transition)){
			changeMutex(-1, mutexName, type);
		}
	}

	/// <summary>
	/// Stops the animation.
	/// If transitionType is passed stops animation for particular transitionType
	/// Else stops all animations for that gameobject
	/// </summary>
	/// <param name="instanceId">Instance identifier.</param>
	/// <param name="transitionType">Transition type.</param>
	public void stopAnimation(int instanceId, TransitionType? transitionType = null){
		// Null means every transition type on the object is stopped.
		if(transitionType== null){
			foreach(TransitionType type in transitionTypes) {
				stopCoRoutine(type, instanceId);
			}
		}else{
			stopCoRoutine((TransitionType)transitionType, instanceId);
		}
	}

	/// <summary>
	/// Stops the co routine for given type and gameobject id.
	/// </summary>
	/// <param name="transitionType">Transition type.</param>
	/// <param name="instanceId">Instance identifier.</param>
	private void stopCoRoutine(TransitionType transitionType, int instanceId){
		Dictionary<int, IEnumerator> typewiseDic = transitionDictionary[transitionType];
		// Stops only the single enumerator recorded for this type and id; leaves started in
		// parallel are reached by the holder loop below.
		if(typewiseDic.ContainsKey(instanceId)){
			StopCoroutine(typewiseDic[instanceId]);
			typewiseDic.Remove(instanceId);
		}
		//every transition of this type on the object stops (one a renderer) and releases its mutex
		foreach(IEnumerator holder in new List<IEnumerator>(mutexHolders.Keys)){
			TransitionData held = mutexHolders[holder];
			// Matches on type and object id only, so holders with any mutex name on this object
			// are stopped.
			if(held.type == transitionType && held.actionObjectId == instanceId){
				StopCoroutine(holder);
				unlockMutex(holder, held.mutexName, transitionType);
			}
		}
	}

}
