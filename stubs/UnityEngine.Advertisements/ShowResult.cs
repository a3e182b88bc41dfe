// Stands in for UnityEngine.Advertisements.ShowResult (Unity Ads).
// A plain stand-in: how a shown ad ended.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}
