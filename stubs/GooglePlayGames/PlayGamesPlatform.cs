// Stand-in for GooglePlayGames.PlayGamesPlatform of the Google Play Games plugin for Unity.
// Plain stand-in: achievements, leaderboard scores and the deprecated cloud-save slots are kept
// in a file under Engine.DataPath (see PlayGamesState); the UIs print what is kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;
        private static PlayGamesClientConfiguration configuration;

        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        // The slot versions this device last loaded or saved; a newer one on the server is a conflict.
        private readonly Dictionary<int, int> knownVersions = new Dictionary<int, int>();

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        public PlayGamesLocalUser localUser
        {
            get { return user; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            configuration = config;
        }

        public static PlayGamesPlatform Activate()
        {
            // Only returns the shared instance; the plugin's Activate also makes it Social.Active,
            // which this stub leaves untouched.
            return Instance;
        }

        public void SignOut()
        {
            user.signOut();
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool success = user.authenticated;
            if (success)
            {
                PlayGamesState state = PlayGamesState.load();
                double previous;
                state.Achievements.TryGetValue(achievementID, out previous);
                if (progress > previous)
                {
                    state.Achievements[achievementID] = Math.Min(progress, 100.0);
                    state.save();
                    Debug.Log("Play Games: achievement " + achievementID + (progress >= 100.0 ? " unlocked" : " at " + progress + "%"));
                }
            }
            // Here and in ReportScore the callback runs before the call returns, whereas the
            // plugin calls back later, once Play Games answers.
            if (callback != null)
            {
                callback(success);
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool success = user.authenticated;
            if (success)
            {
                PlayGamesState state = PlayGamesState.load();
                PlayGamesState.Score kept;
                if (!state.Scores.TryGetValue(board, out kept))
                {
                    kept = new PlayGamesState.Score();
                    state.Scores[board] = kept;
                }
                kept.Best = Math.Max(kept.Best, score);
                if (kept.Day != today())
                {
                    kept.Day = today();
                    kept.DayBest = score;
                }
                else
                {
                    kept.DayBest = Math.Max(kept.DayBest, score);
                }
                state.save();
                Debug.Log("Play Games: score " + score + " posted to " + board);
            }
            if (callback != null)
            {
                callback(success);
            }
        }

        public void ShowLeaderboardUI(string leaderboardID)
        {
            ShowLeaderboardUI(leaderboardID, LeaderboardTimeSpan.AllTime, null);
        }

        public void ShowLeaderboardUI(string leaderboardID, LeaderboardTimeSpan span, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                Debug.LogError("Play Games: ShowLeaderboardUI needs a signed-in user");
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }
            PlayGamesState.Score kept;
            string score = "no score";
            if (PlayGamesState.load().Scores.TryGetValue(leaderboardID, out kept))
            {
                if (span == LeaderboardTimeSpan.AllTime)
                {
                    score = kept.Best.ToString();
                }
                else if (kept.Day == today())
                {
                    score = kept.DayBest.ToString();
                }
            }
            Debug.Log("Play Games leaderboard " + leaderboardID + " (" + span + "): " + score);
            if (callback != null)
            {
                callback(true);
            }
        }

        public void ShowAchievementsUI()
        {
            if (!user.authenticated)
            {
                Debug.LogError("Play Games: ShowAchievementsUI needs a signed-in user");
                return;
            }
            Dictionary<string, double> achievements = PlayGamesState.load().Achievements;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, double> achievement in achievements)
            {
                lines.Add(achievement.Key + (achievement.Value >= 100.0 ? " unlocked" : " " + achievement.Value + "%"));
            }
            Debug.Log("Play Games achievements: " + (lines.Count == 0 ? "none" : string.Join(", ", lines)));
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            if (!canUseCloudSave())
            {
                listener.OnStateSaved(false, slot);
                return;
            }
            PlayGamesState state = PlayGamesState.load();
            PlayGamesState.Slot kept;
            if (!state.Slots.TryGetValue(slot, out kept))
            {
                kept = new PlayGamesState.Slot();
                state.Slots[slot] = kept;
            }
            int known;
            knownVersions.TryGetValue(slot, out known);
            if (kept.Data != null && kept.Version != known)
            {
                data = listener.OnStateConflict(slot, data, kept.Data);
            }
            kept.Data = data;
            kept.Version++;
            knownVersions[slot] = kept.Version;
            state.save();
            listener.OnStateSaved(true, slot);
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            if (!canUseCloudSave())
            {
                listener.OnStateLoaded(false, slot, null);
                return;
            }
            PlayGamesState.Slot kept;
            if (!PlayGamesState.load().Slots.TryGetValue(slot, out kept))
            {
                // An empty slot loads successfully with no data.
                listener.OnStateLoaded(true, slot, null);
                return;
            }
            knownVersions[slot] = kept.Version;
            listener.OnStateLoaded(true, slot, kept.Data);
        }

        private bool canUseCloudSave()
        {
            if (!configuration.IsDeprecatedCloudSaveEnabled)
            {
                Debug.LogError("Play Games: cloud save is not enabled in the client configuration");
                return false;
            }
            return user.authenticated;
        }

        private static string today()
        {
            return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
