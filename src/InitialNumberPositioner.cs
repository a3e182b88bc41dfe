/*
 * On enable, stops CenterDisplay's revolving, resets its position and sets this object's y from
 * the orbit's x scale; disabling resumes the revolving.
 */
using UnityEngine;

public class InitialNumberPositioner : MonoBehaviour
{
	void OnEnable(){
		Vector3 scale = CenterDisplay.instance.orbitTransform.localScale;
		CenterDisplay.instance.stopRevolve();
		CenterDisplay.instance.resetPosition();
		float x = scale.x - 0.5f;
		// Example: an x scale of 1 gives x 0.5 and y -213.
		float y = -129 - x * 168f;
		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
	}

	void OnDisable(){
		CenterDisplay.instance.revolve();
	}
}
