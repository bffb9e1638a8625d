using System;
using ValbeZa.Plugins.Statistics;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    public sealed partial class StatisticResultProcessor
    {
        /// <summary>
        /// Cuts a time down to the start of its period (year, month, week from Monday, day or hour).
        /// </summary>
        private static Func<DateTime, DateTime> GetPeriodTrimmer(StatisticResultPeriodsType periodsType)
        {
            switch (periodsType)
            {
                case StatisticResultPeriodsType.Annual: return t => new DateTime(t.Year, 1, 1);
                case StatisticResultPeriodsType.Monthly: return t => new DateTime(t.Year, t.Month, 1);
                case StatisticResultPeriodsType.Weekly: return t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
                case StatisticResultPeriodsType.HourOfDay: return t => t.Date.AddHours(t.Hour);
                default: return t => t.Date;
            }
        }
    }
}
