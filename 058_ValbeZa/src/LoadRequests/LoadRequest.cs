using System;
using ValbeZa.FinancialCalendars;

namespace LoadRequests
{
    /// <summary>
    /// The period a calendar grid loads: its type and the days from and to it reaches.
    /// </summary>
    internal sealed class LoadRequest
    {
        public LoadRequest(CalendarPeriodType periodType)
        {
            PeriodType = periodType;
            var today = DateTime.Today;
            switch (periodType)
            {
                case CalendarPeriodType.TwoDaysAgo: From = To = today.AddDays(-2); break;
                case CalendarPeriodType.Yesterday: From = To = today.AddDays(-1); break;
                case CalendarPeriodType.Tomorrow: From = To = today.AddDays(1); break;
                case CalendarPeriodType.TwoDaysAhead: From = To = today.AddDays(2); break;
                case CalendarPeriodType.ThisWeek: From = today.AddDays(-(int)today.DayOfWeek); To = From.AddDays(6); break;
                case CalendarPeriodType.NextWeek: From = today.AddDays(7 - (int)today.DayOfWeek); To = From.AddDays(6); break;
                default: From = To = today; break;
            }
        }

        public CalendarPeriodType PeriodType { get; private set; }

        public DateTime From { get; private set; }

        public DateTime To { get; private set; }
    }
}
