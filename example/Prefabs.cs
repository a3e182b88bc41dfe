// The host's part of Unity's prefab assets: the prefabs that Initializer pools, built in code and registered
// under Constants.PREFABPATH + name, where ObjectPooler loads and clones them. No game logic lives here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static class Prefabs
{
	public static void Register()
	{
		PopUpHolder();
		Menu();
		Store();
		GameWin();
		GameLost();
		BuyUndos();
		Confirm<ConfirmLikeButton>(Constants.confirmLike);
		Confirm<ConfirmShareButton>(Constants.confirmShare);
		PremiumLocked();
		Rate();
		Confirm<ConfirmTweetButton>(Constants.confirmTweet);
		Stats();
		Others();
		Language();
		Intro(Constants.introScreen, "Swipe up, down, left or right to apply that side's operation to the number in the middle. Reach the target before the time runs out: the fewer moves, the more stars.");
		Intro(Constants.socialIntro, "Like, share, invite, tweet or share on Instagram: each unlocks a social level.");
		LevelInfo();
		BonusLevelInfo();
		DailyPremium();
		Internet();
		HintRetry();
		StarsNeeded();
		NumberDisplayButton();
		StarParticle();
		Toast();
		Fonts();
	}

	// Holds one popup under Container, over two background Images that PopUpHolder switches.
	static void PopUpHolder()
	{
		var holder = Prefab(Constants.popUpHolder);
		Pic(holder, Constants.background);
		Pic(holder, Constants.background1);
		Kit.Go(Constants.container, holder);
		holder.C<PopUpHolder>();
	}

	// The pause menu of a level (MenuButton).
	static void Menu()
	{
		var pop = PopUp(Constants.menu);
		Button<ReturnButton>(pop);
		Button<MenuRetryButton>(pop);
		Button<QuitToLevelMenuButton>(pop).destroyPopUp = true;
		Button<QuitToMenuButton>(pop);
		Sound(pop);
	}

	static void Store()
	{
		var pop = PopUp(Constants.store);
		Price(Button<BuyPremiumButton>(pop), "com.teldenor.premium");
		BuyUndosButtons(pop);
		Price(Button<NoAdsButton>(pop), "com.teldenor.noads");
		var restore = Button<RestorePurchasesButton>(pop);
		restore.restoreButton = restore.GetComponent<Button>();
		Button<ReturnButton>(pop);
	}

	static void GameWin()
	{
		var pop = PopUp(Constants.gameWin);
		var message = Label(pop, "Message").gameObject.C<LevelCompletedDisplay>();
		message.levelCompletedText = message.GetComponent<Text>();

		var stars = Kit.Go("Stars", pop).C<StarDisplay>();
		stars.starSymbols = new List<GameObject>();
		stars.starParticles = new List<UIParticleEmitter>();
		for (int i = 1; i <= 3; i++)
		{
			stars.starSymbols.Add(Label(stars.gameObject, "Star" + i, "★").gameObject);
			stars.starParticles.Add(Sparkle(stars.gameObject, "Sparkle" + i));
		}

		var points = Label(pop, "Points").gameObject.C<PointsDisplay>();
		points.pointsText = points.GetComponent<Text>();

		// NextButton, PreviousButton and NextPremiumButton close the popup two levels up.
		var navigation = Kit.Go("Navigation", pop);
		var previous = Button<PreviousButton>(navigation);
		previous.previousButton = previous.GetComponent<Button>();
		var next = Button<NextButton>(navigation);
		next.nextButton = next.GetComponent<Button>();
		next.lockImage = Label(next.gameObject, "Lock", "Locked").gameObject;
		next.starsParent = Pic(next.gameObject, "StarsToUnlock").gameObject;
		next.starsText = Label(next.starsParent, "Count");
		var nextPremium = Button<NextPremiumButton>(navigation);
		nextPremium.lockImage = Label(nextPremium.gameObject, "Lock", "Locked").gameObject;

		Button<MenuRetryButton>(pop);
		Button<QuitToLevelMenuButton>(pop).destroyPopUp = true;
		Button<QuitToMenuButton>(pop);
		var share = Button<ShareLevelFBButton>(pop);
		share.shareButton = share.GetComponent<Button>();
		share.tick = Pic(share.gameObject, "Tick");
	}

	static void GameLost()
	{
		var pop = PopUp(Constants.gameLose);
		Button<MenuRetryButton>(pop);
		Button<QuitToLevelMenuButton>(pop).destroyPopUp = true;
		Button<QuitToMenuButton>(pop);
	}

	// Offered by HintButton when no hints are left.
	static void BuyUndos()
	{
		var pop = PopUp(Constants.buyUndos);
		Hints(pop);
		BuyUndosButtons(pop);
		Button<FreeHintButton>(pop);
		Button<ReturnButton>(pop);
	}

	// A popup with its confirming button and a ReturnButton.
	static void Confirm<T>(string name) where T : MonoBehaviour
	{
		var pop = PopUp(name);
		Button<T>(pop);
		Button<ReturnButton>(pop);
	}

	static void PremiumLocked()
	{
		var pop = PopUp(Constants.premiumLocked);
		// The two "switch" children: [0] shows without the licence, [1] with it.
		Label(pop, "Locked", "Premium levels are locked.").gameObject.tag = Constants.switchTag;
		Label(pop, "Unlocked", "You own the premium licence.").gameObject.tag = Constants.switchTag;
		var buy = Button<BuyPremiumButton>(pop);
		Price(buy, "com.teldenor.premium");
		var share = Button<SharePremiumButton>(pop);
		Button<ReturnButton>(pop);
		var display = pop.C<PremiumPopUpDisplay>();
		display.goPremiumButton = buy.gameObject;
		display.sharePremiumNewsButton = share.gameObject;
	}

	static void Rate()
	{
		var pop = PopUp(Constants.rateGame);
		Button<RateButton>(pop);
		Button<NeverRateButton>(pop);
		Button<ReturnButton>(pop, Constants.laterButton);
	}

	static void Stats()
	{
		var pop = PopUp(Constants.stats);
		var stars = Label(pop, "Stars").gameObject.C<InventoryStarsDisplay>();
		stars.numberText = stars.GetComponent<Text>();
		Hints(pop);
		var leaderboard = Button<LeaderBoardButton>(pop);
		leaderboard.leaderboardButton = leaderboard.GetComponent<Button>();
		var daily = Button<DailyLeaderBoardButton>(pop);
		daily.leaderboardButton = daily.GetComponent<Button>();
		var medals = Button<MedalsButton>(pop);
		medals.medalsButton = medals.GetComponent<Button>();
		Button<ReturnButton>(pop);
	}

	// Settings: language, sound, notifications, Play Games sign-in, restoring purchases.
	static void Others()
	{
		var pop = PopUp(Constants.others);
		Button<PopUpButton>(pop, "ChangeLanguageButton").popUpName = PopUpButton.popUpNames.LanguagePopUp;
		Sound(pop);
		Notify(pop, "DailyNotifyButton", Constants.subscribeDailyTag);
		Notify(pop, "StandardNotifyButton", Constants.subscribeStandardTag);
		var sign = Button<SignButton>(pop);
		sign.signInObject = Label(sign.gameObject, "SignIn", "Sign in").gameObject;
		sign.signOutObject = Label(sign.gameObject, "SignOut", "Sign out").gameObject;
		var restore = Button<RestorePurchasesButton>(pop);
		restore.restoreButton = restore.GetComponent<Button>();
		Button<ReturnButton>(pop);
	}

	// One LanguageButton a language of src/Resources/Languages.
	static void Language()
	{
		var pop = PopUp(Constants.language);
		foreach (var language in new[] { "en:English", "ja:Japanese" })
		{
			var parts = language.Split(':');
			var button = Button<LanguageButton>(pop, parts[1]);
			button.languageCode = parts[0];
			button.selectedImage = button.gameObject.C<Image>();
		}
	}

	// The preview of the current level before it starts. Saved inactive, as is BonusLevelInfo: the pooled
	// copies then wake when first shown, once there is a current level (and a PlayerLevelUIManager) to read.
	static void LevelInfo()
	{
		var pop = PopUp(Constants.levelInfo);
		pop.SetActive(false);
		var color = pop.C<LevelInfoColor>();
		color.background = Pic(pop, "Background");
		color.originalColor = Color.white;
		color.premiumColor = Color.red;
		var level = Label(pop, "Level").gameObject.C<LevelPreviewDisplay>();
		level.levelText = level.GetComponent<Text>();
		var initial = Label(pop, "Initial").gameObject.C<InitialPreviewDisplay>();
		initial.initialText = initial.GetComponent<Text>();
		var target = Label(pop, "Target").gameObject.C<TargetPreviewDisplay>();
		target.targetText = target.GetComponent<Text>();
		// starParameter indexes the level's star segments: 0 holds the moves for three stars.
		for (int stars = 3; stars >= 1; stars--)
		{
			var moves = Pic(pop, "MovesFor" + stars + "Stars").gameObject.C<MovesPreviewDisplay>();
			moves.starParameter = 3 - stars;
			moves.movesBackground = moves.GetComponent<Image>();
			moves.starBackground = Pic(moves.gameObject, "Star");
			moves.movesText = Label(moves.gameObject, "Moves");
			moves.originalStarColor = moves.originalMoveColor = Color.grey;
			moves.markedStarColor = moves.markedMoveColor = Color.green;
			moves.premiumStarColor = moves.premiumMoveColor = Color.red;
		}
		Button<PlayLevelButton>(pop);
		Button<QuitToLevelMenuButton>(pop).destroyPopUp = true;
	}

	static void BonusLevelInfo()
	{
		var pop = PopUp(Constants.bonusLevelInfo);
		pop.SetActive(false);
		var activator = pop.C<BonusButtonActivator>();
		activator.playButton = Button<BonusPlayButton>(pop).gameObject;
		activator.returnButton = Button<BonusLevelReturnButton>(pop).gameObject;
	}

	// A locked premium daily level: watch a video for it, or go premium.
	static void DailyPremium()
	{
		var pop = PopUp(Constants.dailyPremium);
		Button<WatchAdButton>(pop).adType = AdManager.AdType.Video;
		var premium = Button<GoPremiumButton>(pop);
		premium.popUpName = PopUpButton.popUpNames.PremiumLockedPopUp;
		premium.beforePremium = Label(premium.gameObject, "BeforePremium", "Go premium").gameObject;
		premium.afterPremium = Label(premium.gameObject, "AfterPremium", "Premium").gameObject;
		Button<ReturnButton>(pop);
	}

	// Closes itself after a second.
	static void Internet()
	{
		var pop = PopUp(Constants.internet);
		Label(pop, "Message", "No internet connection.").gameObject.C<InternetPopUpDestroyer>();
	}

	// How to play (opened by the tutorial and the help button) and the social screen's intro.
	static void Intro(string name, string text)
	{
		var pop = PopUp(name);
		Label(pop, "Message", text);
		Button<ReturnButton>(pop);
	}

	// HintButton found no path from the current number.
	static void HintRetry()
	{
		var pop = PopUp(Constants.hintRetry);
		Button<MenuRetryButton>(pop);
		Button<ReturnButton>(pop);
	}

	static void StarsNeeded()
	{
		var pop = PopUp(Constants.starsNeeded);
		var stars = Label(pop, "Stars").gameObject.C<StarsNeededTextUpdater>();
		stars.starsNeededText = stars.GetComponent<Text>();
		Button<ReturnButton>(pop);
	}

	// A number of the bonus round, swiped after a drag begins on it.
	static void NumberDisplayButton()
	{
		var number = Prefab(Constants.numberDisplayButton);
		number.C<NumberButton>().numberText = Label(number, "Number");
	}

	static void StarParticle()
	{
		var particle = Prefab(Constants.starParticle).C<Particle>();
		particle.particleImage = particle.gameObject.C<Image>();
		particle.rigidbody2d = particle.gameObject.C<Rigidbody2D>();
	}

	// ToastManager's toast over a host object: a background with the Text it writes.
	static void Toast()
	{
		var toast = Prefab(Constants.toast);
		toast.C<Image>();
		Label(toast, "Text");
	}

	// The default font that TextLanguageHandler loads from Resources (the Kannada one only serves a language not shipped).
	static void Fonts()
	{
		Resources.Register(Constants.fontsPath + "default", new Font());
	}

	// --- parts ---

	// The prefab root is registered before anything is built on it, so nothing on it wakes.
	static GameObject Prefab(string name)
	{
		var go = Kit.Go(name, null);
		Resources.Register(Constants.PREFABPATH + name, go);
		return go;
	}

	static GameObject PopUp(string name)
	{
		return Prefab(name + Constants.popUpPostFix);
	}

	static void Price(MonoBehaviour button, string productId)
	{
		var price = Label(button.gameObject, "Price").gameObject.C<PriceDisplay>();
		price.productId = productId;
		price.numberText = price.GetComponent<Text>();
	}

	static void BuyUndosButtons(GameObject pop)
	{
		foreach (int undos in new[] { 20, 50 })
		{
			var buy = Button<BuyXUndosButton>(pop, "Buy" + undos + "UndosButton");
			buy.numberOfUndos = undos;
			Price(buy, "com.teldenor." + undos + "undos");
		}
	}

	static void Hints(GameObject pop)
	{
		var hints = Label(pop, "Hints").gameObject.C<InventoryHintsDisplay>();
		hints.numberText = hints.GetComponent<Text>();
	}

	// SoundControlButton shows its volume level (0 to 2) by two "switch" children.
	static void Sound(GameObject pop)
	{
		var sound = Button<SoundControlButton>(pop);
		Label(sound.gameObject, "Volume1", "on").gameObject.tag = Constants.switchTag;
		Label(sound.gameObject, "Volume2", "on").gameObject.tag = Constants.switchTag;
	}

	static void Notify(GameObject pop, string name, string tag)
	{
		var notify = Button<NotifyButton>(pop, name);
		notify.oSTag = tag;
		notify.tickMark = Label(notify.gameObject, "Tick", "on").gameObject;
		notify.wrongMark = Label(notify.gameObject, "Cross", "off").gameObject;
	}

	// A looping emitter of StarParticles that StarDisplay turns on for each star earned.
	static UIParticleEmitter Sparkle(GameObject parent, string name)
	{
		var emitter = Kit.Go(name, parent).C<UIParticleEmitter>();
		emitter.isLooped = true;
		emitter.particlePrefabName = Constants.starParticle;
		emitter.randomDirection = true;
		emitter.numberOfParticles = 30;
		emitter.emissionRate = 1;
		emitter.speed = 2;
		emitter.gravityScale = 1;
		emitter.particleLifetime = 1;
		emitter.size = Vector3.one;
		return emitter;
	}
}
