// Stands in for the Vungle Unity plugin's VungleAndroid class.
// A plain stand-in: init caches an ad on the next frame (Vungle.onCachedAdAvailableEvent); playAd
// plays it to the end (onAdStartedEvent now, onAdViewedEvent with the whole length watched on the
// next frame) and caches the next one. Its state lives on a hidden object, so a fresh scene starts
// with a fresh plugin.
using UnityEngine;

public static class VungleAndroid
{
	private const double videoLength = 15.0;

	private static VungleState state;

	public static void init(string appId)
	{
		if (state == null)
		{
			GameObject go = new GameObject("VungleAndroid");
			UnityEngine.Object.DontDestroyOnLoad(go);
			state = go.AddComponent<VungleState>();
			state.cacheNext();
		}
	}

	public static bool isVideoAvailable()
	{
		return state != null && state.available;
	}

	public static void playAd(bool incentivized, string user)
	{
		if (!isVideoAvailable())
		{
			return;
		}
		state.available = false;
		Debug.Log("Vungle: playing video ad");
		Vungle.adStarted();
		VungleState playing = state;
		playing.nextFrame(() =>
		{
			Vungle.adViewed(videoLength, videoLength);
			playing.cacheNext();
		});
	}
}

/// <summary>
/// The plugin's hidden object: holds whether an ad is cached, and runs work on a later frame.
/// </summary>
internal class VungleState : MonoBehaviour
{
	internal bool available;

	internal void cacheNext()
	{
		this.nextFrame(() =>
		{
			available = true;
			Vungle.cachedAdAvailable();
		});
	}
}
