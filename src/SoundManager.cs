/*
 * Plays and switches the game's sounds in response to GameStateBroadcaster events, and holds the
 * global volume level. Awake lets only the first instance become the static instance. For that
 * instance it builds the sound table, subscribes the handlers, loads the saved volume state and
 * applies it, in that order. Every play, pause and stop goes through audioEnumExists, which logs
 * and skips sounds that have no source.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SoundManager : MonoBehaviour {

	private const string playerVolume = "player_volume";
	public static SoundManager instance;

	private Dictionary<AudioEnum, AudioSource> audioSounds;

	/// <summary>
	/// This is the volume step: 0 is silent, 1 is half and 2 is full once refreshVolume applies it.
	/// It defaults to 2 when nothing is saved.
	/// </summary>
	public int state = 2;
	
	public SoundManager() {}

	private void Awake() {
		if (null == instance) {
			instance = this;
			initializeSounds();
			initializeListeners();
			initializeState();
			refreshVolume();
		}
	}

	private void Start() {
		playSound(AudioEnum.MENUMUSIC, 0, false);
	}

	private void initializeState() {
		if (PlayerPrefs.HasKey(playerVolume)) { 
			state = PlayerPrefs.GetInt(playerVolume);
		} else {
			state = 2;
		}
	}

	private void initializeListeners() {
		GameStateBroadcaster.gameFailure += playFailMusic;
		GameStateBroadcaster.gameSuccessful += playSuccessMusic;
		GameStateBroadcaster.gameStarted += setGameBGMusic;
		GameStateBroadcaster.gamePaused += handleGamePause;
		GameStateBroadcaster.gameResumed += handleGameResume;
		GameStateBroadcaster.screenUnloaded += handleScreenUnloaded;
		GameStateBroadcaster.bonusLevelStartTrigger += bonusLevelStarted;
		GameStateBroadcaster.bonusLevelEndTrigger += handleBonusLevelEndTrigger;
	}

	private void handleScreenUnloaded(MainCameraScreen screen) {
		// Leaving a game or bonus screen restarts the menu music unless it is already playing.
		if (screen.Equals(MainCameraScreen.GAME) || screen.Equals(MainCameraScreen.BONUS)) {
			playSound(AudioEnum.MENUMUSIC, 0, true);		
		}
	}

	private void handleBonusLevelEndTrigger(int bonusLevelId) {
		stopSound(AudioEnum.BONUSLEVELBEAT);
	}

	private void bonusLevelStarted(int id) {
		setBonusLevelMusic();
	}

	private void initializeSounds() {

		audioSounds = new Dictionary<AudioEnum, AudioSource>(15);
		AudioSource[] sources = GetComponents<AudioSource>();
		Array enumValues = Enum.GetValues(typeof(AudioEnum));

		// Pairs each AudioEnum value, in declaration order, with the AudioSource at the same index
		// among this object's components. The component order must match the enum, and there must
		// be at least as many sources as enum values.
		for (int i = 0; i < enumValues.Length; i++) {
			audioSounds[(AudioEnum)enumValues.GetValue(i)] = sources[i];
		}
	}

	private void handleGamePause() {

		if (MainCamera.getScreen().Equals(MainCameraScreen.GAME)) {

			pauseSound(AudioEnum.GAMEHEARTBEATMUSIC);

			bool? isBassDropPlaying = isSoundPlaying(AudioEnum.BASSDROP);
			bool? isBonusLevelPlaying = isSoundPlaying(AudioEnum.BONUSLEVELBEAT);

			// While both the bass drop and the bonus beat are playing, pausing only silences the
			// heartbeat and starts no menu music.
			if (isBassDropPlaying != null && ((bool)isBassDropPlaying) && 
				isBonusLevelPlaying != null && ((bool)isBonusLevelPlaying)) {
				return;
			}

			// The 1 is a delay in seconds added to dspTime. Menu music that is already playing is
			// left alone.
			playSound(AudioEnum.MENUMUSIC, 1, true);
		}
	}

	private void handleGameResume() {

		if (MainCamera.getScreen().Equals(MainCameraScreen.GAME)) {

			pauseSound(AudioEnum.MENUMUSIC);

			bool? isBassDropPlaying = isSoundPlaying(AudioEnum.BASSDROP);
			bool? isBonusLevelPlaying = isSoundPlaying(AudioEnum.BONUSLEVELBEAT);
			
			if (isBassDropPlaying != null && ((bool)isBassDropPlaying) && 
			    isBonusLevelPlaying != null && ((bool)isBonusLevelPlaying)) {
				return;
			}

			playSound(AudioEnum.GAMEHEARTBEATMUSIC, 1, true);
		}
	}

	private void playFailMusic() {
		// Ending a game stops the heartbeat but only pauses the menu music before the result
		// sound.
		stopSound(AudioEnum.GAMEHEARTBEATMUSIC);
		pauseSound(AudioEnum.MENUMUSIC);
		playSound(AudioEnum.GAMELOSE, 0, false);
	}

	private void playSuccessMusic() {
		stopSound(AudioEnum.GAMEHEARTBEATMUSIC);
		pauseSound(AudioEnum.MENUMUSIC);
		playSound(AudioEnum.GAMEWIN, 0, false);
	}

	private void setStandardBGMusic() {
		stopSound(AudioEnum.GAMELOSE);
		stopSound(AudioEnum.GAMEWIN);
		stopSound(AudioEnum.BONUSLEVELBEAT);
		stopSound(AudioEnum.GAMEHEARTBEATMUSIC);
		playSound(AudioEnum.MENUMUSIC, 0, true);
	}

	private void setGameBGMusic() {
		stopSound(AudioEnum.GAMELOSE);
		stopSound(AudioEnum.GAMEWIN);
		stopSound(AudioEnum.BONUSLEVELBEAT);
		pauseSound(AudioEnum.MENUMUSIC);
		playSound(AudioEnum.GAMEHEARTBEATMUSIC, 0, true);
	}

	private void setBonusLevelMusic() {
		stopSound(AudioEnum.GAMELOSE);
		stopSound(AudioEnum.GAMEWIN);
		stopSound(AudioEnum.GAMEHEARTBEATMUSIC);
		pauseSound(AudioEnum.MENUMUSIC);
		playSound(AudioEnum.BONUSLEVELBEAT, 0, true);
	}

	public bool? isSoundPlaying(AudioEnum sound) {
		if (audioEnumExists(sound)) {
			return audioSounds[sound].isPlaying;
		}

		return null;
	}

	public void playSound(AudioEnum sound, double delay = 0, bool ignoreIfAlreadyPlaying = false) {
		bool? isSoundCurrentlyPlaying = isSoundPlaying(sound);

		if (audioEnumExists(sound)) {
			// With ignoreIfAlreadyPlaying false, the sound is rescheduled even while it plays. The
			// cast runs only after audioEnumExists has passed, when isSoundPlaying returned a
			// value.
			if (!ignoreIfAlreadyPlaying || !(bool)isSoundCurrentlyPlaying) {
				audioSounds[sound].PlayScheduled(AudioSettings.dspTime + delay);
			}
		}
	}

	public void pauseSound(AudioEnum sound) {
		if (audioEnumExists(sound)) {
			audioSounds[sound].Pause();
		}
	}

	public void stopSound(AudioEnum sound) {
		if (audioEnumExists(sound)) {
			audioSounds[sound].Stop();
		}
	}

	public AudioSource getSource(AudioEnum sound) {
		if (audioEnumExists(sound)) {
			return audioSounds[sound];
		}

		return null;
	}

	public void setGlobalVolume(int volume) {
		// The float cast happens before the division, so state 1 gives 0.5 rather than integer 0.
		AudioListener.volume = (float)volume/2;
	}

	private bool audioEnumExists(AudioEnum sound) {
		if (!audioSounds.ContainsKey(sound) || audioSounds[sound] == null) {
			Debug.LogError("Requested sound not available " + sound);
			return false;
		}

		return true;
	}

	public void incrementState() {
		// Wraps 2 back to 0. The new state is saved at once but is only applied at the next
		// refreshVolume call.
		state = (state + 1) % 3;
		saveState();
	}

	public int getState() {
		return state;
	}

	public void refreshVolume() {
		setGlobalVolume(state);
	}

	private void saveState() {
		PlayerPrefs.SetInt(playerVolume, state);
		PlayerPrefs.Save();
	}
}
