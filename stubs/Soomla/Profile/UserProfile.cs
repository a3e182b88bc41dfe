// Stands in for Soomla.Profile.UserProfile (SOOMLA Profile for Unity).
// A plain stand-in: the signed-in user of a provider.
namespace Soomla.Profile
{
	public class UserProfile
	{
		public Provider Provider;
		public string ProfileId;

		public UserProfile(Provider provider, string profileId)
		{
			Provider = provider;
			ProfileId = profileId;
		}
	}
}
