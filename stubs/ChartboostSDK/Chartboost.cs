// Stands in for ChartboostSDK.Chartboost (Chartboost SDK for Unity), rewarded video only.
// A plain stand-in: caching readies a video on the next frame (didCacheRewardedVideo); showing plays
// it to the end on the next frame (didDisplay, then didComplete, didDismiss, didClose) and caches the
// next one, as the SDK does with auto-caching on. Its state lives on a hidden object, so a fresh
// scene starts with a fresh SDK.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		private const int reward = 1;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;

		private static ChartboostState state;

		private static ChartboostState sdk
		{
			get
			{
				if (state == null)
				{
					GameObject go = new GameObject("Chartboost");
					UnityEngine.Object.DontDestroyOnLoad(go);
					state = go.AddComponent<ChartboostState>();
				}
				return state;
			}
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			ChartboostState s = sdk;
			if (s.cached.Contains(location) || s.loading.Contains(location))
			{
				return;
			}
			s.loading.Add(location);
			s.nextFrame(() =>
			{
				s.loading.Remove(location);
				s.cached.Add(location);
				if (didCacheRewardedVideo != null)
				{
					didCacheRewardedVideo(location);
				}
			});
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return sdk.cached.Contains(location);
		}

		public static bool isAnyViewVisible()
		{
			return sdk.viewVisible;
		}

		public static void showRewardedVideo(CBLocation location)
		{
			ChartboostState s = sdk;
			if (!s.cached.Remove(location))
			{
				if (didFailToLoadRewardedVideo != null)
				{
					didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
				}
				return;
			}
			s.viewVisible = true;
			Debug.Log("Chartboost: playing rewarded video at " + location);
			if (didDisplayRewardedVideo != null)
			{
				didDisplayRewardedVideo(location);
			}
			s.nextFrame(() =>
			{
				if (didCompleteRewardedVideo != null)
				{
					didCompleteRewardedVideo(location, reward);
				}
				s.viewVisible = false;
				if (didDismissRewardedVideo != null)
				{
					didDismissRewardedVideo(location);
				}
				if (didCloseRewardedVideo != null)
				{
					didCloseRewardedVideo(location);
				}
				cacheRewardedVideo(location);
			});
		}
	}

	/// <summary>
	/// The SDK's hidden object: holds what is cached and showing, and runs work on a later frame.
	/// </summary>
	internal class ChartboostState : MonoBehaviour
	{
		internal readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
		internal readonly HashSet<CBLocation> loading = new HashSet<CBLocation>();
		internal bool viewVisible;
	}
}
