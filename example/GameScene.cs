// The host's part of Unity's scene: the game's scene built in code, the way Unity loads it. Managers,
// the camera, the UI canvas of the popups and the screens laid out in world space where MainCamera
// moves, woken in the order of Unity's Script Execution Order setting. No game logic lives here.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static class GameScene
{
	// Where the camera waits while the game loads (MainCameraScreen.INITIAL).
	static readonly Vector3 loadingPosition = new Vector3(20.40204f, 8f, -7.80587f);

	// A screen's content sits this far in front of the camera position of that screen.
	static readonly Vector3 inFront = new Vector3(0, 0, 10);

	// The scene's root object on each screen (a level pack has one a page, named with the page number),
	// and MainCamera's field that holds the camera position of that screen (of a pack's first page).
	static readonly Dictionary<MainCameraScreen, string[]> screens = new Dictionary<MainCameraScreen, string[]>
	{
		{ MainCameraScreen.MAINMENU, new[] { "MainMenu", "menuPosition" } },
		{ MainCameraScreen.LEVELPACKSELECT, new[] { "PackSelect", "levelPackSelectPosition" } },
		{ MainCameraScreen.LEVELPACKSTANDARD, new[] { "StandardPage", "levelPackStandardPosition" } },
		{ MainCameraScreen.LEVELPACKDAILY, new[] { "DailyPage", "levelPackDailyPosition" } },
		{ MainCameraScreen.LEVELPACK1, new[] { "Pack1Page", "levelPack1Position" } },
		{ MainCameraScreen.SOCIAL, new[] { "Social", "socialPosition" } },
		{ MainCameraScreen.GAME, new[] { "Game", "levelPosition" } },
		{ MainCameraScreen.BONUS, new[] { "Bonus", "bonusLevelPosition" } },
		{ MainCameraScreen.INITIAL, new[] { "Loading" } },
	};

	// The levels of the standard pack (FREE and PREMIUM) and of pack 1, as LevelDataLoader makes them.
	const int standardLevels = 154, pack1Levels = 101, levelsAPage = 9;

	/// <summary>The name of the root object in view on that screen (for a level pack, its current page).</summary>
	public static string RootName(MainCameraScreen screen)
	{
		MainCamera.LevelPack pack;
		return MainCamera.levelPackProps.TryGetValue(screen, out pack) ? screens[screen][0] + pack.currentScreenId : screens[screen][0];
	}

	/// <summary>The root object that holds the popups and the HUD (PopUpRenderer.uiCanvas).</summary>
	public const string UICanvas = "UICanvas";

	public static void Load()
	{
		Prefabs.Register();
		Engine.SetExecutionOrder(
			typeof(Reporter),             // the log viewer first, so that it shows every entry
			typeof(DataManager),          // DataManager.instance: read in most Awakes below
			typeof(LevelDataLoader),      // the levels: DataStore, LevelButton
			typeof(Initializer),          // the pooled names: ObjectPooler, PopUpButton
			typeof(GameSessionManager),   // the PlayerStats: TimeDisplay, MovesDisplay
			typeof(TransitionHelper),     // animations started in Awake and OnEnable (LoadingBar)
			typeof(SoundManager),         // SoundControlButton
			typeof(MainCamera),           // MatManager reads MainCamera.instance
			typeof(FBManager),            // FBSignButton reads FBManager.instance
			typeof(ProgressMonitor),      // CloudDataStore's sign-in at wake reports to it
			typeof(CloudDataStore),       // DataStore waits for its sign-in
			typeof(LevelButton),          // listen before DataStore and ParseConfigManager raise level data
			typeof(TomorrowDateDisplay),
			typeof(DataStore),            // DataStore.instance: LevelPackButton, GoPremiumButton, the popups
			typeof(ParseConfigManager),
			typeof(BonusLevelHandler),    // NumberButton (pooled) and BonusMultiplierDisplay
			typeof(PlayerLevelUIManager), // its Start listens before PlayerLevelManager's Start reports the rank
			typeof(PlayerLevelManager),
			typeof(ObjectPooler),         // the prefabs' copies wake here and read the instances above
			// The back key calls its listeners in the order they subscribe: a screen's before those of the
			// screens it leads to, so that one press goes back one screen.
			typeof(QuitButton), typeof(ReturnToMenuButton), typeof(LevelPackReturnButton));

		var scene = Kit.Go("Scene", null);
		scene.SetActive(false);
		var canvas = Canvas(scene);
		MainCameraObject(scene);
		Managers(scene, canvas);
		Loading(scene);
		var menu = Menu(scene);
		var packSelect = PackSelect(scene);
		var firstPage = Pages(scene, MainCameraScreen.LEVELPACKSTANDARD, LevelType.FREE, standardLevels);
		Tutorial(firstPage, "Tap level 0");
		Pages(scene, MainCameraScreen.LEVELPACK1, LevelType.PACK1, pack1Levels);
		Daily(scene);
		Social(scene);
		var game = Game(scene);
		var bonus = Bonus(scene);

		var fte = scene.At("Managers/FTEManager").GetComponent<FTEManager>();
		fte.upButton = game.At("UpButton");
		fte.downButton = game.At("DownButton");
		fte.leftButton = game.At("LeftButton");
		fte.rightButton = game.At("RightButton");
		fte.menuButton = game.At("MenuButton");
		fte.hintButton = game.At("HintButton");
		fte.helpButton = game.At("HelpButton");
		fte.swipeObject = game.At("Swipe");
		fte.goButton = game.At("Go");
		fte.centerDisplay = game.At(Constants.centerNumberName).GetComponent<CenterDisplay>();
		fte.mainMenuParadhe = menu.At("Paradhe");
		fte.menuScreenIntruction = menu.At("Instruction");
		fte.levelPackParadhe = packSelect.At("Paradhe");
		fte.levelPackInstruction = packSelect.At("Instruction");
		fte.levelInfoParadhe = firstPage.At("Paradhe");
		fte.levelSelectInstruction = firstPage.At("Instruction");
		fte.bonusInstruction = bonus.At("Instruction");
		// the swipe hint's angles: HandAnimator places the hand by the swipe object's z rotation
		fte.swipeRightAngle = new Vector3(0, 0, 0);
		fte.swipeUpAngle = new Vector3(0, 0, 90);
		fte.swipeLeftAngle = new Vector3(0, 0, 180);
		fte.swipeDownAngle = new Vector3(0, 0, 270);

		scene.SetActive(true);
		// In the game's scene these are root objects (SkipToButton reads its page from transform.root):
		// they woke together under one root, and now stand on their own.
		while (scene.transform.childCount > 0)
			scene.transform.GetChild(0).SetParent(null);
		Object.Destroy(scene);
	}

	static GameObject Canvas(GameObject scene)
	{
		var canvas = Kit.Go(UICanvas, scene);
		var rank = Kit.Go("PlayerLevel", canvas).C<PlayerLevelUIManager>();
		rank.progressBar = Pic(rank.gameObject, "Progress");
		rank.playerLevelText = Label(rank.gameObject, "Rank");
		rank.playerLevelNumber = Label(rank.gameObject, "RankNumber");
		rank.playerLevelPoints = Label(rank.gameObject, "Points", "0");
		rank.targetLevelPoints = Label(rank.gameObject, "TargetPoints");
		rank.playerLevelVisible = Vector3.zero;
		rank.playerLevelInvisible = new Vector3(0, 6, 0);
		rank.playerLevelLevelUp = new Vector3(0, -2, 0);
		var toast = Pic(canvas, "Toast").gameObject;
		Label(toast, "Text");
		toast.SetActive(false);
		return canvas;
	}

	static void MainCameraObject(GameObject scene)
	{
		var camera = Kit.Go("Main Camera", scene, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.localPosition = loadingPosition;
		var paradhe = Pic(camera, "PreviewParadhe");
		paradhe.enabled = false;
		camera.C<MainCamera>().previewParadhe = paradhe;
	}

	static void Managers(GameObject scene, GameObject canvas)
	{
		Kit.Go("Reporter", scene, typeof(Reporter), typeof(ReporterGUI));
		var managers = Kit.Go("Managers", scene);
		foreach (var type in new[] {
			typeof(DataManager), typeof(LevelDataLoader), typeof(Initializer), typeof(ObjectPooler),
			typeof(GameSessionManager), typeof(GameStateBroadcaster), typeof(TransitionHelper), typeof(DataStore),
			typeof(CloudDataStore), typeof(ProgressMonitor), typeof(ParseConfigManager), typeof(FTEManager),
			typeof(PlayerLevelManager), typeof(LevelEndManager), typeof(MatManager), typeof(RatingHelper),
			typeof(FBManager), typeof(TwitterManager), typeof(AdManager), typeof(ChartBoostRewardedAdManager),
			typeof(UnityAdManager), typeof(VungleAdManager), typeof(PollFishManager),
			typeof(TouchDataInterpreter), typeof(TouchTaskHandler), typeof(AndroidBackButtonListener) })
			Kit.Go(type.Name, managers, type);
		var sound = Kit.Go("SoundManager", managers, typeof(SoundManager));
		// one AudioSource a sound, in AudioEnum's order
		for (int i = System.Enum.GetValues(typeof(AudioEnum)).Length; i > 0; i--)
			sound.AddComponent<AudioSource>();
		Kit.Go("PopUpRenderer", managers).C<PopUpRenderer>().uiCanvas = canvas;
		var toast = Kit.Go("ToastManager", managers).C<ToastManager>();
		toast.uiCanvas = canvas;
		toast.toastBG = canvas.At("Toast");
		toast.toastText = canvas.At("Toast/Text").GetComponent<Text>();
	}

	static void Loading(GameObject scene)
	{
		var loading = Kit.Go(screens[MainCameraScreen.INITIAL][0], scene);
		loading.transform.localPosition = loadingPosition + inFront;
		Label(loading, "Title", "Loading");
		var bar = Kit.Go("LoadingBar", loading).C<LoadingBar>();
		bar.centralImage = Pic(bar.gameObject, "Glow");
		bar.centralImageColor = Color.grey;
	}

	static GameObject Menu(GameObject scene)
	{
		var menu = ScreenRoot(scene, MainCameraScreen.MAINMENU);
		Background(menu);
		Label(menu, "Title", "Number Target");
		var buttons = menu.C<MainMenuButtons>();
		Kit.Go("PlayButton", menu).Click("onPlayButtonPressed", buttons);
		Kit.Go("SocialButton", menu).Click("onRewardsButtonPressed", buttons);
		Button<PopUpButton>(menu, "StatsButton").popUpName = PopUpButton.popUpNames.StatsPopUp;
		Button<PopUpButton>(menu, "OthersButton").popUpName = PopUpButton.popUpNames.OthersPopUp;
		var premium = Button<GoPremiumButton>(menu);
		premium.popUpName = PopUpButton.popUpNames.StorePopUp;
		premium.beforePremium = Label(premium.gameObject, "BeforePremium", "Go premium").gameObject;
		premium.afterPremium = Label(premium.gameObject, "AfterPremium", "Premium").gameObject;
		Button<QuitButton>(menu);
		Tutorial(menu, "Tap Play to start");
		return menu;
	}

	static GameObject PackSelect(GameObject scene)
	{
		var select = ScreenRoot(scene, MainCameraScreen.LEVELPACKSELECT);
		Background(select);
		PackButton(select, "StandardPackButton", MainCameraScreen.LEVELPACKSTANDARD, "Standard");
		PackButton(select, "DailyPackButton", MainCameraScreen.LEVELPACKDAILY, "Daily");
		var pack1 = PackButton(select, "Pack1Button", MainCameraScreen.LEVELPACK1, "Pack 1");
		pack1.isPaid = true;
		pack1.levelPackKey = DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID;
		var buy = Button<LevelPackBuyButton>(select);
		buy.productID = DataKey.LEVEL_PACK_1_NONCONS_PRODUCT_ID;
		buy.itemID = GameAssets.LEVEL_PACK_1_ITEM_ID;
		buy.tick = Pic(buy.gameObject, "Tick").gameObject;
		buy.buyText = Label(buy.gameObject, "BuyText", "Buy").gameObject;
		var price = Label(buy.gameObject, "Price").gameObject.C<PriceDisplay>();
		price.productId = "com.teldenor.levelpack1";
		price.numberText = price.GetComponent<Text>();
		buy.priceDisplay = price.gameObject;
		Button<ReturnToMenuButton>(select);
		Tutorial(select, "Tap Standard");
		return select;
	}

	static LevelPackButton PackButton(GameObject parent, string name, MainCameraScreen screen, string label)
	{
		var button = Button<LevelPackButton>(parent, name);
		button.levelPackScreen = screen;
		button.levelPackButton = button.GetComponent<Button>();
		Label(button.gameObject, "Text", label);
		return button;
	}

	// The pages of a level pack, nine levels a page side by side; returns the first page.
	static GameObject Pages(GameObject scene, MainCameraScreen screen, LevelType type, int levels)
	{
		int last = (levels - 1) / levelsAPage;
		GameObject first = null;
		for (int page = 0; page <= last; page++)
		{
			var root = PageAt(scene, screen, page);
			first = first ?? root;
			Background(root);
			for (int n = page * levelsAPage; n < levels && n < (page + 1) * levelsAPage; n++)
				Level(root, type, n);
			if (page > 0)
				Button<PreviousPageButton>(root);
			if (page < last)
				Button<NextPageButton>(root);
			Button<SkipToButton>(root, "SkipBackButton").type = SkipToButton.SkipType.Lower;
			Button<SkipToButton>(root, "SkipForwardButton").type = SkipToButton.SkipType.Upper;
			Button<LevelPackReturnButton>(root);
		}
		return first;
	}

	static void Daily(GameObject scene)
	{
		var page = PageAt(scene, MainCameraScreen.LEVELPACKDAILY, 0);
		Background(page);
		foreach (DelayedLevelType day in System.Enum.GetValues(typeof(DelayedLevelType)))
			Level(page, LevelType.DAILY, (int)day);
		var tomorrow = Kit.Go("TomorrowDate", page).C<TomorrowDateDisplay>();
		tomorrow.levelType = LevelType.DAILY;
		tomorrow.levelNumber = (int)DelayedLevelType.TODAY;
		tomorrow.levelText = Label(tomorrow.gameObject, "Month");
		tomorrow.levelNumberText = Label(tomorrow.gameObject, "Day");
		var availableIn = Kit.Go("AvailableIn", page).C<AvailableInDisplay>();
		availableIn.hourText = Label(availableIn.gameObject, "Hours");
		availableIn.minuteText = Label(availableIn.gameObject, "Minutes");
		availableIn.secondsText = Label(availableIn.gameObject, "Seconds");
		var refresh = Button<RefreshButton>(page);
		refresh.retryImage = Pic(refresh.gameObject, "Icon").transform;
		Button<LevelPackReturnButton>(page);
	}

	static void Level(GameObject page, LevelType type, int number)
	{
		var level = Button<LevelButton>(page, "Level" + number, "onClicked");
		level.levelType = type;
		level.levelNumber = number;
		level.background = level.gameObject.C<Image>();
		level.levelNumberText = Label(level.gameObject, "Number", number.ToString());
		var shape = level.levelNumberText.gameObject.C<LevelNumberDisplay>();
		shape.number = number;
		shape.alignment = Alignment.Center;
		level.levelText = Label(level.gameObject, "Label");
		level.starsParent = Stars(level.gameObject);
		level.lockedObject = Pic(level.gameObject, Constants.locked).gameObject;
		level.starsToUnlock = Label(level.lockedObject, "StarsToUnlock");
		level.lockedPremiumObject = Label(level.gameObject, Constants.lockedPremium, "Premium").gameObject;
		// shown by LevelButton when the level's state says so
		level.lockedObject.SetActive(false);
		level.lockedPremiumObject.SetActive(false);
	}

	// Three star Images tagged "active", which LevelButton and SocialLevelButton colour by the stars earned.
	static GameObject Stars(GameObject parent)
	{
		var stars = Kit.Go("Stars", parent);
		for (int i = 1; i <= 3; i++)
			Pic(stars, "Star" + i).gameObject.tag = Constants.activeTag;
		return stars;
	}

	static void Social(GameObject scene)
	{
		var social = ScreenRoot(scene, MainCameraScreen.SOCIAL);
		Background(social);
		// One social level a deed: liking, sharing, inviting, tweeting, sharing on Instagram.
		var unlocks = new[] { DataKey.FB_LIKED, DataKey.FB_SHARED, DataKey.FB_INVITED, DataKey.TWITTER_TWEETED, DataKey.INSTA_SHARED };
		var levels = new SocialLevelButton[unlocks.Length];
		for (int n = 0; n < unlocks.Length; n++)
		{
			levels[n] = Button<SocialLevelButton>(social, "Level" + n);
			levels[n].levelNumber = n;
			levels[n].keyToUnlock = unlocks[n];
			levels[n].starsParent = Stars(levels[n].gameObject);
			levels[n].lockedObject = Label(levels[n].gameObject, Constants.locked, "Locked").gameObject;
		}
		var like = Button<LikeButton>(social);
		like.socialLevelButton = levels[0];
		like.likeButton = like.GetComponent<Button>();
		like.tick = Pic(like.gameObject, "Tick");
		var share = Button<ShareButton>(social);
		share.socialLevelButton = levels[1];
		share.shareButton = share.GetComponent<Button>();
		share.tick = Pic(share.gameObject, "Tick");
		var invite = Button<InviteButton>(social);
		invite.socialLevelButton = levels[2];
		invite.inviteButton = invite.GetComponent<Button>();
		invite.tick = Pic(invite.gameObject, "Tick");
		var tweet = Button<TweetButton>(social);
		tweet.socialLevelButton = levels[3];
		tweet.tweetButton = tweet.GetComponent<Button>();
		tweet.tick = Pic(tweet.gameObject, "Tick");
		// greyed until the deed is done (the untick colour of the four buttons)
		foreach (var tick in new[] { like.tick, share.tick, invite.tick, tweet.tick })
			tick.color = Color.grey;
		Button<InstagramShareButton>(social).socialLevelObject = levels[4].gameObject;
		// The sign buttons switch three children tagged "switch": [0] sign in, [1] sign out, [2] the profile picture.
		// The picture displays sit on the sign buttons, which stay active, so they listen before the picture shows.
		var facebook = Button<FBSignButton>(social).gameObject;
		Signs(facebook);
		facebook.C<ProfilePicDisplay>().profilePic = facebook.At("ProfilePicture").GetComponent<Image>();
		var twitter = Button<TwitterSignButton>(social).gameObject;
		Signs(twitter);
		twitter.C<TwitterProfilePicDisplay>().profilePic = twitter.At("ProfilePicture").GetComponent<Image>();
		Button<ReturnToMenuButton>(social);
	}

	static void Signs(GameObject button)
	{
		Label(button, "SignIn", "Sign in").gameObject.tag = Constants.switchTag;
		Label(button, "SignOut", "Sign out").gameObject.tag = Constants.switchTag;
		Pic(button, "ProfilePicture").gameObject.tag = Constants.switchTag;
	}

	static GameObject Game(GameObject scene)
	{
		var game = ScreenRoot(scene, MainCameraScreen.GAME);
		Background(game);
		var center = Kit.Go(Constants.centerNumberName, game).C<CenterDisplay>();
		center.background = center.gameObject.C<Image>();
		center.centerText = Label(center.gameObject, "Number", "0");
		center.centerText.fontSize = 60;
		center.orbitTransform = Pic(center.gameObject, "Orbit").transform;
		center.speed = 1;

		var directions = new Dictionary<TouchDirection, Vector3>
		{
			{ TouchDirection.Up, new Vector3(0, 3, 0) }, { TouchDirection.Down, new Vector3(0, -3, 0) },
			{ TouchDirection.Left, new Vector3(-3, 0, 0) }, { TouchDirection.Right, new Vector3(3, 0, 0) },
		};
		foreach (var direction in directions)
		{
			var function = Kit.Go(direction.Key + "Button", game).C<FunctionButton>();
			function.transform.localPosition = direction.Value;
			function.direction = direction.Key;
			function.centerNumber = center.transform;
			function.backgroundImage = function.gameObject.C<Image>();
			function.numberText = Label(function.gameObject, "Function", "+0");
			function.numberText.fontSize = 40;
			function.bar = Pic(function.gameObject, "Bar").transform;
			function.bar.gameObject.SetActive(false);
		}

		var time = Kit.Go("Time", game).C<TimeDisplay>();
		time.background = time.gameObject.C<Image>();
		time.numberText = Label(time.gameObject, "Number", "0");
		var moves = Kit.Go("Moves", game).C<MovesDisplay>();
		moves.gameObject.Click("onClick");
		moves.background = moves.gameObject.C<Image>();
		moves.numberText = Label(moves.gameObject, "Number", "0");
		moves.movesPreview = Label(moves.gameObject, "Preview", "Moves").transform;
		moves.movesPreview.gameObject.SetActive(false);
		var target = Kit.Go("Target", game).C<TargetDisplay>();
		target.background = target.gameObject.C<Image>();
		target.numberText = Label(target.gameObject, "Number", "0");
		var level = Kit.Go("Level", game).C<LevelDisplay>();
		level.numberText = Label(level.gameObject, "Number", "0");

		var swipe = Kit.Go("Swipe", game).C<SwipeObject>();
		swipe.handObject = Pic(swipe.gameObject, "Hand").gameObject;
		swipe.handObject.C<HandAnimator>().swipeObject = swipe.gameObject;
		var hint = Button<HintButton>(game);
		hint.hintButton = hint.GetComponent<Button>();
		hint.image = hint.gameObject.C<Image>();
		hint.hintText = Label(hint.gameObject, "Count", "0");
		hint.arrow = Pic(hint.gameObject, "Arrow").transform;
		hint.arrow.gameObject.SetActive(false);
		hint.swipeObject = swipe.gameObject;
		Button<MenuButton>(game);
		var help = Button<PopUpButton>(game, "HelpButton");
		help.popUpName = PopUpButton.popUpNames.IntroScreenPopUp;
		help.gameObject.C<IntroButton>().introButton = help.GetComponent<Button>();

		var go = Pic(game, "Go").gameObject.C<GoDisplay>();
		go.background = go.GetComponent<Image>();
		go.goText = Label(go.gameObject, "Text", "Go");
		return game;
	}

	static GameObject Bonus(GameObject scene)
	{
		var bonus = ScreenRoot(scene, MainCameraScreen.BONUS);
		Background(bonus);
		var handler = bonus.C<BonusLevelHandler>();
		bonus.C<BonusLevelNumberGenerator>();
		handler.leftTarget = Target(bonus, "LeftTarget", new Vector3(-2, -3, 0));
		handler.rightTarget = Target(bonus, "RightTarget", new Vector3(2, -3, 0));
		handler.startPosition = new Vector3(0, 4, 0);
		handler.endPosition = new Vector3(0, -4, 0);
		var timer = Label(bonus, "Timer", "50").gameObject.C<BonusTimerDisplay>();
		timer.timerText = timer.GetComponent<Text>();
		handler.timerDisplay = timer;
		var multiplier = Label(bonus, "Multiplier", "1").gameObject.C<BonusMultiplierDisplay>();
		multiplier.numberText = multiplier.GetComponent<Text>();
		handler.multiplierDisplay = multiplier;
		var points = Label(bonus, "Points", "0").gameObject.C<BonusPointsDisplay>();
		points.pointsText = points.GetComponent<Text>();
		handler.pointsDisplay = points;
		var instruction = Label(bonus, "Instruction", "Swipe each number to its side");
		Pic(instruction.gameObject, "Hand").gameObject.C<BonusHandAnimator>();
		instruction.gameObject.SetActive(false);
		return bonus;
	}

	static NumberTarget Target(GameObject parent, string name, Vector3 position)
	{
		var target = Pic(parent, name).gameObject.C<NumberTarget>();
		target.transform.localPosition = position;
		target.background = target.GetComponent<Image>();
		target.numberText = Label(target.gameObject, "Rule");
		target.numberText.fontSize = 30;
		target.tickImage = Pic(target.gameObject, "Tick");
		target.wrongImage = Pic(target.gameObject, "Cross");
		return target;
	}

	// --- parts ---

	// The root of a screen's content, in front of the camera position of that screen.
	static GameObject ScreenRoot(GameObject scene, MainCameraScreen screen)
	{
		var root = Kit.Go(screens[screen][0], scene);
		root.transform.localPosition = CameraPosition(screen) + inFront;
		return root;
	}

	static GameObject PageAt(GameObject scene, MainCameraScreen screen, int page)
	{
		var root = Kit.Go(screens[screen][0] + page, scene);
		root.transform.localPosition = CameraPosition(screen) + new Vector3(MainCamera.offsetToMove * page, 0, 0) + inFront;
		return root;
	}

	static Vector3 CameraPosition(MainCameraScreen screen)
	{
		return (Vector3)typeof(MainCamera).GetField(screens[screen][1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
	}

	static void Background(GameObject screen)
	{
		var background = Kit.Go("Background", screen, typeof(SpriteRenderer), typeof(BackgroundButton), typeof(BackgroundRotator));
		background.transform.localPosition = new Vector3(0, 0, 40);
		background.GetComponent<BackgroundRotator>().rotationSpeed = 0.05f;
	}

	// The first-time guide of a screen that FTEManager shows: a dimming curtain and an instruction with a tapping hand.
	static void Tutorial(GameObject screen, string instruction)
	{
		Pic(screen, "Paradhe").gameObject.SetActive(false);
		var text = Label(screen, "Instruction", instruction).gameObject;
		Pic(text, "Hand").gameObject.C<HandTapAnimator>();
		text.SetActive(false);
	}
}
