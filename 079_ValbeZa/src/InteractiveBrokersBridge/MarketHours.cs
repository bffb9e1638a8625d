using System;

namespace InteractiveBrokersBridge
{
    internal static class MarketHours
    {
        private static readonly TimeZoneInfo Eastern = FindEastern();

        private static TimeZoneInfo FindEastern()
        {
            foreach (var id in new[] { "Eastern Standard Time", "America/New_York" })
            {
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(id);
                }
                catch (TimeZoneNotFoundException)
                {
                }
            }
            return TimeZoneInfo.Utc;
        }

        /// <summary>Whether US option exchanges trade at this UTC time: 9:30 to 16:00 New York time, Monday to Friday.</summary>
        public static bool IsUsOptionExchangeOpen(this DateTime utcTime)
        {
            var local = TimeZoneInfo.ConvertTimeFromUtc(utcTime, Eastern);
            return local.DayOfWeek != DayOfWeek.Saturday && local.DayOfWeek != DayOfWeek.Sunday
                && local.TimeOfDay >= new TimeSpan(9, 30, 0) && local.TimeOfDay < new TimeSpan(16, 0, 0);
        }
    }
}
