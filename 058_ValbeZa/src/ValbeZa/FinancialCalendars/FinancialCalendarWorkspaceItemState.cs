using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.FinancialCalendars
{
    /// <summary>
    /// Saved workspace state for one financial calendar item: the chosen period, the calendar type
    /// and the country filter.
    /// </summary>
    public class FinancialCalendarWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Ties this state to the calendar plugin, so restoring a workspace routes it back to that
        /// plugin.
        /// </summary>
        public override Guid PluginId
        {
            get { return FinancialCalendarsManager.PluginId; }
        }

        public bool IsDefaultCaption
        {
            get { return true; }
            set { }
        }

        public string CountriesFilter
        {
            get { return null; }
            set { }
        }

        public CalendarPeriodType PeriodType
        {
            get { return this.periodType; }
            set { }
        }

        public CalendarType CalendarType
        {
            get { return this.calendarType; }
            set { }
        }

        public List<FinancialCalendarState> CalendarsState
        {
            get { return null; }
            set { }
        }

        #region Private

        private bool isDefaultCaption;

        private string countriesFilter;

        /// <summary>
        /// A newly created state starts on today's period until another one is chosen.
        /// </summary>
        private CalendarPeriodType periodType = CalendarPeriodType.Today;

        private CalendarType calendarType;

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<FinancialCalendarState> calendarsState = new List<FinancialCalendarState>()
        {
        };
        #endregion
    }
}
