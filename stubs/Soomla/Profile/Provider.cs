// Stands in for Soomla.Profile.Provider (SOOMLA Profile for Unity).
// A plain stand-in: the social networks the game signs in to.
namespace Soomla.Profile
{
	public enum Provider
	{
		FACEBOOK,
		TWITTER
	}
}
