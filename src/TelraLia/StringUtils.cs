/*
 * Formats numbers and times as strings with few allocations. Formatting reuses one static
 * StringBuilder, and three dictionaries cache results per integer, so a repeated call returns the
 * same string instance. The caches gain an entry for every new key and are never cleared here.
 */
#region Namespaces

using System.Collections.Generic;
using System.Text;

#endregion

namespace TelraLia
{
    /// <summary>
    ///     Static strings utilities class.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        ///     Static string builder object
        /// </summary>
        private static readonly StringBuilder SStringBuilder = new StringBuilder();

        /// <summary>
        /// Entries are added on first request and never removed.
        /// </summary>
        private static readonly Dictionary<int, string> CachedStrings = new Dictionary<int, string>();

        private static readonly Dictionary<int, string> CachedFullTimeStrings =
            new Dictionary<int, string>();

        private static readonly Dictionary<int, string> CachedTimeStrings = new Dictionary<int, string>();

        /// <summary>
        ///     Converts time to time string 00:00
        /// </summary>
        /// <param name="timeInSeconds">Time in seconds</param>
        /// <returns>Time string 00:00</returns>
        public static string ConverToTime(int timeInSeconds)
        {
            // Example: 125 seconds gives 2 minutes and 5 seconds, shown as "02:05"; 3725 gives
            // "62:05", because minutes are not folded into hours.
            int minutes = timeInSeconds / 60;
            int seconds = timeInSeconds - minutes * 60;
            // Clears the shared builder first, since GetLevelTask writes into the same builder.
            SStringBuilder.Length = 0;
            if (minutes < 10)
            {
                SStringBuilder.Append(0);
            }
            SStringBuilder.Append(minutes);
            SStringBuilder.Append(':');
            if (seconds < 10)
            {
                SStringBuilder.Append(0);
            }
            SStringBuilder.Append(seconds);
            return SStringBuilder.ToString();
        }

        /// <summary>
        /// Same text as ConverToTime, but each value is formatted only once and then reused.
        /// </summary>
        public static string GetCachedFullTime(int timeInSeconds)
        {
            if (!CachedFullTimeStrings.ContainsKey(timeInSeconds))
            {
                CachedFullTimeStrings.Add(timeInSeconds, ConverToTime(timeInSeconds));
            }
            return CachedFullTimeStrings[timeInSeconds];
        }

        public static string GetCachedString(int key)
        {
            if (!CachedStrings.ContainsKey(key))
            {
                CachedStrings.Add(key, key.ToString());
            }
            return CachedStrings[key];
        }

        public static string GetCachedTimeString(int key)
        {
            if (!CachedTimeStrings.ContainsKey(key))
            {
                string cachedString = null;
                // Only 0 to 9 get a leading zero, so 7 becomes "07"; negative values and values of
                // 10 or more stay as plain digits.
                if (key >= 0 && key <= 9)
                {
                    cachedString = ('0' + key.ToString());
                }
                else
                {
                    cachedString = key.ToString();
                }
                CachedTimeStrings.Add(key, cachedString);
            }
            return CachedTimeStrings[key];
        }

        /// <summary>
        /// Joins the parts with single spaces: ("Collect", true, 5, "coins") gives "Collect 5
        /// coins", and with showValue false it gives "Collect coins".
        /// </summary>
        public static string GetLevelTask(string prefix, bool showValue, int value, string suffix)
        {
            SStringBuilder.Length = 0;
            SStringBuilder.Append(prefix);
            SStringBuilder.Append(" ");
            if (showValue)
            {
                SStringBuilder.Append(value);
                SStringBuilder.Append(" ");
            }
            SStringBuilder.Append(suffix);
            return SStringBuilder.ToString();
        }
    }
}
