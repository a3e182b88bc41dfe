// Stand-in for Parse.ParseCloud of the Parse SDK for Unity. Plain stand-in: the one cloud function
// the game calls, "getDailyLevels", answers as the game's server would, from the daily-level data
// file dailylevels.txt beside it (copied to the output folder as Parse/dailylevels.txt). Each call is logged.
//
// dailylevels.txt: one puzzle pair a line, "freeLevelJson|premiumLevelJson", with no dates. A day gets
// the pair of its number (days since 1 Dec 2026, modulo the count of pairs), so consecutive days differ
// and a day always gets the same pair, and the stand-in writes the day into each level's "date" as the
// game reads it: dd-MMM-yy, with June and July in full (TomorrowDateDisplay), e.g. 18-Dec-26, 01-June-27.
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
        private static readonly DateTime firstDay = new DateTime(2026, 12, 1);
        private static string[][] dailyLevels;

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
            string[] pair = dailyLevels[((day - firstDay).Days % dailyLevels.Length + dailyLevels.Length) % dailyLevels.Length];
            string date = "{\"date\":\"" + day.ToString(day.Month == 6 || day.Month == 7 ? "dd-MMMM-yy" : "dd-MMM-yy", CultureInfo.InvariantCulture) + "\",";
            return date + pair[0].Substring(1) + "---" + date + pair[1].Substring(1);
        }

        private static string[][] readDailyLevels()
        {
            List<string[]> levels = new List<string[]>();
            string path = Path.Combine(AppContext.BaseDirectory, "Parse", "dailylevels.txt");
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('|');
                if (fields.Length == 2)
                {
                    levels.Add(fields);
                }
            }
            return levels.ToArray();
        }
    }
}
