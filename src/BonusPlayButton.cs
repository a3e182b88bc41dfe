using UnityEngine;

/// <summary>
/// Play button placed in the bonus level information screen, which also serves
/// the purpose of going from bonus level info screen to the actual bonus level bonus pack screen
/// </summary>
public class BonusPlayButton : MonoBehaviour
{

    /// <summary>
    /// Start the bonus level and destroy bonus level info screen popup
    /// </summary>
	public void onClick()
    {
        GameStateBroadcaster.invokeBonusLevelStartedTrigger(0);
        PopUpRenderer.instance.destroyPopUp(transform.parent.name, true, true);
    }
}
