using System;
using System.Linq;
using UnityEngine;


/// <summary>
/// The back button present in the bonus level page. 
/// Return from bonus level to the game page from where the bonus level event was triggered.
/// There is no need for transition animation here. The screenUnloaded
/// event handler takes care of it.
/// </summary>
public class BonusLevelReturnButton : MonoBehaviour
{

    private void Awake()
    {
        AndroidBackButtonListener.backButtonPressed += doAction;
    }

    private void OnDestroy()
    {
        AndroidBackButtonListener.backButtonPressed -= doAction;
    }

    public void onClick()
    {
        doAction();
    }

    private void doAction()
    {
        if (MainCameraScreen.BONUS.Equals(MainCamera.getScreen()))
        {
            PopUpRenderer.instance.destroyPopUp(transform.parent.name, false, true);
            GameStateBroadcaster.invokeBonusLevelEndedTrigger(0);
        }
    }
}
