using System.Collections.Concurrent;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.API.Backtesting.DataStores
{
    /// <summary>
    /// Downloads a range of tick history from a datafeed, slice by slice, into a tick processor.
    /// </summary>
    partial class TickDownloader
    {
        /// <summary>
        /// The ticks of one slice of the request, from the datafeed's tick history (the request's id cancels it).
        /// </summary>
        private static async System.Threading.Tasks.Task<TickHistoryResult> RequestHistoryAsync(IDatafeedTicks df, TickDataRequest request,
            System.DateTime from, System.DateTime to, System.Threading.CancellationToken ct)
        {
            var done = new System.Threading.Tasks.TaskCompletionSource<DatafeedTicksData>();
            using (ct.Register(() => { df.StopAsyncGetTicks(request.Id); done.TrySetCanceled(); }))
            {
                df.AsyncGetTicks(request.Id, request.Instrument, from, to, (datafeed, id, ticks) => done.TrySetResult(ticks));
                var data = await done.Task.ConfigureAwait(false);
                var result = new TickHistoryResult();
                if (data != null)
                    foreach (var tick in data)
                        result.TickRows.Add(new TickRow { Time = tick.Timestamp, Price = tick.Price, Size = (int)tick.Volume });
                return result;
            }
        }
    }

    /// <summary>
    /// The ticks a tick history request gave, one row each.
    /// </summary>
    internal sealed class TickHistoryResult
    {
        public readonly System.Collections.Generic.List<TickRow> TickRows = new System.Collections.Generic.List<TickRow>();
    }

    internal struct TickRow
    {
        public System.DateTime Time;
        public double Price;
        public int Size;
    }

    /// <summary>
    /// Takes the ticks of a download, tagged with the id of the datafeed they come from: Begin opens the download, the
    /// ticks and each slice's end-of-day update follow, and EndTransaction closes each slice and the download.
    /// </summary>
    internal interface ITickProsessor
    {
        void LagacyBegin(int datafeedId);

        void LagacyProcessTick(int datafeedId, Level1Quote quote);

        void LagacyEnddayUpdate(int datafeedId, Level1Quote quote);

        void LagacyEndTransaction(int datafeedId);
    }

    /// <summary>
    /// The core's connected datafeeds that serve tick history, found by the id of their account connection.
    /// </summary>
    internal sealed class DatafeedsProvider
    {
        private readonly ICore _core;

        public DatafeedsProvider(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// Set by the backtest manager when the core initialises it.
        /// </summary>
        public static DatafeedsProvider Instance { get; internal set; }

        public IDatafeedTicks GetCachedDatafeedTicks(int id)
        {
            var connections = _core.RealtimeManager != null ? _core.RealtimeManager.ConnectedConnections : null;
            if (connections == null)
                return null;
            foreach (var datafeed in connections)
                if (datafeed is IDatafeedTicks && datafeed.AccountConnection != null && datafeed.AccountConnection.Id == id)
                    return (IDatafeedTicks)datafeed;
            return null;
        }
    }
}
