using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Facebook Sign in/Out button
/// </summary>
public class FBSignButton : MonoBehaviour {

    /// <summary>
    /// List of state objects which contains the pic, sign-in text and sign-out
    /// text.
    /// </summary>
    private List<GameObject> stateObjects;
    private bool changingState;

    /// <summary>
    /// The set of transitions defined to run when we switch from a logged-in
    /// to logged-out state and vice versa.
    /// </summary>
    private List<TransitionData> signInDisappear, signOutAppear, signInAppear;

    /// <summary>
    /// Target position of pic when logged-in.
    /// </summary>
    private Vector3 profilePicTargetlocalPosition = new Vector3(0, -0.6104279f, 0);
    /// <summary>
    /// Target position of sign-out when logged-in.
    /// </summary>
    private Vector3 signOutTargetlocalPosition = new Vector3(0, 0.6374054f, 0);

    /// <summary>
    /// Setup the switch state objects and subscribe to the sign-in event.
    /// </summary>
    void Awake()
    {
        stateObjects = Helpers.getGameObjectsWithTag(gameObject, Constants.switchTag,false);
        if ((stateObjects == null) || (stateObjects.Count != 3))
        {
            Debug.LogError("Sign button does not have enough child object with switch tag");
        }

        initializeAnimationData();
        setState(FBManager.instance == null ? false : FBManager.instance.signedIn);
        FBManager.OnSignInTried += new FBManager.SignEvent(setButtonState);
    }

    void OnDestroy()
    {
        FBManager.OnSignInTried -= setButtonState;
    }

    /// <summary>
    /// Initializes the animation data by creating the transition objects.
    /// </summary>
    private void initializeAnimationData()
    {
        signInDisappear = new List<TransitionData>(1)
            {
                new TransitionData(Vector3.zero,stateObjects[0].transform,stateObjects[0].transform.GetInstanceID(),TransitionTurnBackType.WITHOUTANIMATION,gameObject.name,TransitionType.SCALE,20f,10f,TransitionCurve.Smooth)
            };

        signOutAppear = new List<TransitionData>(2)
            {
                new TransitionData(profilePicTargetlocalPosition,stateObjects[2].transform,stateObjects[2].transform.GetInstanceID(),TransitionTurnBackType.NONE,gameObject.name,TransitionType.POSITION,20f,10f,TransitionCurve.Smooth),
                new TransitionData(signOutTargetlocalPosition,stateObjects[1].transform,stateObjects[1].transform.GetInstanceID(),TransitionTurnBackType.NONE,gameObject.name,TransitionType.POSITION,20f,10f,TransitionCurve.Smooth)
            };

        signInAppear = new List<TransitionData>(2)
            {
                new TransitionData(Vector3.zero,stateObjects[2].transform,stateObjects[2].transform.GetInstanceID(),TransitionTurnBackType.NONE,gameObject.name,TransitionType.POSITION,20f,10f,TransitionCurve.Smooth),
                new TransitionData(Vector3.zero,stateObjects[1].transform,stateObjects[1].transform.GetInstanceID(),TransitionTurnBackType.NONE,gameObject.name,TransitionType.POSITION,20f,10f,TransitionCurve.Smooth)
            };
    }

    /// <summary>
    /// Check to see if you are signed in and then we log in/out of facebook based on the current state.
    /// </summary>
    public void onClick()
    {
        if (changingState) return;
        if (!FBManager.instance.signedIn)
        {
            if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
            {
                PopUpRenderer.instance.renderPopUp(Constants.internet, false, false, false);
                return;
            }
            FBManager.instance.signIn();
        }
        else
        {
            FBManager.instance.signOut();
        }
    }

    /// <summary>
    /// Show the user that this sign in status has changed.
    /// </summary>
    /// <param name="state"></param>
    private void setButtonState(bool state)
    {
        StartCoroutine(setStateWithAnimation(!state));
    }

    /// <summary>
    /// Set the state of the button.
    /// </summary>
    /// <param name="signedIn"></param>
    private IEnumerator setStateWithAnimation(bool signedIn)
    {
        // a change that comes while another animates waits for it
        while (changingState) yield return null;
        if ((stateObjects.Count == 3) && (changingState == false))
        {
            changingState = true;
            if (signedIn)
            {
                yield return StartCoroutine(TransitionHelper.instance.doAnimations(signInDisappear));
                setState(signedIn);
                yield return StartCoroutine(TransitionHelper.instance.doAnimations(signOutAppear));
            }
            else
            {
                yield return StartCoroutine(TransitionHelper.instance.doAnimations(signInAppear));
                setState(signedIn);
            }
            changingState = false;    
        }
        
    }


    private void setState(bool signedIn)
    {
        stateObjects[0].SetActive(!signedIn);
        stateObjects[1].SetActive(signedIn);
        stateObjects[2].SetActive(signedIn);
    }
}
