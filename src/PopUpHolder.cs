/*
 * Registers each holder in a static cache keyed by its GameObject instance id. setBackground
 * toggles the first two Images found in Awake, which include inactive children and the object's
 * own Image, so at least two must exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PopUpHolder : MonoBehaviour
{
	public static Dictionary<int,PopUpHolder> objectCache = new Dictionary<int, PopUpHolder> ();
	Image[] backgrounds;

	void Awake ()
	{
		backgrounds = gameObject.GetComponentsInChildren<Image> (true);
		if (null == objectCache) {
			objectCache = new Dictionary<int, PopUpHolder> ();
		}
		objectCache [gameObject.GetInstanceID ()] = this;
	}

	public void setBackground (bool state)
	{
		backgrounds [0].enabled = state;
		backgrounds [1].enabled = state;
	}
}
