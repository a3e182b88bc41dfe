/*
 * Exercises the social screen: Facebook sign-in, like, share and invite, Twitter sign-in and
 * tweet, the premium news post, and the social levels these deeds unlock. Results are checked in
 * three places: the screen text from show, the bool flags in saved data, and the posts file read
 * from the test data folder. find searches every root object, inactive children included, and
 * throws when nothing matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>Facebook, Twitter and the social levels their deeds unlock.</summary>
public class SocialTests : GameTest
{
	void openSocialScreen()
	{
		Run("tap English");
		Run("tap SocialButton");
		Run("wait 5");
		Run("tap ReturnButton");
	}

	static T find<T>() where T : Component =>
		Engine.RootObjects.SelectMany(root => root.GetComponentsInChildren<T>(true)).First();

	string posts() => File.ReadAllText(Path.Combine(dataDir, "soomla-profile-posts.txt"));

	static bool saved(DataKey key) => DataManager.instance.getData<bool>(key);

	[Fact]
	public void facebookSignInLikeAndShareUnlockTheirLevels()
	{
		openSocialScreen();
		Assert.Contains("[Social/LikeButton] (off)", Run("show"));
		Run("tap FBSignButton");
		string signedIn = Run("show");
		Assert.Contains("Social/FBSignButton/SignOut = Sign out", signedIn);
		Assert.DoesNotContain("[Social/LikeButton] (off)", signedIn);
		// Signing in loads the profile picture into its sprite.
		Assert.NotNull(find<ProfilePicDisplay>().profilePic.sprite);
		// the cloud save that a win or a purchase makes, from before the like
		CloudDataStore.instance.saveState(DataManager.instance.getMap());

		Run("tap LikeButton");
		Run("tap ConfirmLikeButton");
		string likes = null;
		// Asks the Facebook API for the likes and checks that the game's page is among them.
		FB.API("me/og.likes", HttpMethod.GET, result => likes = result.Text);
		Assert.Contains("\"title\":\"Number Target\"", likes);
		Assert.True(saved(DataKey.FB_LIKED));
		Assert.Equal(Color.white, find<LikeButton>().tick.color);

		Run("tap ShareButton");
		// Sharing writes a post with the caption and link and saves FB_SHARED; social levels 0 and
		// 1 are then open while level 2 stays locked.
		Assert.Contains("\"caption\":\"Here's an awesome game I found!\",\"description\":\"\",\"link\":\"http://goo.gl/iowZ3L\"", posts());
		Assert.True(saved(DataKey.FB_SHARED));
		string shown = Run("show");
		Assert.DoesNotContain("Social/Level0/Locked", shown);
		Assert.DoesNotContain("Social/Level1/Locked", shown);
		Assert.Contains("Social/Level2/Locked", shown);

		// The like is kept over the older cloud save, and as Facebook keeps it: signing in again after a restart finds it.
		Start();
		Run("tap SocialButton");
		Assert.DoesNotContain("Social/Level0/Locked", Run("show"));
		// Tapping the sign button while signed in signs out, which turns the like button off;
		// signing in again finds the like and keeps level 0 open.
		Run("tap FBSignButton");
		string signedOut = Run("show");
		Assert.Contains("Social/FBSignButton/SignIn = Sign in", signedOut);
		Assert.Contains("[Social/LikeButton] (off)", signedOut);
		Run("tap FBSignButton");
		Assert.DoesNotContain("Social/Level0/Locked", Run("show"));
	}

	[Fact]
	public void inviteSucceedsWithFiveFriendsPickedAndFailsWithFewer()
	{
		openSocialScreen();
		Run("tap FBSignButton");
		// With four friends picked the invite fails, leaving no flag, no white tick and level 2
		// still locked; five is the count the test shows succeeding.
		FB.PickFriends = 4;
		Run("tap InviteButton");
		Assert.False(saved(DataKey.FB_INVITED));
		Assert.NotEqual(Color.white, find<InviteButton>().tick.color);
		Assert.Contains("Social/Level2/Locked", Run("show"));

		FB.PickFriends = 5;
		Run("tap InviteButton");
		Assert.True(saved(DataKey.FB_INVITED));
		Assert.Equal(Color.white, find<InviteButton>().tick.color);
		Assert.DoesNotContain("Social/Level2/Locked", Run("show"));
	}

	[Fact]
	public void thePremiumNewsSignsInToFacebookAndPostsOnceBought()
	{
		// the news is offered by the purchase itself, so this test buys too
		SoomlaStore.Market = new PayingMarket();
		Run("tap English");
		Run("tap PlayButton");
		Run("tap DailyPackButton");
		Run("tap Level1");
		Run("tap GoPremiumButton");
		Run("tap BuyPremiumButton");
		Assert.Contains("[PremiumLockedPopUp/SharePremiumButton]", Run("show"));
		Run("tap SharePremiumButton");
		// No sign-in came before, so the share button signs in to Facebook itself and then posts.
		Assert.True(FBManager.instance.signedIn);
		Assert.Contains("\"name\":\"Google Play - Number Target\",\"caption\":\"I bought the premium license", posts());
	}

	[Fact]
	public void twitterSignInTweetsThePromotionAndUnlocksItsLevel()
	{
		openSocialScreen();
		Assert.Contains("[Social/TweetButton] (off)", Run("show"));
		Run("tap TwitterSignButton");
		Assert.Contains("Social/TwitterSignButton/SignOut = Sign out", Run("show"));
		Assert.NotNull(find<TwitterProfilePicDisplay>().profilePic.sprite);

		Run("tap TweetButton");
		Run("tap ConfirmTweetButton");
		// The tweet text carries the store link from Constants, and the saved flag then unlocks
		// social level 3.
		Assert.Contains("{\"provider\":\"TWITTER\",\"message\":\"Reach the target in Number Target! Get it at " + Constants.googlePlayLink + " #numbertarget", posts());
		Assert.True(saved(DataKey.TWITTER_TWEETED));
		Assert.DoesNotContain("Social/Level3/Locked", Run("show"));

		// Tapping the sign button again signs out and turns the tweet button off.
		Run("tap TwitterSignButton");
		string signedOut = Run("show");
		Assert.Contains("Social/TwitterSignButton/SignIn = Sign in", signedOut);
		Assert.Contains("[Social/TweetButton] (off)", signedOut);
	}

	[Fact]
	public void anUnlockedSocialLevelPlaysPostsItsStarsAndReturnsToTheSocialScreen()
	{
		startPastTheTutorial();
		openSocialScreen();
		// Level 0 is still locked, so tapping it leaves the social screen in view.
		Run("tap Level0");
		Assert.Contains("screen: SOCIAL", Run("show"));

		Run("tap FBSignButton");
		Run("tap LikeButton");
		Run("tap ConfirmLikeButton");
		Run("tap Level0");
		Run("tap PlayLevelButton");
		Run("wait 5");
		// These six swipes win the level with three stars, which are kept as its best.
		foreach (string direction in new[] { "up", "down", "up", "left", "down", "right" })
			Run("swipe " + direction);
		Run("wait 3");
		Assert.Contains("popups: GameWinPopUp", Run("show"));
		Assert.Equal(3, GenericLevel.getLevel(LevelType.SOCIAL + "_0").getMaxStarsEarnt());

		// Sharing posts the star count and level number, and quitting returns to the social
		// screen.
		Run("tap ShareLevelFBButton");
		Assert.Contains("\"message\":\"I just got 3 stars on level 0!\"", posts());
		Run("tap QuitToLevelMenuButton");
		Assert.Contains("screen: SOCIAL", Run("show"));
	}
}
