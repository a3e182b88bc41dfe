// Stands in for Soomla.Profile.SocialActionType (SOOMLA Profile for Unity).
// A plain stand-in: the social actions the game performs.
namespace Soomla.Profile
{
	public enum SocialActionType
	{
		UPDATE_STORY
	}
}
