/*
 * Holds the settings of one financial-calendar workspace item: whether its caption is the default,
 * a countries filter, the period and calendar type, and a list of per-calendar states. PluginId
 * ties the item to the calendars plugin.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.FinancialCalendars
{
    public class FinancialCalendarWorkspaceItemState : WorkspaceItemState
    {
        public override Guid PluginId
        {
            // Taken from FinancialCalendarsManager, so every instance reports the same plugin.
            get { return FinancialCalendarsManager.PluginId; }
        }

        public FinancialCalendarWorkspaceItemState()
        {
        }

        public FinancialCalendarWorkspaceItemState(List<FinancialCalendarState> calendarsState)
        {
            // Keeps the caller's list itself, so later changes to that list show through here.
            this.calendarsState = calendarsState;
        }

        public bool IsDefaultCaption
        {
            get { return this.isDefaultCaption; }
            set { this.isDefaultCaption = value; }
        }

        public string CountriesFilter
        {
            get { return this.countriesFilter; }
            set { this.countriesFilter = value; }
        }

        public CalendarPeriodType PeriodType
        {
            get { return this.periodType; }
            set { this.periodType = value; }
        }

        public CalendarType CalendarType
        {
            get { return this.calendarType; }
            set { this.calendarType = value; }
        }

        public List<FinancialCalendarState> CalendarsState
        {
            get { return this.calendarsState; }
            set { this.calendarsState = value; }
        }

        #region Private

        private bool isDefaultCaption;

        private string countriesFilter;

        /// <summary>
        /// An item whose period is never set covers today.
        /// </summary>
        private CalendarPeriodType periodType = CalendarPeriodType.Today;

        private CalendarType calendarType;

        /// <summary>
        /// The parameterless constructor starts with an empty list rather than null.
        /// </summary>
        private List<FinancialCalendarState> calendarsState = new List<FinancialCalendarState>()
        {
        };
        #endregion
    }
}
