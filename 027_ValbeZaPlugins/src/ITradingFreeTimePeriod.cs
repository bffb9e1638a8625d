/*
 * A time period with a flat flag that converts between time zones.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradingFreeTimePeriod : ITimePeriod
    {
        bool IsFlat { get; }

        ITradingFreeTimePeriod Convert(TimeZoneInfo from, TimeZoneInfo to);
    }
}
