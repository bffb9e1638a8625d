using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// When the contracts of a futures instrument expire: on which weekday and at what time, and, per
    /// day of the month, which way to step to reach that weekday (forward early in the month, back
    /// later on). By default it follows the instrument's current expiry.
    /// </summary>
    public class ExpiryCalendar
    {
        public ExpiryCalendar(DateTime expiry)
        {
            ExpiryDay = (int)expiry.DayOfWeek;
            ExpiryTime = expiry.TimeOfDay;
        }

        public int ExpiryDay { get; set; }

        public TimeSpan ExpiryTime { get; set; }

        public ExpiryDateConfig GetDateConfig(int day)
        {
            return new ExpiryDateConfig(day <= 7 ? 1 : -1);
        }
    }

    /// <summary>
    /// The step in days from a day of the month toward the expiry weekday.
    /// </summary>
    public class ExpiryDateConfig
    {
        public ExpiryDateConfig(int prevExpiryDiff)
        {
            PrevExpiryDiff = prevExpiryDiff;
        }

        public int PrevExpiryDiff { get; }
    }
}
