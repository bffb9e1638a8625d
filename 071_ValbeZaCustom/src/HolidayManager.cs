using System;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tells the days on which no session is held.
    /// </summary>
    public static class HolidayManager
    {
        /// <summary>
        /// True on Saturdays and Sundays, when the exchanges are closed.
        /// </summary>
        public static bool IsHoliday(DateTime time)
        {
            return time.DayOfWeek == DayOfWeek.Saturday || time.DayOfWeek == DayOfWeek.Sunday;
        }
    }
}
