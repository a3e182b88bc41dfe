/*
 * Each time this object is enabled, it waits a frame at a time while the player level UI is
 * visible and then shows both buttons; disabling the object hides them.
 */
using UnityEngine;
using System.Collections;

public class BonusButtonActivator : MonoBehaviour {

    public GameObject playButton;
    public GameObject returnButton;

    private void OnEnable()
    {
        StartCoroutine(activate());
    }

    private void OnDisable()
    {
        setState(false);
    }

	private IEnumerator activate(){
        while(PlayerLevelUIManager.instance.visible){
            yield return null;
        }
        setState(true);
	}

    private void setState(bool state)
    {
        playButton.SetActive(state);
        returnButton.SetActive(state);
    }
}
