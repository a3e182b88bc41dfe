using UnityEngine;

/// <summary>
/// Button to twitter share your success level.
/// </summary>
public class ConfirmTweetButton : MonoBehaviour {

  /// <summary>
  /// Check to see if you are signed in and call <code>tweet(String)</code>.
  /// Destroy the game object that this button belongs to.
  /// </summary>
    public void onClick()
    {
        if (TwitterManager.instance.signedIn)
        {
            TwitterManager.instance.tweet(UIConstant.PROMO_MSG);
        }
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, false);
    }
}
