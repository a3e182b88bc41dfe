/*
 * Copies TwitterManager's profile sprite into the image whenever TwitterManager announces that the
 * picture has loaded; because it subscribes in Start, an announcement before Start is missed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TwitterProfilePicDisplay : MonoBehaviour
{
	public Image profilePic;
	
	void Start ()
	{
		TwitterManager.OnProfilePicLoaded += OnProfilePicLoaded;
	}

	void OnDestroy ()
	{
		TwitterManager.OnProfilePicLoaded -= OnProfilePicLoaded;
	}
	
	void OnProfilePicLoaded()
	{
		profilePic.sprite = TwitterManager.instance.profileSprite;
	}
}
