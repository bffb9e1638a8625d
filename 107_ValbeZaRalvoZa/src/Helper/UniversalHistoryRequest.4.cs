/*
 * Builds a history request carrying optional future time limits and, when fired, queries the
 * datafeed once per scheduled secondary data type. FireCallback first reports Cancelled through
 * the stored callback if the current time falls inside the DataFilterStart to DataFilterEnd
 * window. Otherwise it sends up to three AsyncGetHistory calls under the same id, and each result
 * is routed to FireCallback_was_invoked.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.RalvoZa.Helper
{
    public partial class UniversalHistoryRequest : HistoryDataRequest
    {
        internal DatafeedTicksData Interticket { get; }
        internal DateTime? MaximumFutureFromTime { get; }
        internal DateTime? MaximumFutureToTime { get; }

        public UniversalHistoryRequest(Instrument instrument, int index, int amountOfBars, DataType? dataType,
            HistoryCallbackType secondaryCallback, PeriodType periodType, bool highDataIntervalsPossible,
            DateTime? maximumFutureFromTime, DateTime? maximumFutureToTime)
            : base(instrument, index, amountOfBars, null)
        {
            this.MaximumFutureFromTime = maximumFutureFromTime;
            this.MaximumFutureToTime = maximumFutureToTime;
        }

        public void FireCallback(IDatafeedHistory datafeed)
        {
            // The window is half-open and compared against local time. Inside it no datafeed query
            // is made, and the callback receives a Cancelled status with null data.
            if (DateTime.Now >= DataFilterStart && DateTime.Now < DataFilterEnd)
            {
                // The callback is copied to a local first so the null check and the call use the
                // same delegate.
                var cb = callback;
                if (cb != null)
                {
                    var hsi = new DatafeedHistoryStatusItem(id, false, DatafeedHistoryStatus.Cancelled);

                    cb(id, hsi, null);
                }
                return;
            }

            DataType?[] scheduled;

            // Short second or minute bars (a whole count under 60 after dividing Period by 1000 or
            // 60000) ask for Level1 before Daily; all other intervals ask for Daily first. For
            // example, Minute with Period 300000 gives 5, so the order is null, Level1, Daily.
            switch (Interval)
            {
                case BarsPeriodType.Second when Period / 1000 % 1 == 0 && Period / 1000 < 60:
                case BarsPeriodType.Minute when Period / 60000 % 1 == 0 && Period / 60000 < 60:
                    scheduled = new DataType?[] {null, DataType.Level1, DataType.Daily};
                    break;
                default:
                    scheduled = new DataType?[] {null, DataType.Daily, DataType.Level1};
                    break;
            }

            // Each entry starts a separate request with the same id, so the completion path below
            // can run once per scheduled type.
            foreach (var datatype in scheduled)
            {
                datafeed.AsyncGetHistory(
                    id,
                    new DatafeedHistoryRequest(instrument, Index, fromTime, toTime, Period,
                        Interval, SessionsType, DataType, datatype,
                        HistoryTradeCallbackType.TradePrice, 0, false),
                    (rId, status, data) =>
                    {
                        // For tick requests the returned data is discarded and null is passed on.
                        if (IsTicks)
                        {
                            this.FireCallback_was_invoked(datafeed, null);
                            return;
                        }

                        FireCallback_was_invoked(datafeed, data);
                    });
            }
        }
    }
}
