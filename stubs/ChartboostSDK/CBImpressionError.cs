// Stands in for ChartboostSDK.CBImpressionError (Chartboost SDK for Unity).
// A plain stand-in: why an ad could not be loaded or shown.
namespace ChartboostSDK
{
	public enum CBImpressionError
	{
		NoAdFound
	}
}
