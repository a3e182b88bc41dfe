/// <summary>
/// Contract for an ad provider: setup, showing, hiding and status queries.
/// </summary>
public interface IAdManager
{
	void initialize ();

	bool showAd ();

	bool hideAd ();

	bool isAdAvailable ();

	bool isAdShowing ();

	AdManager.AdType getAdType ();
}
