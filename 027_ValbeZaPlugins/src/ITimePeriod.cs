/*
 * A daily window given by start and end times of day, possibly crossing a day; it builds start and
 * end DateTimes, tests a DateTime, converts between time zones and shifts its edges.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITimePeriod
    {
        TimeSpan StartTime { get; }
        TimeSpan EndTime { get; }
        bool IsEmpty { get; }
        bool IsCrossDay { get; }

        DateTime GetStartDt(DateTime day);
        DateTime GetStartDt();
        DateTime GetEndDt(DateTime day);
        DateTime GetEndDt();

        bool IsDateTimeIn(DateTime dt);

        ITimePeriod Convert(TimeZoneInfo from, TimeZoneInfo to);

        ITimePeriod ApplyDiff(TimeSpan startDiff, TimeSpan endDiff);
    }
}
