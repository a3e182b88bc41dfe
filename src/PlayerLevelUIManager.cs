/*
 * Drives the player-rank panel, which shows a progress bar, the rank name and index, the current
 * points and the next rank's threshold. PlayerLevelManager events feed it. initializeUI sets the
 * panel instantly. Points gains and rank-ups each activate the object and start a coroutine chain
 * that moves the panel in, animates the bar and counter, and moves it out after two seconds.
 * PlayerLevel values double as point thresholds, so casting one to int gives the points where that
 * rank begins. The tween lists are built once in Start and retargeted with setTarget before each
 * run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerLevelUIManager : MonoBehaviour {

	/// <summary>
	/// Only the first instance to run Start sets this and subscribes to the events; any later
	/// instance does nothing.
	/// </summary>
	public static PlayerLevelUIManager instance;
	
	/// <summary>
	/// These are POSITION tween targets: the on-screen slot, the hidden slot, and the spot the
	/// panel moves to while it is enlarged during a rank increase.
	/// </summary>
	public Vector3 playerLevelVisible;
	public Vector3 playerLevelInvisible;
	public Vector3 playerLevelLevelUp;
	
	/// <summary>
	/// This becomes true once the show tween finishes and false when hiding starts; nothing in this
	/// class reads it.
	/// </summary>
	public bool visible;

	public Image progressBar;

	public Text playerLevelText;
	public Text playerLevelNumber;
    public Text playerLevelPoints;
    public Text targetLevelPoints;

    /// <summary>
    /// This is the cached rank state that points events use. A null nextLevel means the top rank,
    /// where the bar stays empty and the target text shows ∞. Only initializeUI and the end of
    /// levelUpEventAnimator write these levels.
    /// </summary>
    private PlayerLevel currentLevel;
    private PlayerLevel? nextLevel;
    private long currentPoints;

    /// <summary>
    /// These tween descriptions are built once and retargeted before each use.
    /// rankIncreaseAnimation holds a scale entry and a position entry, both applied to the panel's
    /// own transform.
    /// </summary>
    private List<TransitionData> rankIncreaseAnimation;
    private List<TransitionData> playerTextAnimation;
    private List<TransitionData> playerNumberAnimation;
    private List<TransitionData> stateAnimation;
    private List<TransitionData> pointsIncreaseAnimation;

    /// <summary>
    /// This is the character count at which the rank name keeps originalFontSize; longer names
    /// shrink in proportion in playerLevelTextChangeHandler.
    /// </summary>
    private float originalPlayerLevelTextLength = 14.0f;
    /// <summary>
    /// These are the half-size and 1.5x scales of the rank text and number, derived from their
    /// starting scales in initializeVariables.
    /// </summary>
    private Vector3 smallTextVector;
    private Vector3 smallNumberVector;

    private Vector3 bigTextVector;
    private Vector3 bigNumberVector;

    /// <summary>
    /// The starting font size and scales are captured before any tween runs, so the pulses can
    /// return the text and number to them.
    /// </summary>
    private float originalFontSize;
    private Vector3 originalTextVector;
    private Vector3 originalNumberVector;
    private Vector3 rankIncreaseVector;

    // Use this for initialization
	void Start () {
		// The guard stops a second copy from subscribing twice. initializeVariables must run
		// before initializeAnimationData because the tween entries are built from the vectors it
		// computes. The object then hides until an event reactivates it.
		if (instance == null){
			instance = this;
			PlayerLevelManager.levelUpTrigger += handlePlayerLevelUpEvent;
            PlayerLevelManager.pointsIncreaseEvent += handlePointsIncreaseEvent;
            PlayerLevelManager.uiInitializeEvent += initializeUI;
            initializeVariables();
            initializeAnimationData();
            gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// The first constructor argument of each entry is only an initial target, since every list is
    /// retargeted before use. The points entry targets the playerLevelPoints Text with a numeric
    /// start value instead of a vector.
    /// </summary>
    private void initializeAnimationData() {
        
        rankIncreaseAnimation = new List<TransitionData>(2) {
                    new TransitionData(rankIncreaseVector, transform, transform.GetInstanceID(),
                                    TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.SCALE,20.0f,10,TransitionCurve.Smooth),
                    new TransitionData(playerLevelLevelUp, transform, transform.GetInstanceID(),
                                    TransitionTurnBackType.NONE, transform.GetInstanceID().ToString(), TransitionType.POSITION,20.0f,10,TransitionCurve.Smooth)
                };

        playerTextAnimation = new List<TransitionData>(1) {
                    new TransitionData(smallTextVector, playerLevelText.transform, playerLevelText.GetInstanceID(),
                                    TransitionTurnBackType.NONE, playerLevelText.GetInstanceID().ToString(), TransitionType.SCALE,5, 10, TransitionCurve.Smooth),
                };

        playerNumberAnimation = new List<TransitionData>(1) {
                    new TransitionData(smallNumberVector, playerLevelNumber.transform, playerLevelNumber.GetInstanceID(),
                                    TransitionTurnBackType.NONE, playerLevelNumber.GetInstanceID().ToString(), TransitionType.SCALE,5, 10, TransitionCurve.Smooth),
                };

        stateAnimation = new List<TransitionData>(1) {
                    new TransitionData(playerLevelVisible, this.transform, gameObject.GetInstanceID(),
                                    TransitionTurnBackType.NONE, gameObject.GetInstanceID().ToString(), TransitionType.POSITION,20.0f, 10, TransitionCurve.Smooth),
                };

        pointsIncreaseAnimation = new List<TransitionData>(1) {
                    new TransitionData (0, playerLevelPoints, playerLevelPoints.GetInstanceID(),TransitionTurnBackType.NONE, progressBar.GetInstanceID().ToString(),
                                                            1.0f, 10, TransitionCurve.Smooth)
                };

    }

    /// <summary>
    /// Each scale uses only the x component of the current scale, so a non-uniform starting scale
    /// becomes uniform in x and y with z fixed at 1. For example, a text scale of 2 gives a small
    /// scale of 1 and a big scale of 3.
    /// </summary>
    private void initializeVariables() {

        float playerLevelTextScale = playerLevelText.transform.localScale.x;
        float playerLevelNumberScale = playerLevelNumber.transform.localScale.x;
        originalFontSize = playerLevelText.fontSize;
        
        originalTextVector = playerLevelText.transform.localScale;
        originalNumberVector = playerLevelNumber.transform.localScale;
        float smallerPlayerLevelTextScale = 0.5f * playerLevelTextScale;
        float smallerPlayerLevelNumberScale = 0.5f * playerLevelNumberScale;
        float biggerPlayerLevelTextScale = 1.5f * playerLevelTextScale;
        float biggerPlayerLevelNumberScale = 1.5f * playerLevelNumberScale;

        smallTextVector = new Vector3(smallerPlayerLevelTextScale, smallerPlayerLevelTextScale,1);
        smallNumberVector = new Vector3(smallerPlayerLevelNumberScale, smallerPlayerLevelNumberScale,1);

        bigTextVector = new Vector3(biggerPlayerLevelTextScale, biggerPlayerLevelTextScale,1);
        bigNumberVector = new Vector3(biggerPlayerLevelNumberScale, biggerPlayerLevelNumberScale,1);
        // This is a fixed 1.3x enlargement of the whole panel during a rank increase, independent
        // of the text scales.
        rankIncreaseVector = new Vector3(1.3f,1.3f,1);

    }
	
	/// <summary>
	/// Sets the panel with no tweens from the rank data PlayerLevelManager supplies. With no next
	/// level, the bar is emptied.
	/// </summary>
	void initializeUI(PlayerLevel currentLevel, PlayerLevel? nextLevel, long points){
        this.currentLevel = currentLevel;
		float fillAmount = 0;
        if (nextLevel.HasValue)
        {
            this.nextLevel = nextLevel.Value;
            fillAmount = getFillAmount(currentLevel, nextLevel.Value, points);
        }
        currentPoints = points;
        progressBar.fillAmount = fillAmount;
		playerLevelTextChangeHandler(currentLevel);
        // The displayed number is PlayerLevelManager's rank index, not the threshold value of
        // currentLevel.
        playerLevelNumber.text = PlayerLevelManager.instance.getRankIndex().ToString();
        playerLevelPoints.text = currentPoints.ToString();
		targetNumberTextChangeHandler(nextLevel);
	}

    void handlePointsIncreaseEvent(long points)
    {
        // The object must be active before StartCoroutine, because Unity refuses to start a
        // coroutine on an inactive object.
        gameObject.SetActive(true);
        StartCoroutine(pointIncreaseAnimator(points));
    }

    /// <summary>
    /// The fill target comes from the cached levels before any wait. The first delay is 240 times
    /// the current frame time, which is about four seconds at 60 frames per second. The steps run
    /// in this order: show, animate the bar and counter, update the cached points and target text,
    /// then hide after two seconds.
    /// </summary>
    private IEnumerator pointIncreaseAnimator(long points)
    {
        float fillAmount = getFillAmount(currentLevel, nextLevel, points);
        yield return new WaitForSeconds(Time.deltaTime * 240);
        yield return StartCoroutine(showPlayerUIObject());
        yield return StartCoroutine(increaseBarAngleAndCounter(fillAmount, points));
        currentPoints = points;
        targetNumberTextChangeHandler(nextLevel);
        yield return StartCoroutine(waitAndHidePlayerUIObject(2));
    }

    void handlePlayerLevelUpEvent(PlayerLevel currentPlayerLevel, PlayerLevel? nextPlayerLevel)
    {
        gameObject.SetActive(true);
        StartCoroutine(levelUpEventAnimator(currentPlayerLevel, nextPlayerLevel));
    }

    /// <summary>
    /// The stored points are read first. The bar then fills to 1 while the counter climbs to the
    /// new rank's threshold, and the rank animation plays. If a further rank exists, the bar
    /// refills from zero to the share of the new range; for example, thresholds 300 and 600 with
    /// 450 points give 0.5. The cached levels change only at the end, so points events arriving
    /// mid-sequence still use the old pair.
    /// </summary>
    private IEnumerator levelUpEventAnimator(PlayerLevel currentPlayerLevel, PlayerLevel? nextPlayerLevel)
    {
        long points = DataStore.instance.getItem(DataKey.POINTS_CURRENCY_ID);
        yield return new WaitForSeconds(Time.deltaTime * 240);
        yield return StartCoroutine(showPlayerUIObject());
        // Here the counter target is the new rank's own threshold, cast from the enum.
        yield return StartCoroutine(increaseBarAngleAndCounter(1, (int)currentPlayerLevel));
        currentPoints = (int)currentPlayerLevel;
        yield return StartCoroutine(rankIncreaseAnimator(currentPlayerLevel, nextPlayerLevel));
        if (nextPlayerLevel.HasValue)
        {
            float fillAmount = getFillAmount(currentPlayerLevel, nextPlayerLevel.Value, points);
            yield return StartCoroutine(increaseBarAngleAndCounter(fillAmount, points));
            currentPoints = points;
        }
        this.nextLevel = nextPlayerLevel;
        this.currentLevel = currentPlayerLevel;
        yield return StartCoroutine(waitAndHidePlayerUIObject(2));

    }

    /// <summary>
    /// After a two-second pause, the panel enlarges and moves. The rank name shrinks to half, swaps
    /// its text while small, then pulses to 1.5x and back; the number gets the same shrink, swap,
    /// grow and restore. After one more second, the panel returns to scale one at the visible
    /// position.
    /// </summary>
    private IEnumerator rankIncreaseAnimator(PlayerLevel currentPlayerLevel, PlayerLevel? nextPlayerLevel)
    {
        yield return new WaitForSeconds(2);
        rankIncreaseAnimation[0].setTarget(rankIncreaseVector);
        rankIncreaseAnimation[1].setTarget(playerLevelLevelUp);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(rankIncreaseAnimation));

        playerTextAnimation[0].setTarget(smallTextVector);
        
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerTextAnimation));
        // The bar is reset to empty while the name is shrunk, ready for the refill in
        // levelUpEventAnimator.
        progressBar.fillAmount = 0;
        playerLevelTextChangeHandler(currentPlayerLevel);
        targetNumberTextChangeHandler(nextPlayerLevel);
        SoundManager.instance.playSound(AudioEnum.BASSDROP);

        // Announces the bonus screen, then closes the game-win popup with no close animation and
        // no game resume.
        GameStateBroadcaster.invokeScreenLoaded(MainCameraScreen.BONUS);
        PopUpRenderer.instance.destroyPopUp(Constants.gameWin + Constants.popUpPostFix,false,false);
        playerTextAnimation[0].setTarget(bigTextVector);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerTextAnimation));
        playerTextAnimation[0].setTarget(originalTextVector);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerTextAnimation));
        
        playerNumberAnimation[0].setTarget(smallNumberVector);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerNumberAnimation));
        playerLevelNumber.text = PlayerLevelManager.instance.getRankIndex().ToString();
        playerNumberAnimation[0].setTarget(bigNumberVector);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerNumberAnimation));
        playerNumberAnimation[0].setTarget(originalNumberVector);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(playerNumberAnimation));

        yield return new WaitForSeconds(1);
        rankIncreaseAnimation[0].setTarget(Vector3.one);
        rankIncreaseAnimation[1].setTarget(playerLevelVisible);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(rankIncreaseAnimation));
    }
	
	/// <summary>
	/// Shows the next rank's threshold, or ∞ when there is no next rank.
	/// </summary>
	private void targetNumberTextChangeHandler(PlayerLevel? nextLevel){
        targetLevelPoints.text = (nextLevel.HasValue) ? ((int)nextLevel.Value).ToString() : "∞";
	}

	/// <summary>
	/// The font size scales inversely with the localized name's length, then takes a per-language
	/// factor, then is capped at the original size. For example, size 40 with a 20-character name
	/// gives 40*14/20 = 28, which becomes 14 under "ja". A 7-character name gives 80, which is
	/// capped to 40.
	/// </summary>
	private void playerLevelTextChangeHandler(PlayerLevel currentLevel){

        string value = SmartLocalization.LanguageManager.Instance.GetTextValue(Helpers.formatKey(currentLevel.GetStringValue()));
        float fontSize = originalFontSize * originalPlayerLevelTextLength / value.Length;

        if (SmartLocalization.LanguageManager.Instance.LoadedLanguage.Equals("ja"))
        {
            fontSize *= 0.5f;
        }
        else if (SmartLocalization.LanguageManager.Instance.LoadedLanguage.Equals("ko"))
        {
            fontSize *= 0.55f;
        }
        else if (SmartLocalization.LanguageManager.Instance.LoadedLanguage.Equals("ru"))
        {
            fontSize *= 0.85f;
        }

        if (fontSize > originalFontSize)
        {
            fontSize = originalFontSize;
        }

        // The "kn" branch applies after the cap, so its text can reach 1.5 times the original
        // size. It keeps the name's case and uses its own font, while every other language is
        // uppercased in the default font.
        if (SmartLocalization.LanguageManager.Instance.LoadedLanguage.Equals("kn"))
        {
            fontSize *= 1.5f;
            playerLevelText.font = TextLanguageHandler.kannadaFont;
            playerLevelText.text = value;
        }
        else
        {
            playerLevelText.font = TextLanguageHandler.defaultFont;
            playerLevelText.text = value.ToUpper();
        }

        // The size is truncated because Text.fontSize holds whole numbers.
        playerLevelText.fontSize = (int)fontSize;

    }
    
    /// <summary>
    /// Reactivates the object so the slide-in coroutine can run; visible turns true only after the
    /// tween ends.
    /// </summary>
    public IEnumerator showPlayerUIObject()
    {
        gameObject.SetActive(true);
        stateAnimation[0].setTarget(playerLevelVisible);
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(stateAnimation));
        this.visible = true;
    }

    /// <summary>
    /// The bar tween is started but not awaited; only the counter tween holds the caller, so the
    /// bar may still be moving when the next step begins.
    /// </summary>
    private IEnumerator increaseBarAngleAndCounter(float fillAmount,long targetNumber)
    {
        pointsIncreaseAnimation[0].setTarget<long>(targetNumber);
        StartCoroutine(increaseBarAngle(fillAmount));
        yield return StartCoroutine(TransitionHelper.instance.doAnimations(pointsIncreaseAnimation));
    }

    /// <summary>
    /// Each frame moves the bar a deltaTime*2 share of the remaining gap, so the steps shrink near
    /// the target, and the loop ends once the bar is within 0.02. At 60 frames per second, each
    /// frame covers about 3.3% of the gap.
    /// </summary>
    private IEnumerator increaseBarAngle(float fillAmount)
    {
        while (!Helpers.areApproximatelyEqual(progressBar.fillAmount, fillAmount, 0.02f))
        {
            progressBar.fillAmount = Mathf.Lerp(progressBar.fillAmount, fillAmount, Time.deltaTime * 2);
            yield return null;
        }
    }

    /// <summary>
    /// Starts the slide-out tween without waiting for it, then clears visible and deactivates the
    /// object.
    /// </summary>
    public IEnumerator waitAndHidePlayerUIObject(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        stateAnimation[0].setTarget(playerLevelInvisible);
        StartCoroutine(TransitionHelper.instance.doAnimations(stateAnimation));
        this.visible = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the share of the way from the current rank's threshold to the next one. For example,
    /// current 100, next 300 and 250 points give 150/200 = 0.75. A null next level returns 0, and
    /// points below the current threshold give a negative share.
    /// </summary>
    private float getFillAmount(PlayerLevel currentPlayerLevel, PlayerLevel? nextPlayerLevel, long currentPoints)
    {
        if (!nextPlayerLevel.HasValue)
        {
            return 0;
        }
        int currentRankPoints = (int)currentPlayerLevel;
        long numerator = currentPoints - currentRankPoints;
        long denominator = (int)nextPlayerLevel.Value - currentRankPoints;
        float fillAmount = (float)numerator / (float)denominator;
        return fillAmount;
    }

}
