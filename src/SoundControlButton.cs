/*
 * Cycles the SoundManager volume state on click and shows it with two tagged child objects: the
 * first is on at state 1 or more, the second at 2 or more. OnEnable refreshes the display so it
 * matches changes made elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundControlButton : MonoBehaviour {

	List<GameObject> volumeRenderers;

	void Awake() {
		initializeVolumeRenderers();
		refreshState();
	}
	
	private void initializeVolumeRenderers() {
		volumeRenderers = Helpers.getGameObjectsWithTag(gameObject, Constants.switchTag, false);	
	}

	void OnEnable() {
		if (volumeRenderers == null) {
			initializeVolumeRenderers();
		}
		refreshState();
	}
	
	public void onClick() {
		SoundManager.instance.incrementState();
		refreshState();
	}
	
	private void refreshState() {
		int state = SoundManager.instance.getState();
		SoundManager.instance.refreshVolume();
		volumeRenderers[0].SetActive(state >= 1);
		volumeRenderers[1].SetActive(state >= 2);
	}
}
