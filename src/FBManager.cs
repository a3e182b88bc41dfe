/*
 * Connects the game to Facebook through Soomla Profile, handling sign-in, story posts, Open Graph
 * likes and level-solve actions, app invitations and a circular profile sprite. Results go out
 * through static events, and each event reports the outcome as a single bool. Open Graph work runs
 * as coroutines that send an FB.API request and then poll a dictionary every 0.1 seconds until the
 * request's callback writes an entry. Object IDs are cached in objectIDs under object type plus
 * title, and action IDs in actionIDs under action type plus object ID. An empty-string value marks
 * a lookup that failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using GAMiniJSON;
using System;
using Soomla.Profile;
using Soomla;
using SmartLocalization;

//This class uses the Facebook's SDK of Unity.
//We use Soomla to connect to Facebook.
public class FBManager : MonoBehaviour {

	/// <summary>
	/// The flag is true when the user is not signed in after the attempt, so listeners get false on
	/// success and true on failure, cancel or sign-out.
	/// </summary>
	public delegate void SignEvent(bool failure);
	public static event SignEvent OnSignInTried;

	/// <summary>
	/// Raised only for Soomla UPDATE_STORY actions: true when the post finished, false when it
	/// failed or was cancelled.
	/// </summary>
	public static event PostEvent OnPostTried;
	public delegate void PostEvent(bool success);

	public static event ProfilePicLoadEvent OnProfilePicLoaded;
	public delegate void ProfilePicLoadEvent();

	/// <summary>
	/// OnLiked, OnSolved and OnInvite each carry whether the matching Open Graph action or
	/// invitation succeeded.
	/// </summary>
	public static event FBEvent OnLiked;
	public static event FBEvent OnSolved;
	public static event FBEvent OnInvite;
	public delegate void FBEvent(bool success);

	public const string PROFILE_IMAGE_LOADED = "profile_image_loaded"; //Audio event
	public bool signedIn = false;

	private const string FBLevelObjectID = "number_target";
	private const string FBNameSpace = "numbertarget";
	private const string FBGameObjectTitle = "Number Target";
	private const string FBGameObjectURl = "https://play.google.com/store/apps/details?id=com.teldenor.targetNumber";
	private const string FBGameObjectID = "game";
	private const string FBogLikesID = "og.likes";
	private const string FBSolveID = "solve";
	private const string FBExplicitlyShared = "fb:explicitly_shared";
	/// <summary>
	/// Maps object type plus title to the Open Graph object ID. A missing key means the request is
	/// still pending, and an empty value means it failed.
	/// </summary>
	Dictionary<string, string> objectIDs;
	/// <summary>
	/// Maps action type plus object ID to the action ID, using the same pending and failed
	/// convention as objectIDs.
	/// </summary>
	Dictionary<string, string> actionIDs;

	public static FBManager instance = null;

	UserProfile userProfile;

	/// <summary>
	/// Only the first instance becomes the singleton and subscribes to Soomla events, so the static
	/// events are not wired twice. Later instances keep null dictionaries and are never subscribed.
	/// </summary>
	void Awake() {
		if (instance == null) {
			instance = this;
			
			objectIDs = new Dictionary<string, string> ();
			actionIDs = new Dictionary<string, string> ();
			initializeListeners();
		} 
	}

	/// <summary>
	/// All handlers filter on the Facebook provider, because Soomla raises these events for every
	/// social provider.
	/// </summary>
	void initializeListeners()
	{
		ProfileEvents.OnSoomlaProfileInitialized += OnInit;

		ProfileEvents.OnLoginFinished += OnAuth;
		ProfileEvents.OnLoginFailed += OnAuthFailed;
		ProfileEvents.OnLoginCancelled += OnAuthCancelled;

		ProfileEvents.OnSocialActionFinished += OnPostSucceeded;
		ProfileEvents.OnSocialActionFailed += OnPostFailed;
		ProfileEvents.OnSocialActionCancelled += OnPostCancelled;
	}

	/// <summary>
	/// Lets other code re-announce the current login state, using the Facebook SDK's own flag
	/// rather than the cached signedIn field.
	/// </summary>
	public static void invokeSignedInEvent()
	{
		if (OnSignInTried != null)
		{
			OnSignInTried(!FB.IsLoggedIn);
		}
	}

	void OnInit()
	{
		StartCoroutine(waitAndInit());
	}

	/// <summary>
	/// Runs after Soomla reports that it has initialized. The delay pushes the login query and the
	/// first OnSignInTried notification five seconds later.
	/// </summary>
	IEnumerator waitAndInit()
	{ //its sometimes crashing without waiting :(
		yield return new WaitForSeconds(5);		
		signedIn = SoomlaProfile.IsLoggedIn(Provider.FACEBOOK);
		
		if (OnSignInTried != null)
		{
			OnSignInTried(!signedIn);
		}
	}
	
	/// <summary>
	/// Only starts the login. The outcome arrives asynchronously through OnAuth, OnAuthFailed or
	/// OnAuthCancelled.
	/// </summary>
	public void signIn()
	{
		if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			SoomlaProfile.Login(Provider.FACEBOOK);
		}
	}
	
	/// <summary>
	/// Passes true because, after logout, the user is no longer signed in.
	/// </summary>
	public void signOut()
	{
		if (SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			SoomlaProfile.Logout(Provider.FACEBOOK);
			
			signedIn = false;
			if (OnSignInTried != null)
			{
				OnSignInTried(true);
			}
		}
		
	}

	
	/// <summary>
	/// Starts a status-only like check, so no like is created here. OnLiked then tells listeners
	/// whether the game object is already liked. After that it signals a successful sign-in and
	/// builds the profile sprite.
	/// </summary>
	private void OnAuth(UserProfile userProfileJson, bool autoLogin, string payload)
	{
		if (userProfileJson.Provider == Provider.FACEBOOK)
		{
			StartCoroutine(likePromotion(false));
			
			if (OnSignInTried != null)
			{
				OnSignInTried(false);
			}
			
			signedIn = true;
			OnProfilePictureLoaded();
		}
	}

	/// <summary>
	/// First runs a batch read, which caches every returned level object under the level type plus
	/// its title. It then creates an object for each level whose key is not in the cache. The
	/// awaited StartCoroutine calls make these requests run one after another.
	/// </summary>
	IEnumerator loadFBLevelData()
	{
		yield return StartCoroutine(readOrCreateObject(FBNameSpace, FBLevelObjectID, "1", FBGameObjectURl, true));
		foreach (string levelID in GenericLevel.getLevels().Keys) {
			if (!objectIDs.ContainsKey (FBLevelObjectID + levelID)) {
				yield return StartCoroutine (createFBObject (FBNameSpace, FBLevelObjectID, "Level " + GenericLevel.getLevelNumber (levelID), FBGameObjectURl, false));
			}
		}
	}

	private void OnAuthFailed(Provider provider, string message, bool autoLogin, string payload)
	{
		if (provider == Provider.FACEBOOK)
		{
			Debug.LogError("Facebook: Log in failed! message:" + message);

			if (OnSignInTried != null)
			{
				OnSignInTried(true);
			}

			signedIn = false;
		}
	}

	private void OnAuthCancelled(Provider provider, bool autoLogin, string payload)
	{
		if (provider == Provider.FACEBOOK)
		{
			Debug.LogError("Facebook: Log in cancelled!");

			if (OnSignInTried != null)
			{
				OnSignInTried(true);
			}
			
			signedIn = false;
		}
	}

	/// <summary>
	/// Builds a 200×200 texture, crops it to a circle, wraps it in a centre-pivot sprite and raises
	/// OnProfilePicLoaded once the sprite exists.
	/// </summary>
	private void OnProfilePictureLoaded()
	{
		Texture2D profilePhoto = new Texture2D(200, 200);

		if (profilePhoto == null) {
			Debug.LogError ("Facebook: Error loading profile image");
			return;
		}


		// Passes the radius and both centre coordinates as half the height. For 200 pixels that is
		// radius 100 centred at (100, 100), so the circle just fits the square.
		Texture2D croppedTex = CalculateTexture(profilePhoto.height / 2, profilePhoto.height / 2, profilePhoto.height / 2, profilePhoto);

		Rect newRect = new Rect(0, 0, croppedTex.width, croppedTex.height);
		Vector2 pivot = new Vector2(0.5F, 0.5F);

		profileSprite = Sprite.Create(croppedTex, newRect, pivot);
		
		if (profileSprite == null)
		{
			Debug.LogError("Facebook: Error loading profile image");
		}
		else
		{

			if (OnProfilePicLoaded != null)
			{
				OnProfilePicLoaded();
			}
		}

	}

	/// <summary>
	/// Works on a square the size of the source height and makes every pixel outside the circle
	/// transparent. Inside the loop, positionX holds the row and positionY the column.
	/// </summary>
	Texture2D CalculateTexture(float radius, float centerX, float centerY, Texture2D sourceTex)
	{
		// GetPixels returns pixels row by row from the bottom-left, so the array index lines up
		// with the loop's row = index / width and column = index % width.
		Color[] superSourceColors = sourceTex.GetPixels(0, 0, sourceTex.height, sourceTex.height);


		Texture2D transparentTexture = new Texture2D(sourceTex.height, sourceTex.height);
		
		for (int index = 0; index < transparentTexture.height * transparentTexture.width; index++)
		{
			var positionX = Mathf.FloorToInt(index / transparentTexture.width);
			var positionY = Mathf.FloorToInt(index - (positionX * transparentTexture.width));
			
			// This is the squared distance, so the comparison below can use radius squared without
			// a square root. For example, index 0 (row 0, column 0) gives 100² + 100² = 20000,
			// which is more than 10000, so that pixel is cleared. The centre pixel gives 0 and is
			// kept.
			float distancePoint = (((positionY - centerX) * (positionY - centerX)) + ((positionX - centerY) * (positionX - centerY)));
			
			if ((radius * radius) < distancePoint)
			{
				superSourceColors[index] = Color.clear;
			}

		}


		transparentTexture.SetPixels(superSourceColors);
		transparentTexture.Apply();
		return transparentTexture;
	}

	/// <summary>
	/// Posts the premium story directly with UpdateStory. The result reaches listeners through
	/// OnPostTried.
	/// </summary>
	public void postPremiumObtained() //https://developers.facebook.com/docs/sharing/best-practices
	{
		if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			Debug.LogError("Facebook: Not logged in!");
			return;
		}


		SoomlaProfile.UpdateStory(Provider.FACEBOOK, 
								  LanguageManager.Instance.GetTextValue("get_premium_license_and_have_access_to_all_premium_levels_in-game"),
		                          "Google Play - Number Target",
								  LanguageManager.Instance.GetTextValue("i_bought_the_premium_license"),
								  string.Empty,
								  "http://goo.gl/iowZ3L",
		          					"http://imageprocessor.websimages.com/width/76/www.bradavel.com/Icon_draft_2_edited_bubble_layers_merged_512_compressed.png",
		          string.Empty,
		          				null);
	}

	/// <summary>
	/// Opens the story dialog with the localized text. The {level} placeholder gets the level
	/// number and {star} gets the most stars earned on that level.
	/// </summary>
	public void postLevelStat(string levelID)
	{
		if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			Debug.LogError("Facebook: Facebook: Not logged in!");
			return;
		}

		GenericLevel level = GenericLevel.getLevel (levelID);


		// Uses UpdateStoryDialog, so the user confirms or cancels the post. A cancel is reported
		// through OnPostTried(false).
		SoomlaProfile.UpdateStoryDialog(Provider.FACEBOOK, 
		                                LanguageManager.Instance.GetTextValue("i_just_acheived_stars_on_level").Replace("{level}",
		                                                                                                       GenericLevel.getLevelNumber(levelID).ToString()).Replace("{star}", level.getMaxStarsEarnt().ToString()),
		                                "Google Play - Number Target",
										LanguageManager.Instance.GetTextValue("i_solved_level").Replace("{level}",
		                                                                      GenericLevel.getLevelNumber(levelID).ToString()),
		string.Empty,
		                                "http://goo.gl/iowZ3L",
		                                "http://imageprocessor.websimages.com/width/76/www.bradavel.com/Icon_draft_2_edited_bubble_layers_merged_512_compressed.png",
		                                null);
	}

	public void postPromotion()
	{
		if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
		{
			Debug.LogError("Facebook: Not logged in!");
			return;
		}

		SoomlaProfile.UpdateStoryDialog(Provider.FACEBOOK, 
										LanguageManager.Instance.GetTextValue("short_description"),
		                                "Google Play - Number Target",
										LanguageManager.Instance.GetTextValue("heres_an_awesome_game_i_found"),
		string.Empty,
		"http://goo.gl/iowZ3L",
		                                "http://imageprocessor.websimages.com/width/76/www.bradavel.com/Icon_draft_2_edited_bubble_layers_merged_512_compressed.png",
		null);
	}

	/// <summary>
	/// Other social actions, such as likes or feed posts made through Soomla, are ignored, so
	/// OnPostTried reflects story updates only.
	/// </summary>
	private void OnPostSucceeded(Provider provider, SocialActionType action, string payload)
	{
		if(provider == Provider.FACEBOOK && action == SocialActionType.UPDATE_STORY && OnPostTried != null)
		{
			OnPostTried(true);
		}
	}

	private void OnPostCancelled(Provider provider, SocialActionType action, string payload)
	{
		if(provider == Provider.FACEBOOK && action == SocialActionType.UPDATE_STORY && OnPostTried != null)
		{
			OnPostTried(false);
		}
	}
	
	private void OnPostFailed(Provider provider, SocialActionType action, string message, string payload)
	{
		if(provider == Provider.FACEBOOK && action == SocialActionType.UPDATE_STORY)
		{
			Debug.LogError("Facebook: Post failed, message:" + message);
			if(OnPostTried != null)
			{
				OnPostTried(false);
			}
		}
	}

	Sprite profileSprite;
	public Sprite ProfileSprite {
		get {
			return profileSprite;
		}
	}



	/// <summary>
	/// Unlike the check at sign-in, this passes true, so the like is posted when the server shows
	/// none.
	/// </summary>
	public void triggerLikePromotion()
	{
		StartCoroutine(likePromotion(true));
	}

	/// <summary>
	/// Makes sure the game object exists first, then checks for a like on it and, if allowed,
	/// creates one. OnLiked is raised on every path.
	/// </summary>
	IEnumerator likePromotion(bool createLike)
	{
		const string objectKey = FBGameObjectID + FBGameObjectTitle;
		//this implies readFBObject is done
		yield return StartCoroutine(readOrCreateObject (null, FBGameObjectID, FBGameObjectTitle, FBGameObjectURl, false));

		if (objectIDs.ContainsKey (objectKey) && objectIDs [objectKey].Length != 0) {
			string objectID = objectIDs [objectKey];

			// Drops any cached like ID, so checkAndPerformAction queries the server again instead
			// of trusting an earlier result.
			actionIDs.Remove(FBogLikesID+objectID);
			yield return StartCoroutine (checkAndPerformAction (null, FBogLikesID, objectID, createLike, "object"));
			
			// A non-empty action ID means the like exists, either found by the read or just
			// created.
			if (actionIDs.ContainsKey (FBogLikesID + objectID) && actionIDs [FBogLikesID + objectID].Length != 0) {
				invokeLikeTrigger(true);
			} else {
				invokeLikeTrigger(false);
			}
		}
		else
		{
			Debug.LogError("Facebook: Like UnSuccessful");
			invokeLikeTrigger(false);
		}
	}

	void invokeLikeTrigger(bool result)
	{
		if (OnLiked != null)
		{
			OnLiked(result);
		}
	}

	public void solveActionTrigger(string levelID)
	{
		StartCoroutine(solveAction(levelID));
	}


	/// <summary>
	/// Reads the level object or creates it, posts a solve action that carries a message, and
	/// reports through OnSolved whether an action ID came back.
	/// </summary>
	IEnumerator solveAction(string levelID)
	{
		const string nameSpace = FBNameSpace;
		const string objectKey = FBLevelObjectID;
		// This matches the key readOrCreateObject stores, which is type plus title. For level 3
		// the title is "Level 3", and the key is the level object type followed by "Level 3".
		string objectLevelKey = objectKey + "Level " + GenericLevel.getLevelNumber (levelID);
		//this implies readFBObject is done
		yield return StartCoroutine(readOrCreateObject (nameSpace, objectKey, "Level " + GenericLevel.getLevelNumber (levelID), FBGameObjectURl, false));

		if (objectIDs.ContainsKey (objectLevelKey) && objectIDs [objectLevelKey].Length != 0) {
			string objectID = objectIDs [objectLevelKey];

			Dictionary<string, string> additionalParams = new Dictionary<string, string>();
			additionalParams.Add("message", "I just solved level " + GenericLevel.getLevelNumber (levelID) + " with " + GenericLevel.getLevel (levelID).getMaxStarsEarnt () + " stars!!");
			// FBLevelObjectID doubles as the parameter name that links the action to the object
			// ID.
			yield return StartCoroutine (performAction (FBNameSpace, FBSolveID, objectID, FBLevelObjectID, additionalParams));
			broadcastSolveAction(actionIDs.ContainsKey (FBSolveID + objectID) && actionIDs [FBSolveID + objectID].Length != 0);
		}
		else
		{
			broadcastSolveAction(false);
		}
	}

	void broadcastSolveAction(bool result)
	{
		if (OnSolved != null)
		{
			OnSolved(result);
		}
	}

	/// <summary>
	/// Reads from the server only when no non-empty ID is cached. It posts the action only when the
	/// read still finds none and createLike is set.
	/// </summary>
	IEnumerator checkAndPerformAction(string nameSpace, string FBActionID, string FBObjectID, bool createLike, string FBObjectKey)
	{
		if (!actionIDs.ContainsKey (FBActionID + FBObjectID) || actionIDs [FBActionID + FBObjectID].Length == 0) 
		{
			yield return StartCoroutine (isActionDone (nameSpace, FBActionID, FBObjectID));
			if (!actionIDs.ContainsKey (FBActionID + FBObjectID) || actionIDs [FBActionID + FBObjectID].Length == 0)
			{
				if (createLike)
				{
					// The empty failure marker is removed so that performAction's wait loop blocks
					// until the POST callback writes a fresh value.
					actionIDs.Remove (FBActionID + FBObjectID);
					yield return StartCoroutine (performAction (nameSpace, FBActionID, FBObjectID, FBObjectKey));
				}
			}

		}

	}

	/// <summary>
	/// Sends a GET for an action and waits until the callback has written some value under action
	/// type plus object ID.
	/// </summary>
	IEnumerator isActionDone(string nameSpace, string FBActionID, string FBObjectID)
	{
		// With no namespace and action og.likes on object 123, the path becomes "og.likes/123",
		// and the request goes to "me/og.likes/123".
		string suffixURL = (nameSpace == null? FBActionID: (nameSpace + ":" + FBActionID));
		suffixURL += (FBObjectID == null? string.Empty: ("/" + FBObjectID));

		FBActionCommon (nameSpace, FBActionID, FBObjectID, Facebook.HttpMethod.GET, suffixURL);

		while (!actionIDs.ContainsKey (FBActionID + FBObjectID)) { //result is not broadcasted! do only if necessary
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Posts the action to me/&lt;namespace:action&gt; and waits for an entry under action type
	/// plus object ID.
	/// </summary>
	IEnumerator performAction(string nameSpace, string FBActionID, string FBObjectID, string FBObjectKey, Dictionary<string, string> additionalParams = null)
	{
		string suffixURL = (nameSpace == null? FBActionID: (nameSpace + ":" + FBActionID));

		Dictionary<string, string> paramMap = new Dictionary<string, string> ();
		// The fixed keys are added with Add, so if additionalParams repeats fb:explicitly_shared
		// or the object key, an ArgumentException is thrown.
		paramMap.Add (FBExplicitlyShared, "true");
		paramMap.Add (FBObjectKey, FBObjectID);

		if (additionalParams != null) {
			foreach (string key in additionalParams.Keys) {
				paramMap.Add (key, additionalParams [key]);
			}
		}

		FBActionCommon (nameSpace, FBActionID, FBObjectID, Facebook.HttpMethod.POST, suffixURL, paramMap);

		while (!actionIDs.ContainsKey (FBActionID + FBObjectID)) { 
			yield return new WaitForSeconds(0.1f);
		}

	}

	/// <summary>
	/// The callback is what ends the wait loops. On a transport error, or on a response that cannot
	/// be parsed, it stores an empty string under action type plus object ID so the waiting
	/// coroutine can continue.
	/// </summary>
	void FBActionCommon(string nameSpace, string FBActionID, string FBObjectID, Facebook.HttpMethod httpMethod, string suffixURL, Dictionary<string, string> formData = null)
	{
		FB.API("me/" + suffixURL, httpMethod, new FacebookDelegate(delegate(FBResult result) { 

			if(parseFBResult(result))
			{
				if(!parseActionResponse(result.Text, FBActionID, FBObjectID))
				{
					Debug.LogError("Facebook: Error in object read " + nameSpace + ":" + FBActionID + "/" + FBObjectID);
					actionIDs[FBActionID + FBObjectID] = string.Empty;
				}
			}
			else
			{
				actionIDs[FBActionID + FBObjectID] = string.Empty;
			}


		}), formData);
	}



	/// <summary>
	/// Handles two response shapes. A "data" list comes from a read, and each entry's action ID is
	/// stored under the action type plus the object ID found in that entry. A bare "id" comes from
	/// a create and is stored under the requested object ID. It returns false on any missing field.
	/// </summary>
	bool parseActionResponse(string responseText, string FBActionID, string FBObjectID)
	{
		IDictionary jsonDict = convertJsonToDictionary(responseText);
		
		if(jsonDict == null)
		{
			return false; 
		}

		string actionID;

		// An empty list returns false, so the caller marks the requested key as failed and a like
		// can then be created.
		if (jsonDict.Contains ("data")) {
			//this case happens when we read an action
			IList dataList = (IList)(jsonDict ["data"]);

			if (dataList.Count == 0) {
				Debug.LogError("Facebook: data list is empty in subresponse");
				return false;
			}
			for (int noItem = 0; noItem < dataList.Count; noItem++) {
				IDictionary innerResult = (IDictionary) dataList[noItem];
				if (!innerResult.Contains ("id")) {
					Debug.LogError("Facebook: id not present in sub-response");
					return false;
				}

				actionID = Convert.ToString(innerResult["id"]);


				if (!innerResult.Contains ("data")) {
					Debug.LogError("Facebook: data not present in sub-response");
					return false;
				}

				IDictionary actionData =  (IDictionary)(innerResult ["data"]);

				if (!actionData.Contains ("object")) {
					Debug.LogError("Facebook: object not present in sub-response");
					return false;
				}
				
				IDictionary FBObject =  (IDictionary)(actionData ["object"]);
				
				if (!FBObject.Contains ("id")) {
					Debug.LogError("Facebook: id not present in sub-response");
					return false;
				}
				
				string objectID = Convert.ToString(FBObject["id"]);

				// The key uses the object ID from the response, not the requested one. This lets
				// one read fill entries for several objects.
				actionIDs[FBActionID + objectID] = actionID; 
			}
			return true;
		} else {
			//this case happens when we create a new action, in this case there is no object ID because we are already aware of it
			if (jsonDict.Contains ("id")) {
				actionID = Convert.ToString(jsonDict["id"]);
			} else {

				Debug.LogError ("Facebook: id or data not present in response");
				return false;
			}
		}
		
		if (string.IsNullOrEmpty(actionID))
		{
			Debug.LogError("Facebook: id value is null or empty");
			return false;
		}
		actionIDs[FBActionID + FBObjectID] = actionID; 
		return true;
	}

	/// <summary>
	/// After the read, a missing or empty ID triggers a create. The empty failure marker is removed
	/// first so that createFBObject's loop waits for the POST result.
	/// </summary>
	IEnumerator readOrCreateObject(string nameSpace, string FBObjectID, string title, string url, bool isBatch)
	{
		yield return StartCoroutine(readFBObject (nameSpace, FBObjectID, title, isBatch));

		if (!objectIDs.ContainsKey (FBObjectID + title) || objectIDs [FBObjectID + title].Length == 0) {
			objectIDs.Remove(FBObjectID + title);
			yield return StartCoroutine(createFBObject (nameSpace, FBObjectID, title, url, isBatch));
		} 	
	}

	/// <summary>
	/// Sends a GET to me/objects/&lt;type&gt;. The wait ends once any callback path writes the
	/// type-plus-title key.
	/// </summary>
	IEnumerator readFBObject(string nameSpace, string FBObjectID, string title, bool isBatch)
	{
		FBObjectCommon (nameSpace, FBObjectID, title, Facebook.HttpMethod.GET, null, isBatch);

		while (!objectIDs.ContainsKey (FBObjectID + title)) {
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Sends the object's fields as a JSON-encoded "object" parameter, with a JSON "privacy"
	/// parameter whose value is SELF.
	/// </summary>
	IEnumerator createFBObject(string nameSpace, string FBObjectID, string title, string url, bool isBatch)
	{
		Dictionary<string, string> paramMap = new Dictionary<string, string>();
		Dictionary<string, string> paramMapInner = new Dictionary<string, string>();
		paramMapInner.Add("url", url);
		paramMapInner.Add("title", title);
		paramMapInner.Add("image", "http://imageprocessor.websimages.com/width/76/www.bradavel.com/Icon_draft_2_edited_bubble_layers_merged_512_compressed.png");
		string localizedText = LanguageManager.Instance.GetTextValue(
			Helpers.formatKey("A brain tickling number game which has a simple goal: Reach the target number"));
		// Uses the short_description text when the formatted key has no localized value.
		if(string.IsNullOrEmpty(localizedText))
			paramMapInner.Add("description", LanguageManager.Instance.GetTextValue("short_description"));
		else
			paramMapInner.Add("description", localizedText);
		

		string jsonString = Json.Serialize (paramMapInner);
		paramMap.Add("object", jsonString);


		Dictionary<string, string> privacy = new Dictionary<string, string>();
		privacy.Add("value", "SELF");
		string privacyString = Json.Serialize (privacy);
		paramMap.Add("privacy", privacyString);


		FBObjectCommon (nameSpace, FBObjectID, title, Facebook.HttpMethod.POST, paramMap, isBatch);
		
		while (!objectIDs.ContainsKey (FBObjectID + title)) {
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Shares the failure convention of FBActionCommon: a transport or parse failure stores an
	/// empty string under type plus title.
	/// </summary>
	void FBObjectCommon(string nameSpace, string FBObjectID, string title, Facebook.HttpMethod httpMethod, Dictionary<string, string> paramMap, bool isBatch)
	{
		string appendSpace = (nameSpace == null ? FBObjectID : (nameSpace + ":" + FBObjectID));

		FB.API("me/objects/" + appendSpace, httpMethod, new FacebookDelegate(delegate(FBResult result) { 
			if(parseFBResult(result))
			{
				if(!parseObjectResponse(result.Text, FBObjectID, title, isBatch))
				{
					Debug.LogError("Facebook: Error in object creation or read " + nameSpace + ":" + FBObjectID);
					objectIDs[FBObjectID + title] = string.Empty;
				}
			}
			else
			{
				objectIDs[FBObjectID + title] = string.Empty;
			}
		}), paramMap);
	}

	//creates object ID
	bool parseObjectResponse(string responseText, string FBObjectID, string title, bool isBatch)
	{
		// For a read, every returned object that has a title is cached under type plus that title.
		// A non-batch read returns true as soon as the requested title appears, and otherwise
		// returns false so the caller creates the object. A batch read returns true whether or not
		// the requested title was among the results.
		IDictionary jsonDict = convertJsonToDictionary(responseText);
		
		if(jsonDict == null)
		{
			return false; 
		}
		string objectID;
		
		if (jsonDict.Contains ("data")) {
			//this case happens when we read an object
			IList dataList = (IList)(jsonDict ["data"]);

			if (dataList.Count == 0) {
				Debug.LogError("Facebook: data list is empty in subresponse");
				return false;
			}
			for (int noItem = 0; noItem < dataList.Count; noItem++) {
				IDictionary actionData = (IDictionary) dataList[noItem];

				if (!actionData.Contains ("id")) {
					Debug.LogError("Facebook: id not present in sub-response");
					return false;
				}

				objectID = Convert.ToString(actionData["id"]);

				// Stores each titled object even when it is not the requested one, so later
				// lookups for other titles hit the cache.
				if (actionData.Contains("title")) { //for batch case, title comes as 'title' instead of fbObject Data - title
					string objName = Convert.ToString(actionData["title"]);
					objectIDs[FBObjectID+objName] = objectID; 
				}
				
				if (!isBatch && objectIDs.ContainsKey(FBObjectID + title))
				{
					return true;
				}
			}

			//a read that does not find the requested title fails, and the object is then created
			return isBatch || objectIDs.ContainsKey(FBObjectID + title);
		} else {
			//this case happens when we create a new object
			if (jsonDict.Contains ("id")) {
				objectID = Convert.ToString(jsonDict["id"]);
			} else {
				
				Debug.LogError ("Facebook: id or data not present in response");
				return false;
			}
		}
		
		if (string.IsNullOrEmpty(objectID))
		{
			Debug.LogError("Facebook: id value is null or empty");
			return false;
		}
		// Only a create response reaches this line. The new ID is stored under the requested type
		// plus title.
		objectIDs[FBObjectID + title] = objectID; 
		
		return true;
	}

	/// <summary>
	/// Returns null, and logs the failure, when the text is not valid JSON or is not a JSON object,
	/// for example a bare array.
	/// </summary>
	static IDictionary convertJsonToDictionary (string text)
	{
		IDictionary jsonDict = Json.Deserialize(text) as IDictionary;
		
		if(jsonDict == null)
		{
			Debug.LogError("Facebook: Json Parsing failed");
		}
		return jsonDict;
	}

	/// <summary>
	/// Treats a null result, a non-empty error or an empty body as failure. Only then is the body
	/// handed to a JSON parser.
	/// </summary>
	bool parseFBResult(FBResult fbResult)
	{
		if (fbResult == null) {
			return false;
		}
		if(!string.IsNullOrEmpty (fbResult.Error))
		{
			Debug.LogError("Facebook: fbResult.error is not null or not empty " + fbResult.Error);
			return false;
		}
		string resultText = fbResult.Text;
		
		if (string.IsNullOrEmpty(resultText))
		{
			Debug.LogError("Facebook: fbResult.text is null or empty");
			return false;
		}
		
		return true;
	}


	/// <summary>
	/// Opens the app-request dialog with no recipient limits and reports through OnInvite whether
	/// enough friends were invited.
	/// </summary>
	public void SendInvitations(string message, string title)
	{
		FB.AppRequest(
			message: message,
			to: null,
			filters: null,
			excludeIds: null,
			maxRecipients: null,
			data: string.Empty,
			title: title,
			callback: delegate(FBResult result) {
				invokeInvite(parseInvitatonResponse(result));
			});
	}

	/// <summary>
	/// Success requires both "request" and "to" in the response JSON and at least five invitees.
	/// For example, four recipients gives false.
	/// </summary>
	bool parseInvitatonResponse(FBResult result)
	{
		if(result == null) {
			return false;
		}
		if(!string.IsNullOrEmpty(result.Error))
		{
			return false;
		}

		IDictionary resultDic = Json.Deserialize(result.Text) as IDictionary;
		if(resultDic != null && resultDic.Contains("request") && resultDic.Contains("to")) {
			IList invitees = resultDic["to"] as IList;
			if(invitees == null || invitees.Count < 5)
			{
				return false;
			}

			return true;
		}
		else
		{
			return false;
		}
	}

	void invokeInvite(bool success)
	{
		if (OnInvite != null)
		{
			OnInvite(success);
		}
	}
}
