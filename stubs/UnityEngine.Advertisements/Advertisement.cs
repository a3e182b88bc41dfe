// Stands in for UnityEngine.Advertisements.Advertisement (Unity Ads).
// A plain stand-in: Initialize readies an ad on the next frame; Show plays it to the end on the next
// frame, calls back Finished and readies the next one. Showing with no ad ready calls back Failed.
// Its state lives on a hidden object, so a fresh scene starts with fresh ads.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		private static AdvertisementState state;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isShowing
		{
			get { return state != null && state.showing; }
		}

		public static void Initialize(string appId, bool testMode)
		{
			if (state == null)
			{
				GameObject go = new GameObject("UnityAds");
				Object.DontDestroyOnLoad(go);
				state = go.AddComponent<AdvertisementState>();
				state.readyNext();
			}
		}

		public static bool IsReady(string zoneId)
		{
			return state != null && state.ready;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Action<ShowResult> callback = options != null ? options.resultCallback : null;
			if (!IsReady(zoneId) || isShowing)
			{
				if (callback != null)
				{
					callback(ShowResult.Failed);
				}
				return;
			}
			AdvertisementState playing = state;
			playing.ready = false;
			playing.showing = true;
			Debug.Log("Unity Ads: playing video ad");
			playing.nextFrame(() =>
			{
				playing.showing = false;
				if (callback != null)
				{
					callback(ShowResult.Finished);
				}
				playing.readyNext();
			});
		}
	}

	/// <summary>
	/// The hidden object of Unity Ads: holds whether an ad is ready or showing, and runs work on a
	/// later frame.
	/// </summary>
	internal class AdvertisementState : MonoBehaviour
	{
		internal bool ready;
		internal bool showing;

		internal void readyNext()
		{
			this.nextFrame(() => ready = true);
		}
	}
}
