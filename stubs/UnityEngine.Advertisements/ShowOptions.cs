// Stands in for UnityEngine.Advertisements.ShowOptions (Unity Ads).
// A plain stand-in: what Advertisement.Show calls back when the ad ends.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}
}
