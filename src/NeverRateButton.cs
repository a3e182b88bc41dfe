using UnityEngine;

/**
 * Represents the "Never rate" button in rate pop up
 */
public class NeverRateButton : MonoBehaviour {

    public void onClick() {
        RatingHelper.instance.setGameRateDeclined(true);
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, false);
    }
}
