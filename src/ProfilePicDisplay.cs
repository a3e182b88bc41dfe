/*
 * Copies FBManager's profile sprite into the image each time FBManager announces that the profile
 * picture has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfilePicDisplay : MonoBehaviour
{
	public Image profilePic;

	void Awake ()
	{
		FBManager.OnProfilePicLoaded += OnProfilePicLoaded;
	}

	void OnDestroy ()
	{
		FBManager.OnProfilePicLoaded -= OnProfilePicLoaded;
	}

	void OnProfilePicLoaded()
	{
		profilePic.sprite = FBManager.instance.ProfileSprite;
	}
}
