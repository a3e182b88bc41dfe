using UnityEngine;

/// <summary>
/// Button to facebook share your success level.
/// </summary>
public class ConfirmShareButton : MonoBehaviour {

  /// <summary>
  /// Check to see if you are signed in and call <code>postPromotion()</code>.
  /// Destroy the game object that this button belongs to.
  /// </summary>
    public void onClick()
    {
        if (FBManager.instance.signedIn)
        {
			FBManager.instance.postPromotion();
			GoogleAnalytics.Client.SendEventHit(GAConstants.categoryLevel, GAConstants.eventLevelEndAction, GAConstants.labelLevelPrefix + GenericLevel.getCurrentLevelID(), (int)GAConstants.NavigationType.SHARE, true);
        }
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, false);
    }
}
