using UnityEngine;

/// <summary>
/// Button to facebook like the levels.
/// </summary>
public class ConfirmLikeButton : MonoBehaviour {

  /// <summary>
  /// Check to see if you are signed in and call <code>triggerLikePromotion()</code>.
  /// Destroy the game object that this button belongs to.
  /// </summary>
    public void onClick()
    {
        if (FBManager.instance.signedIn)
        {
            FBManager.instance.triggerLikePromotion();
        }
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, false);
    }
}
