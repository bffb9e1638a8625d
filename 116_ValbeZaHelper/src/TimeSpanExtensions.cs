/*
 * Min and Max return one of two spans. IsValidTime rejects TimeSpan.MaxValue and spans longer than
 * 365 whole days.
 */
using System;

namespace ValbeZa.Helper
{
    public static class TimeSpanExtensions
    {
        #region Min/Max
        public static TimeSpan Max(TimeSpan ts1, TimeSpan ts2)
        {
            return ts1 > ts2 ? ts1 : ts2;
        }

        public static TimeSpan Min(TimeSpan ts1, TimeSpan ts2)
        {
            return ts1 < ts2 ? ts1 : ts2;
        }
        #endregion

        public static bool IsValidTime(this TimeSpan ts1)
        {
            if (ts1 == TimeSpan.MaxValue)
                return false;
            // Days truncates, so 365 days 23 hours still passes, and negative spans always pass.
            if (ts1.Days > 365)
                return false;
            return true;
        }
    }
}
