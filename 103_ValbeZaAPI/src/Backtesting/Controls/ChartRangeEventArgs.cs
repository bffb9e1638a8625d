/*
 * Immutable start and end date pair that ChartController.SetDateRange passes with
 * ChartRangeChanged before it applies that range to the chart.
 */
using System;

namespace ValbeZa.API.Backtesting.Controls
{
    internal sealed class ChartRangeEventArgs : EventArgs
    {
        #region Properties
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        #endregion

        #region Constructor / Destructor
        public ChartRangeEventArgs(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }
        #endregion
    }
}
