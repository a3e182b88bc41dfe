using UnityEngine;
using System.Collections;
using SmartLocalization;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using Soomla.Profile;

public class Initializer : MonoBehaviour
{
	private static StoreEventHandlers handler;
	public static readonly bool gpgNoAutoLoginFlag = false;

	void Awake()
	{
		Application.targetFrameRate = 60;

		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", handleNotification);
		poolObjects();
	}

	void handleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if(MainCamera.instance.isLanguageSelectionNotFirstTime)
		{
			StartCoroutine(waitAFrameAndLoadScreen());
		}
	}

	IEnumerator waitAFrameAndLoadScreen()
	{
		yield return null;
		GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.LEVELPACKDAILY);
	}

	void Start()
	{
		SoomlaProfile.Initialize();
	#if UNITY_IPHONE
		UnityConsumeCallsIOS.instance.isSubscribed.SetActive(true);
	#endif

		localizeMeshes();

		handler = new StoreEventHandlers();

		SoomlaStore.Initialize(new GameAssets());

		OneSignal.SendTag("IAPType","Google");
	}
	

	private void localizeMeshes()
	{
		SmartCultureInfo systemLanguage = null;
		if(!PlayerPrefs.HasKey("selectedLanguage")){
			
			systemLanguage = LanguageManager.Instance.GetSupportedSystemLanguage();
		}
		else{
			
			systemLanguage = LanguageManager.Instance.GetCultureInfo(PlayerPrefs.GetString("selectedLanguage", "en"));  
		}
		if(systemLanguage == null)
		{
			systemLanguage = LanguageManager.Instance.GetCultureInfo("en");
		}
		if (systemLanguage != null)
		{
			if(LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
			   LanguageManager.Instance.ChangeLanguage(systemLanguage);
		}
	}
	
	//initialize object pools here
	private void poolObjects()
	{
		new SerializableGO(Constants.numberDisplayButton, 10, 0.0f);
		new SerializableGO(Constants.popUpHolder, 5, 0.0f);
		new SerializableGO(Constants.menu + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.store + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.gameWin + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.gameLose + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.buyUndos + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.confirmLike + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.confirmShare + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.premiumLocked + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.rateGame + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.confirmTweet + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.stats + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.others + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.language + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.introScreen + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.socialIntro + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.levelInfo + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.bonusLevelInfo + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.dailyPremium + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.internet + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.hintRetry + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.starsNeeded + Constants.popUpPostFix, 1, 0.0f);
		new SerializableGO(Constants.starParticle, 120, 0.0f);
		new SerializableGO(Constants.toast, 1, 0.0f);
	}
}
