// Stands in for Soomla.Profile.SoomlaProfile (SOOMLA Profile for Unity).
// A plain stand-in: login always succeeds with a local profile and is remembered in
// KeyValueStorage (a Facebook login also signs in the Facebook stand-in, FB.IsLoggedIn); a story
// is recorded in soomla-profile-posts.txt in the data folder, logged and reported finished.
// Everything is answered at once through ProfileEvents.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Soomla.Profile
{
	public static class SoomlaProfile
	{
		private const string postsFileName = "soomla-profile-posts.txt";
		private static readonly JsonSerializerOptions postOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static void Initialize()
		{
			// The Facebook provider works through the Facebook SDK, whose session outlives a restart.
			Facebook.FB.IsLoggedIn = IsLoggedIn(Provider.FACEBOOK);
			Debug.Log("Soomla Profile: initialized");
			ProfileEvents.invokeSoomlaProfileInitialized();
		}

		public static bool IsLoggedIn(Provider provider)
		{
			return KeyValueStorage.GetValue(loggedInKey(provider)) == "true";
		}

		public static void Login(Provider provider, string payload = "", object reward = null)
		{
			ProfileEvents.invokeLoginStarted(provider, false, payload);
			KeyValueStorage.SetValue(loggedInKey(provider), "true");
			if (provider == Provider.FACEBOOK) {
				Facebook.FB.IsLoggedIn = true;
			}
			UserProfile profile = new UserProfile(provider, "local-" + provider.ToString().ToLower() + "-user");
			Debug.Log("Soomla Profile: " + provider + " logged in as " + profile.ProfileId);
			ProfileEvents.invokeLoginFinished(profile, false, payload);
		}

		public static void Logout(Provider provider)
		{
			KeyValueStorage.DeleteKeyValue(loggedInKey(provider));
			if (provider == Provider.FACEBOOK) {
				Facebook.FB.IsLoggedIn = false;
			}
			Debug.Log("Soomla Profile: " + provider + " logged out");
		}

		public static void UpdateStory(Provider provider, string message, string name, string caption, string description,
			string link, string picture, string payload = "", object reward = null)
		{
			post(provider, payload, new Dictionary<string, string> {
				{"provider", provider.ToString()}, {"message", message}, {"name", name}, {"caption", caption}, {"description", description},
				{"link", link}, {"picture", picture}
			});
		}

		public static void UpdateStoryDialog(Provider provider, string message, string name, string caption, string description,
			string link, string picture, string payload = "", object reward = null)
		{
			UpdateStory(provider, message, name, caption, description, link, picture, payload, reward);
		}

		private static void post(Provider provider, string payload, Dictionary<string, string> story)
		{
			if (!IsLoggedIn(provider)) {
				ProfileEvents.invokeSocialActionFailed(provider, SocialActionType.UPDATE_STORY, "not logged in", payload);
				return;
			}
			string line = JsonSerializer.Serialize(story, postOptions);
			File.AppendAllText(Path.Combine(Engine.DataPath, postsFileName), line + "\n");
			Debug.Log("Soomla Profile: story posted " + line);
			ProfileEvents.invokeSocialActionFinished(provider, SocialActionType.UPDATE_STORY, payload);
		}

		private static string loggedInKey(Provider provider)
		{
			return "soomla.profile." + provider + ".loggedIn";
		}
	}
}
