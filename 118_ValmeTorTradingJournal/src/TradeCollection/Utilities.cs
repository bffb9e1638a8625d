using System;
using System.Drawing;
using System.Globalization;

namespace ValmeTor.TradingJournal.TradeCollection
{
    /// <summary>
    /// Text and colours of a trade's page: a line with its time, a duration, a profit's colour.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// The text after its time, as "yyyy-MM-dd HH:mm:ss text".
        /// </summary>
        public static string Format(DateTime time, string text)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + text;
        }

        /// <summary>
        /// A duration in its largest units, such as "2d 3h", "3h 15m", "15m 2s" or "2s"; a negative one
        /// (a time in the past) starts with "-".
        /// </summary>
        public static string FormatDuration(TimeSpan t)
        {
            var sign = t < TimeSpan.Zero ? "-" : "";
            t = t.Duration();
            if (t.TotalDays >= 1)
                return $"{sign}{(int)t.TotalDays}d {t.Hours}h";
            if (t.TotalHours >= 1)
                return $"{sign}{t.Hours}h {t.Minutes}m";
            if (t.TotalMinutes >= 1)
                return $"{sign}{t.Minutes}m {t.Seconds}s";
            return $"{sign}{t.Seconds}s";
        }

        /// <summary>
        /// Green for a gain, red for a loss, grey for none (or an unknown one).
        /// </summary>
        public static Color GetColor(this double value)
        {
            return value > 0 ? Color.Green : value < 0 ? Color.Red : Color.DimGray;
        }
    }
}
