/*
 * Holds a time zone, anchor time, UTC offset and date range in readonly fields, each returned by
 * its own getter method.
 */
using ValbeZa.Plugins.Utils;
using System;
using System.Xml.Serialization;

namespace App.Trading.Sessions
{
    internal class TradingSessionContext
    {
        private readonly TimeZoneInfo timeZone;

        public TimeZoneInfo GetTimeZone()
        {
            return timeZone;
        }

        private readonly DateTime anchorTime;

        public DateTime GetAnchorTime()
        {
            return anchorTime;
        }

        private readonly TimeSpan utcOffset;

        public TimeSpan GetUtcOffset()
        {
            return utcOffset;
        }

        private readonly IDateTimeRange range;

        public IDateTimeRange GetRange()
        {
            return range;
        }

        /// <summary>
        /// Readonly fields can be assigned only in a constructor, so this is the only place the
        /// four values can be set.
        /// </summary>
        public TradingSessionContext(TimeZoneInfo timeZoneInfo, IDateTimeRange timeRange, DateTime expirationDate)
        {
        }
    }
}
