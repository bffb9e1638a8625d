/*
 * Plugin that loads and maintains bar history for instruments. Callback-based AsyncGetHistory is
 * keyed by an int request id, the same id StopAsyncGet takes; StopAllAsyncGet stops every such
 * request. Task-based GetHistoryAsync returns a bar store and accepts an optional cancellation
 * token. Stored history can be cleared, and bar updates applied, listed and removed per datafeed,
 * instrument and time frame. HistoryInvalidated is exposed as an event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    public interface IHistoryManager : IPlugin
    {
        event EventHandler<HistoryInvalidatedEventArgs> HistoryInvalidated;

        int GenerateRequestId();

        /// <summary>
        /// The last history request asked of the manager.
        /// </summary>
        DatafeedHistoryRequest LastRequest { get; }

        Task<double> ATRAsync(IInstrument instrument, ITimeFrame timeFrame);

        void AsyncGetHistory(
            int requestId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool bUseBarCache);

        /// <summary>
        /// Same as the overload above but with an explicit datafeed Guid before the request.
        /// </summary>
        void AsyncGetHistory(
            int requestId,
            Guid datafeedId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool bUseBarCache);

        bool StopAsyncGet(int requestId);

        void StopAllAsyncGet();

        /// <summary>
        /// The token is a nullable CancellationToken defaulting to null, so calls need not pass
        /// one.
        /// </summary>
        Task<IBarStore> GetHistoryAsync(DatafeedHistoryRequest request, CancellationToken? token = null);

        Task<IBarStore> GetHistoryAsync(DatafeedHistoryRequest request, Guid datafeedId, CancellationToken? token = null);

        bool ExistsHistoryDatafeed(IInstrument instrument);

        IDatafeedHistory GetCurrentHistoryDatafeed(IInstrument instrument);

        bool HasHistoryData(Guid datafeedId);

        void ClearHistoryData(
            DatafeedHistoryRequest request);

        /// <summary>
        /// Only the datafeed Guid is required; instrument defaults to null and
        /// showGuiWarningOnException to false.
        /// </summary>
        void ClearHistoryData(
            Guid datafeedId, 
            IInstrument instrument = null,
            bool showGuiWarningOnException = false);

        void UpdateBar(
            DatafeedHistoryRequest request, 
            Bar bar);

        IEnumerable<BarsUpdateInfo> GetBarsUpdateInfos();
        IEnumerable<Bar> GetBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame);

        void RemoveBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame, IEnumerable<DateTime> timestamps);

        /// <summary>
        /// Three ApplyBarUpdates overloads take bars keyed by a request, by a time frame and
        /// instrument, or as a whole bar store.
        /// </summary>
        void ApplyBarUpdates(
            Guid datafeedId,
            DatafeedHistoryRequest request,
            IList<Bar> bars);

        void ApplyBarUpdates(
            Guid datafeedId, 
            ITimeFrame timeFrame, 
            IInstrument instrument, 
            IList<Bar> bars);

        void ApplyBarUpdates(Guid datafeedId, IBarStore bars);

        bool IsHistoryRequestSupported(IInstrument instrument, ITimeFrame timeFrame);
    }
}
