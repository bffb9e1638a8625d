using System;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// The date-range filter applied to log messages: the chosen period up to now, or else the
    /// days from From to To, both included.
    /// </summary>
    internal static class CtlDateRangeFilterExtensions
    {
        public static void BindFilter(this CtlDateRangeFilter filter, DateRangeFilterState state)
        {
            if (state != null)
                filter.LoadState(state);
        }

        public static bool IsFilterEnabled(this CtlDateRangeFilter filter)
        {
            return filter.FilterType != DateRangeFilterType.All;
        }

        public static bool Filter(this CtlDateRangeFilter filter, InfoLogMessage message)
        {
            var now = DateTime.Now;
            switch (filter.FilterType)
            {
                case DateRangeFilterType.All:
                    return true;
                case DateRangeFilterType.Last60Days:
                    return message.DataTime >= now.AddDays(-60);
                case DateRangeFilterType.Last6Months:
                    return message.DataTime >= now.AddMonths(-6);
                case DateRangeFilterType.Last12Months:
                    return message.DataTime >= now.AddMonths(-12);
                default:
                    return message.DataTime.Date >= filter.From.Date && message.DataTime.Date <= filter.To.Date;
            }
        }
    }
}
