// Not a stand-in: the ad-network stand-ins' shared helper, running work on the next frame of their hidden object.
using System;
using System.Collections;
using UnityEngine;

internal static class NextFrame
{
	internal static void nextFrame(this MonoBehaviour host, Action action)
	{
		host.StartCoroutine(run(action));
	}

	private static IEnumerator run(Action action)
	{
		yield return null;
		action();
	}
}
