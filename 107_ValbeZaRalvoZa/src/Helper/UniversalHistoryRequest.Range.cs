using System;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper
{
    /// <summary>
    /// The request's span, bar interval and receiver, which its caller sets before FireCallback asks the datafeed.
    /// </summary>
    public partial class UniversalHistoryRequest
    {
        /// <summary>Receives each answer: the request id, how it ended, and the bars.</summary>
        public Action<int, DatafeedHistoryStatusItem, IBarStore> callback { get; set; }

        public DateTime fromTime { get; set; }
        public DateTime toTime { get; set; } = DateTime.Now;
        /// <summary>The bar's length: milliseconds for seconds and minutes, else a count of the interval.</summary>
        public int Period { get; set; } = 60000;
        public DatafeedHistoryPeriodicity Interval { get; set; } = DatafeedHistoryPeriodicity.Minute;
        /// <summary>Whether the bars cover the market's session only.</summary>
        public bool SessionsType { get; set; }
        public DataType DataType { get; set; }
        /// <summary>The service's maintenance window, when its history is not asked for.</summary>
        public DateTime DataFilterStart { get; set; }
        public DateTime DataFilterEnd { get; set; }

        public DateTime FromDate => fromTime;
        public string Symbols => instrument.Symbol;

        private int id => Id;
        private IInstrument instrument => DatafeedRequest.Instrument;
        private bool IsTicks => Interval == DatafeedHistoryPeriodicity.Tick;

        private void FireCallback_was_invoked(IDatafeedHistory datafeed, IBarStore data) =>
            callback?.Invoke(id, new DatafeedHistoryStatusItem(id, data != null,
                data == null ? DatafeedHistoryStatus.NoData : DatafeedHistoryStatus.Completed), data);
    }

    /// <summary>The bar intervals a history request names, as the program's periodicities.</summary>
    internal static class BarsPeriodType
    {
        public const DatafeedHistoryPeriodicity Second = DatafeedHistoryPeriodicity.Second;
        public const DatafeedHistoryPeriodicity Minute = DatafeedHistoryPeriodicity.Minute;
    }

    internal static class DatafeedHistoryExtensions
    {
        /// <summary>Asks a datafeed for history with a receiver of the request id, its status and the bars.</summary>
        public static void AsyncGetHistory(this IDatafeedHistory datafeed, int requestId, DatafeedHistoryRequest request,
            Action<int, DatafeedHistoryStatusItem, IBarStore> callback) =>
            datafeed.AsyncGetHistory(requestId, request, (feed, id, r, bars) => callback(id,
                new DatafeedHistoryStatusItem(id, bars != null,
                    bars == null ? DatafeedHistoryStatus.NoData : DatafeedHistoryStatus.Completed), bars));
    }
}
