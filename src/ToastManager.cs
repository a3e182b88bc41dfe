/*
 * Shows short localized text toasts that rise and then vanish. They appear either on the shared
 * canvas text and background or on a pooled toast object attached to a given host. renderToast
 * looks up the translation, scales the text size to fit it, marks the target busy in
 * renderingObjects and starts toastAnimator. toastAnimator moves the text and background upward
 * through TransitionHelper, restores their positions and frees the target. A target already
 * showing a toast ignores new requests until its animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;

public class ToastManager : MonoBehaviour {

	public static ToastManager instance;
	public Text toastText;
	public GameObject toastBG;
	public GameObject uiCanvas;

	/// <summary>
	/// Keyed by the instance ID of the host, or of uiCanvas for canvas toasts; the value is true
	/// while that target's toast is animating.
	/// </summary>
	private Dictionary<int, bool> renderingObjects;

	public Vector3 defaultAnimationOffset = new Vector3(0, 0.2f, 0);

	public ToastManager() {}


	// Use this for initialization
	private void Awake() {
		// Only the first instance creates renderingObjects.
		if (null == instance) {
			instance = this;
			renderingObjects = new Dictionary<int, bool>(2);
		}
	}

	public void renderToast(string text, Vector3 offset, GameObject hostObject = null, float size = 0.05f, float speed = 1) {

		// The text doubles as a localization key: it is lower-cased and passed through
		// Helpers.formatKey. If the lookup comes back empty, the raw text is shown at the base
		// size.
		string newText = LanguageManager.Instance.GetTextValue(Helpers.formatKey(text.ToLower()));

		size /= 30f;

		if (!string.IsNullOrEmpty(newText)) {

			// Scales by source length over translated length, so longer translations shrink. For
			// example, size 0.05 becomes 0.05/30 ≈ 0.00167, and a 5-letter key translated to 10
			// letters gives about 0.00083.
			float newSize = (text.Length * size) / newText.Length;

			if (LanguageManager.Instance.LoadedLanguage.Equals("ja")) {
				newSize *= 0.5f;
			} else if (LanguageManager.Instance.LoadedLanguage.Equals("ko")) {
				newSize *= 0.55f;
			}

			// Caps growth at 1% above the base size. The cap applies after the Japanese and Korean
			// reductions but before the Kannada enlargement, so Kannada text can be up to 1.5
			// times the cap.
			if (newSize > size * 1.01f) {
				newSize = size * 1.01f;
			}

			if (LanguageManager.Instance.LoadedLanguage.Equals("kn")) {
				newSize *= 1.5f;
			}

			size = newSize;
			text = newText;
		}

		if (null == hostObject) {
			// True when the canvas has no entry or its entry is false, meaning no canvas toast is
			// currently animating.
			if ((!renderingObjects.ContainsKey(uiCanvas.GetInstanceID()) || 
			    (renderingObjects.ContainsKey(uiCanvas.GetInstanceID()) && !renderingObjects[uiCanvas.GetInstanceID()]))

			    ) {

				renderingObjects[uiCanvas.GetInstanceID()] = true;

				if (LanguageManager.Instance.LoadedLanguage.Equals("kn")) {
					toastText.font = TextLanguageHandler.kannadaFont;
					toastText.material = TextLanguageHandler.kannadaFont.material;
				} else {
					toastText.font = TextLanguageHandler.defaultFont;
					toastText.material = TextLanguageHandler.defaultFont.material;
				}

				refreshRenderer(text, toastText, size, FontStyle.Normal);
				toastBG.SetActive(true);
			 
				StartCoroutine(toastAnimator(toastText, toastBG, null, speed));
			}
		} else {
			if (!renderingObjects.ContainsKey(hostObject.GetInstanceID()) || 
			    (renderingObjects.ContainsKey(hostObject.GetInstanceID()) && !renderingObjects[hostObject.GetInstanceID()])) {
				renderingObjects[hostObject.GetInstanceID()] = true;
				GameObject toast = ObjectPooler.instance.requestGameObject(Constants.toast, true);
				toast.transform.SetParent(hostObject.transform);
				toast.transform.localPosition = offset;
				// Host toasts are scaled by size × 10 on top of the text scale set in
				// refreshRenderer.
				toast.transform.localScale = new Vector3(size * 10f, size * 10f, 0);

				Text customText = toast.GetComponentInChildren(typeof(Text)) as Text;

				if (LanguageManager.Instance.LoadedLanguage.Equals("kn")) {
					customText.font = TextLanguageHandler.kannadaFont;
					customText.material = TextLanguageHandler.kannadaFont.material;
				} else {
					customText.font = TextLanguageHandler.defaultFont;
					customText.material = TextLanguageHandler.defaultFont.material;
				}

				refreshRenderer(text, customText, size, FontStyle.Normal);

				StartCoroutine(toastAnimator(customText, toast, hostObject, speed));
			}
		}
	}

	private void refreshRenderer(string text, Text customText, float size, FontStyle style) {
		customText.text = text;
		customText.rectTransform.localScale = new Vector3(size, size, 0f);
		customText.fontStyle = style;
	}

	private IEnumerator toastAnimator(Text customText, GameObject customToast, GameObject hostObject = null, float speed = 1) {

		// Positions are captured before the animation and restored afterwards. This way the shared
		// canvas objects, and pooled toasts reused later, start from their resting spots next
		// time.
		Vector3 originalPosition = customText.transform.localPosition;
		Vector3 originalBGPosition = customToast.transform.localPosition;

		List<TransitionData> transitionData = new List<TransitionData>(2)
		{
			new TransitionData(Helpers.addVectors(customText.transform.localPosition, defaultAnimationOffset), customText.transform, customText.transform.GetInstanceID(), TransitionTurnBackType.NONE, customText.gameObject.GetInstanceID().ToString(), TransitionType.POSITION, speed, 10f, TransitionCurve.Smooth),
			new TransitionData(Helpers.addVectors(customToast.transform.localPosition, defaultAnimationOffset), customToast.transform, customToast.transform.GetInstanceID(), TransitionTurnBackType.NONE, customText.gameObject.GetInstanceID().ToString(), TransitionType.POSITION, speed, 10f, TransitionCurve.Smooth),
		};
		
		yield return StartCoroutine(TransitionHelper.instance.doAnimations(transitionData));

		customText.transform.localPosition = originalPosition;
		customToast.transform.localPosition = originalBGPosition;

		// Clearing the flag only after the animation is what lets the next renderToast for this
		// target go through.
		if (null != hostObject) {
			customToast.transform.SetParent(null);
			ObjectPooler.instance.deactivateGameObject(customToast.name, customToast.GetInstanceID());
			renderingObjects[hostObject.GetInstanceID()] = false;
		} else {
			renderingObjects[uiCanvas.GetInstanceID()] = false;
			customText.text = string.Empty;
			toastBG.SetActive(false);
		}
	}

	public bool isRendering(GameObject hostObject = null) {

		if (null != hostObject) {
			if (!renderingObjects.ContainsKey(hostObject.GetInstanceID())) {
				return false;
			}

			return renderingObjects[hostObject.GetInstanceID()];
		}

		if (!renderingObjects.ContainsKey(uiCanvas.GetInstanceID())) {
			return false;
		}

		return renderingObjects[uiCanvas.GetInstanceID()];
	}

}
