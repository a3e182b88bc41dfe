/*
 * Links the game to Google Play Games cloud save. The first instance configures and activates the
 * platform, then signs in automatically unless Initializer's flag or the stored DO_NOT_SHOW_GPG
 * value prevents it. Sign-in state lives in static flags that the load and save coroutines poll:
 * they wait while isAuthenticating is true and go on only if signedIn ends true. Both work through
 * the CloudDataObject under key "0", and invokeDataLoadedEvent or invokeDataLoadFail end a load by
 * clearing isDataLoading, setting isDataLoaded and raising the static events. saveState does
 * nothing until the user is signed in and a load has finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CloudDataStore : MonoBehaviour
{
    public delegate void SignInTried(bool success);
    public static event SignInTried OnSignInTried;
    public delegate void DataLoaded(IDictionary dataMap);
    public static event DataLoaded onDataLoaded;
    public delegate void DataLoadFailed();
    public static event DataLoadFailed onDataLoadFailed;

    public static CloudDataStore instance;
    public static bool signedIn=false;
    public static bool isAuthenticating=false;
    public static bool isDataLoaded = false;
    public static bool isDataLoading = false;
    
    private static Action<bool> authenticationHandler;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            new CloudDataObject(new List<int> { 0 });
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().EnableDeprecatedCloudSave().Build();
            GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
            GooglePlayGames.PlayGamesPlatform.Activate();

            if (!Initializer.gpgNoAutoLoginFlag)
            {
                bool doNotShowGPG = DataManager.instance.loadBoolData(DataKey.DO_NOT_SHOW_GPG);
                if (!doNotShowGPG)
                {
                    authenticate();
                }
            }
        }
    }

    public void authenticate(){
        // Set before the call so coroutines started while the callback is pending wait for it
        // instead of starting a second sign-in.
        isAuthenticating = true;
        GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
        {
            isAuthenticating = false;
            signedIn = success;
            // Stores the inverse of success: a failed sign-in turns off auto sign-in at the next
            // Awake, and a successful one turns it back on.
            DataManager.instance.saveData(DataKey.DO_NOT_SHOW_GPG, (!success), true);
            if (success)
            {
                ProgressMonitor.instance.checkAndFinishAchievement(ProgressConstant.SIGNED_IN, 0);
            }
            if (OnSignInTried != null)
            {
                OnSignInTried(success);
            }
        });
    }

    /// <summary>
    /// Listeners receive the same false as a failed sign-in; DO_NOT_SHOW_GPG is left unchanged, so
    /// auto sign-in still runs next launch.
    /// </summary>
    public void deAuthenticate(){
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        signedIn = false;
        if (OnSignInTried != null)
        {
            OnSignInTried(false);
        }
    }

    private IEnumerator save(byte[] saveData, CloudDataObject dataObject)
    {
        if (!signedIn)
        {
            if (!isAuthenticating)
            {
                authenticate();
            }
            // Polls every 0.1 s; if the sign-in callback never runs, this coroutine keeps waiting.
            while (isAuthenticating) { yield return new WaitForSeconds(0.1f); }
        }

        if (signedIn)
        {
            dataObject.save(saveData);
        }
    }

    public void saveState(IDictionary dataMap)
    {   
        // Without a finished load, a save could replace cloud data that has not been read yet.
        if(signedIn && isDataLoaded)
        {    
            byte[] data = Helpers.convertMapToByteArray(dataMap);
            StartCoroutine(save(data, CloudDataObject.dataObjectsMap["0"]));
        }
    }

    private IEnumerator loadAuthenticate(CloudDataObject listenerObject)
    {
        if (!signedIn)
        {
            if (!isAuthenticating)
            {
                authenticate();
            }
            while (isAuthenticating) { yield return new WaitForSeconds(0.2f); }
        }
        if (signedIn)
        {
            // The data argument is null because loadState does not read it.
            loadState(null, listenerObject);
        }
    }

    private void loadState(byte[] data, CloudDataObject dataObject)
    {
        isDataLoading = true;
        dataObject.load();
    }

    public void loadData()
    {
        StartCoroutine(loadAuthenticate(CloudDataObject.dataObjectsMap["0"]));
    }

    public void invokeDataLoadedEvent(IDictionary dataMap)
    {
        isDataLoading = false;
        isDataLoaded = true;
        if (onDataLoaded != null)
        {
            onDataLoaded(dataMap);
        }
    }

    public void invokeDataLoadFail()
    {
        // An empty slot answers as a failed load too; later saves may go ahead all the same.
        isDataLoading = false;
        isDataLoaded = true;
        if (onDataLoadFailed != null)
        {
            onDataLoadFailed();
        }
    }
}
