using System;
using System.Globalization;

namespace ValbeZa.Tradier
{
    /// <summary>
    /// The API's number and date conventions: invariant culture, and an unparsable number reads as 0.
    /// </summary>
    internal static class Util
    {
        public static CultureInfo CurrentLocale => CultureInfo.InvariantCulture;

        public static double ParseDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CurrentLocale, out value) ? value : 0;
        }

        public static long ParseLong(string text)
        {
            return (long)ParseDouble(text);
        }

        public static bool IsSameDayOfMonth(this DateTime date, DateTime other)
        {
            return date.Date == other.Date;
        }
    }
}
