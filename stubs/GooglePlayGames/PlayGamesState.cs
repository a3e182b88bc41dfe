// Plain stand-in, part of the Google Play Games stand-in: what the Play Games servers would keep for the player
// (achievements, leaderboard scores, cloud-save slots), in a file under Engine.DataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GooglePlayGames
{
    internal class PlayGamesState
    {
        public class Score
        {
            public long Best { get; set; }
            public string Day { get; set; }
            public long DayBest { get; set; }
        }

        public class Slot
        {
            public int Version { get; set; }
            public byte[] Data { get; set; }
        }

        public Dictionary<string, double> Achievements { get; set; } = new Dictionary<string, double>();
        public Dictionary<string, Score> Scores { get; set; } = new Dictionary<string, Score>();
        public Dictionary<int, Slot> Slots { get; set; } = new Dictionary<int, Slot>();

        private static string filePath
        {
            get { return Path.Combine(UnityEngine.Engine.DataPath, "playgames.json"); }
        }

        public static PlayGamesState load()
        {
            if (!File.Exists(filePath))
            {
                return new PlayGamesState();
            }
            return JsonSerializer.Deserialize<PlayGamesState>(File.ReadAllText(filePath));
        }

        public void save()
        {
            Directory.CreateDirectory(UnityEngine.Engine.DataPath);
            File.WriteAllText(filePath, JsonSerializer.Serialize(this));
        }
    }
}
