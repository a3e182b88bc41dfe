// Stands in for the Vungle Unity plugin's Vungle class (its events).
// A plain stand-in: the events VungleAndroid raises as an ad is cached and played.
using System;

public static class Vungle
{
	public static event Action onAdStartedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	internal static void adStarted()
	{
		if (onAdStartedEvent != null)
		{
			onAdStartedEvent();
		}
	}

	internal static void adViewed(double watched, double length)
	{
		if (onAdViewedEvent != null)
		{
			onAdViewedEvent(watched, length);
		}
	}

	internal static void cachedAdAvailable()
	{
		if (onCachedAdAvailableEvent != null)
		{
			onCachedAdAvailableEvent();
		}
	}
}
