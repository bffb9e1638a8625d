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

        /// <summary>
        /// The expiry in the month (1 to 12) of a contract that expires about the given day of its
        /// month: the nearest expiry weekday from that day, at the expiry time.
        /// </summary>
        public DateTime GetExpiry(int year, int month, int day)
        {
            var prevExpiryDiff = GetDateConfig(day).PrevExpiryDiff;

            // Builds the candidate on the original expiry day, or the month's last day when the
            // month is shorter.
            var rollDate = new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)));

            // Steps by prevExpiryDiff until the date falls on ExpiryDay; a zero step leaves the
            // date as it is.
            while (prevExpiryDiff != 0 && (rollDate.Year != year || (int)rollDate.DayOfWeek != ExpiryDay))
            {
                rollDate = rollDate.AddDays(prevExpiryDiff);
            }

            return rollDate.Date + ExpiryTime;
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
