// Stand-in for Parse.ParseCloud of the Parse SDK for Unity. Plain stand-in: the one cloud function
// the game calls, "getDailyLevels", answers as the game's server would, from the daily-level data
// file dailylevels.txt beside it (copied to the output folder as Parse/dailylevels.txt). Each call is logged.
//
// dailylevels.txt: one line a day, "dd-MMM-yy|freeLevelJson|premiumLevelJson" (e.g. 18-Dec-26).
// The answer is "today+++yesterday", each day as "free---premium".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
    public static class ParseCloud
    {
        private const string dateFormat = "dd-MMM-yy";
        private static Dictionary<string, string> dailyLevels;

        public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
        {
            Debug.Log("Parse: " + name);
            try
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    throw new InvalidOperationException("The Internet connection appears to be offline.");
                }
                if (name != "getDailyLevels")
                {
                    throw new InvalidOperationException("Invalid function: " + name);
                }
                return Task.FromResult((T)(object)getDailyLevels(DateTime.Now.Date));
            }
            catch (Exception exception)
            {
                return Task.FromException<T>(exception);
            }
        }

        private static string getDailyLevels(DateTime today)
        {
            if (dailyLevels == null)
            {
                dailyLevels = readDailyLevels();
            }
            return dayEntry(today) + "+++" + dayEntry(today.AddDays(-1));
        }

        private static string dayEntry(DateTime day)
        {
            string key = day.ToString(dateFormat, CultureInfo.InvariantCulture);
            string entry;
            if (!dailyLevels.TryGetValue(key, out entry))
            {
                throw new InvalidOperationException("No daily levels for " + key);
            }
            return entry;
        }

        private static Dictionary<string, string> readDailyLevels()
        {
            Dictionary<string, string> levels = new Dictionary<string, string>();
            string path = Path.Combine(AppContext.BaseDirectory, "Parse", "dailylevels.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('|');
                if (fields.Length == 3)
                {
                    levels[fields[0]] = fields[1] + "---" + fields[2];
                }
            }
            return levels;
        }
    }
}
