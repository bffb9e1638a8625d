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

        public static int ParseInt(string text)
        {
            return (int)ParseDouble(text);
        }

        /// <summary>
        /// A time the API writes in UTC in the given format (else in any ISO form); null when there is none or it
        /// doesn't read. The symbol names the record in the trace of a time that doesn't read.
        /// </summary>
        public static DateTime? ParseDateTime(string text, string format, string symbol = null)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            DateTime value;
            var styles = DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
            if (DateTime.TryParseExact(text, format, CurrentLocale, styles, out value) || DateTime.TryParse(text, CurrentLocale, styles, out value))
                return value;
            System.Diagnostics.Trace.WriteLine($"Tradier: the time '{text}' of {symbol} doesn't read");
            return null;
        }

        public static bool IsSameDayOfMonth(this DateTime date, DateTime other)
        {
            return date.Date == other.Date;
        }
    }
}
