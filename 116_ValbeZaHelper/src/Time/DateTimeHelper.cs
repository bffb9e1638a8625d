/*
 * Formats UTC offsets as text, parses zoned timestamp strings with NodaTime into DateTime values,
 * and shifts times between time zones for candle timestamps. Results carry
 * DateTimeKind.Unspecified, so their zone comes from the arguments, not from the value.
 */
#region Using Directives
using System;
using System.Globalization;
using ValbeZa.Plugins;
using NodaTime.Text;
using NodaTime.TimeZones;
using NodaTime;
using System.Diagnostics;
#endregion

namespace ValbeZa.Helper.Time
{
    public static class DateTimeHelper
    {
        private static readonly CultureInfo EnUsCultureInfo = new CultureInfo("en-US");

        // Expected formats to parse
        private static readonly ZonedDateTimePattern ParsingPattern = ZonedDateTimePattern
                .CreateWithInvariantCulture("uuuuMMdd HH':'mm':'ss;FFFFFFFFF z o<g>", DateTimeZoneProviders.Tzdb)
                .WithResolver(Resolvers.LenientResolver);

        /// <summary>
        /// Same pattern without the trailing offset, tried when the first one fails. The lenient
        /// resolver picks a result for local times that are skipped or repeated at zone
        /// transitions.
        /// </summary>
        private static readonly ZonedDateTimePattern ParsingPattern2 = ZonedDateTimePattern
                .CreateWithInvariantCulture("uuuuMMdd HH':'mm':'ss;FFFFFFFFF z", DateTimeZoneProviders.Tzdb)
                .WithResolver(Resolvers.LenientResolver);

        /// <summary>
        /// An offset of -5:30 gives UTC-5:30, +2 hours gives UTC+2:00, and zero gives UTC+0:00.
        /// </summary>
        public static string FormatUtcOffset(TimeSpan utcOffset)
        {
            // For negative offsets Hours and Minutes are negative too, so their absolute
            // values are printed after the sign.
            return string.Format(
                "UTC{0}{1}:{2:00}",
                utcOffset >= TimeSpan.Zero ? '+' : '-',
                Math.Abs(utcOffset.Hours),
                Math.Abs(utcOffset.Minutes));
        }

        /// <summary>
        /// With targetTimeZone, the parsed instant is shown as local time in that zone; without it,
        /// the local time as written in the string is returned. errorMessage prefixes the exception
        /// text and falls back to the method name only when null.
        /// </summary>
        public static DateTime ParseTimeAndConvertToTimeZone(string value, TimeZoneInfo targetTimeZone = null, CultureInfo cultureInfo = null, string errorMessage = "")
        {
            ParseResult<ZonedDateTime> parsedZonedDateTime = null;

            parsedZonedDateTime = ParsingPattern.Parse(value);
            if (!parsedZonedDateTime.Success)
            {
                parsedZonedDateTime = ParsingPattern2.Parse(value);
            }

            if (!parsedZonedDateTime.Success)
            {
                throw new Exception(string.Format("{0}: Cannot parse string {1}.", errorMessage ?? nameof(ParseTimeAndConvertToTimeZone), value));
            }

            if (targetTimeZone != null)
            {
                var lateBoundParsedValue = parsedZonedDateTime.Value.WithZone(BclDateTimeZone.FromTimeZoneInfo(targetTimeZone));
                return new DateTime(lateBoundParsedValue.ToDateTimeUnspecified().Ticks, DateTimeKind.Unspecified);
            }

            var bareParsedValue = parsedZonedDateTime.Value;
            return new DateTime(bareParsedValue.ToDateTimeUnspecified().Ticks, DateTimeKind.Unspecified);
        }

        public static DateTime ToCandleTimestamp(long unixMilliseconds, ITimeFrame timeFrame, TimeZoneInfo eodTz, TimeZoneInfo localTz = null)
        {
            // Adds the DateTime tick count of the Unix epoch to the milliseconds turned into
            // ticks, so 1000 ms becomes 10,000,000 ticks past the epoch.
            return ToCandleTimestamp(
                new DateTime(unixMilliseconds * TimeSpan.TicksPerMillisecond + 621355968000000000), 
                timeFrame, 
                eodTz, 
                localTz);
        }

        public static DateTime ToCandleTimestamp(DateTime utcTime, ITimeFrame timeFrame, TimeZoneInfo eodTz, TimeZoneInfo localTz = null)
        {
            Debug.Assert(timeFrame != null, "timeFrame != null");
            if (localTz == null)
            {
                localTz = TimeZoneInfo.Local;
            }

            // The ticks of utcTime are read as a wall-clock time in eodTz and converted to
            // localTz, which defaults to the machine's zone. timeFrame takes no part in the result
            // beyond the debug assertion.
            return TimeZoneInfo.ConvertTime(new DateTime(utcTime.Ticks, DateTimeKind.Unspecified), eodTz, localTz);
        }
    }
}
