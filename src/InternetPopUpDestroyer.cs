/*
 * One second after being enabled, asks PopUpRenderer to destroy the pop-up named by this object's
 * parent.
 */
using UnityEngine;
using System.Collections;

public class InternetPopUpDestroyer : MonoBehaviour
{
	void OnEnable ()
	{
		StartCoroutine (waitAndDestroy ());
	}

	IEnumerator waitAndDestroy ()
	{
		yield return new WaitForSeconds (1f);
		PopUpRenderer.instance.destroyPopUp (transform.parent.name, false, false);
	}
}
