// Stands in for Soomla.Profile.ProfileEvents (SOOMLA Profile for Unity).
// A plain stand-in: the profile's events, raised synchronously by the stand-in.
using System;

namespace Soomla.Profile
{
	public static class ProfileEvents
	{
		public static event Action OnSoomlaProfileInitialized;
		/// <summary>provider, autoLogin, payload</summary>
		public static event Action<Provider, bool, string> OnLoginStarted;
		/// <summary>profile, autoLogin, payload</summary>
		public static event Action<UserProfile, bool, string> OnLoginFinished;
		/// <summary>provider, message, autoLogin, payload; the stand-in's login does not fail</summary>
		public static event Action<Provider, string, bool, string> OnLoginFailed;
		/// <summary>provider, autoLogin, payload; the stand-in's login is not cancelled</summary>
		public static event Action<Provider, bool, string> OnLoginCancelled;
		/// <summary>provider, action, payload</summary>
		public static event Action<Provider, SocialActionType, string> OnSocialActionFinished;
		/// <summary>provider, action, message, payload</summary>
		public static event Action<Provider, SocialActionType, string, string> OnSocialActionFailed;
		/// <summary>provider, action, payload; the stand-in's posts are not cancelled</summary>
		public static event Action<Provider, SocialActionType, string> OnSocialActionCancelled;

		internal static void invokeSoomlaProfileInitialized()
		{
			if (OnSoomlaProfileInitialized != null) {
				OnSoomlaProfileInitialized();
			}
		}

		internal static void invokeLoginStarted(Provider provider, bool autoLogin, string payload)
		{
			if (OnLoginStarted != null) {
				OnLoginStarted(provider, autoLogin, payload);
			}
		}

		internal static void invokeLoginFinished(UserProfile profile, bool autoLogin, string payload)
		{
			if (OnLoginFinished != null) {
				OnLoginFinished(profile, autoLogin, payload);
			}
		}

		internal static void invokeSocialActionFinished(Provider provider, SocialActionType action, string payload)
		{
			if (OnSocialActionFinished != null) {
				OnSocialActionFinished(provider, action, payload);
			}
		}

		internal static void invokeSocialActionFailed(Provider provider, SocialActionType action, string message, string payload)
		{
			if (OnSocialActionFailed != null) {
				OnSocialActionFailed(provider, action, message, payload);
			}
		}
	}
}
