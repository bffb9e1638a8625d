using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Datafeeds;
using Level1Feed;
using DatafeedBase = Datafeeds.DatafeedBase;

namespace HistoryDatafeeds
{
    internal partial class HistoryDatafeed : DatafeedBase
    {
        private static readonly char[] LineSeparators = { '\r', '\n' };

        private readonly Queue<BarsHistoryRequest> _queuedCancelHistoryRequests = new Queue<BarsHistoryRequest>();

        private readonly List<TicksHistoryRequest> _queuedTickRequests = new List<TicksHistoryRequest>();

        public IGuiManager GuiManager { get; set; }

        public IDatafeedHistory DatafeedHistory { get; set; }

        public Func<IInstrument, bool, Task<string>> SymbolResolver { get; set; }

        public Level1FeedProvider HistoryStateProvider { get; set; }

        /// <summary>
        /// This function is called when ValbeZa needs to request data to create a new chart.
        ///  it is important that you return this function fast! Otherwise the whole application will feel slow!
        ///  
        /// If you implement this function and return true from IsLastBarOnly then ValbeZa assumes that 
        /// you store all historic data in a local format that allows fast data retrieval. If you do not (e.g. you always  
        /// have to load data from a remote source), then we suggest you leave IsLastBarOnly as false. In this 
        /// mode ValbeZa does not call this function and instead updates your data continuously using Subscribe
        ///  
        /// IHistoryRequest contains all information you need to perform your request.
        /// 
        /// There are 4 different callback functions you need to call to transmit the requested data back to ValbeZa.
        ///  Which function you need to call is specified via the enum HistoryRequestType
        /// </summary>
        /// <param name="requestId">The unique request Id</param>
        /// <param name="request">The history request</param>
        /// <param name="callback">The callback that receives the bars</param>
        public void RequestBars(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            // The request is queued before any early return, so even LoadFirstAndLastBar requests
            // stay in the queue until they are aborted or cancelled.
            _requestQueue.Add(request);
            if (request.HistoryRequestType == HistoryRequestType.LoadFirstAndLastBar)
                return;
            bool allowDownload = true;
            if (request.CustomProperties != null && request.CustomProperties.ContainsKey(BarRequest.CUSTOM_PROPERTY_AGENA_DATA_SOURCE))
            {
                // This indicates that the source for this data request is Agena and NOT IQF. 
                // Why is that important? Well, if this request comes from IQF in the first 
                // place, this would then result in an endless loop repetitively loading the
                // same instrument.
                AgenaDataSourceInfo agenaDataSourceInfo = (AgenaDataSourceInfo)request.CustomProperties[BarRequest.CUSTOM_PROPERTY_AGENA_DATA_SOURCE];
                
                // Provider.All.First throws if no provider has the ID carried in the Agena data
                // source info, so the request then fails here instead of falling through to the
                // cache.
                request.Instrument.Provider = Provider.All.First(p => p.ID == agenaDataSourceInfo.ProviderId);
                request.Instrument.AdapterId = agenaDataSourceInfo.InstrumentAdapterId;

                // Downloading stays allowed only when AllowDownload is exactly 1; any other value
                // serves this request from the local cache.
                allowDownload = agenaDataSourceInfo.AllowDownload == 1;
            }
            // A download needs a provider and no existing historical file; otherwise
            // ProcessHistory answers from what is already stored.
            if (allowDownload && request.Instrument.Provider != null && !IsHistoricalFile(requestId, request))
            {
                Task<bool> downloadTask = DownloadHistoryEndOfQueue(request.Id, request);
                // The download runs in the background so RequestBars returns at once; a failed
                // download is observed here so its exception does not go unhandled.
                downloadTask.ContinueWith(t => t.Exception.Handle(ex => true), TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                ProcessHistory(requestId, request);
            }
        }

        /// <summary>
        /// This function is called when ValbeZa needs to request ticks to create a new chart.
        ///  it is important that you return this function fast! Otherwise the whole application will feel slow!
        /// </summary>
        /// <param name="requestId">The unique request Id</param>
        /// <param name="instrument">The instrument that is requested</param>
        /// <param name="begin">The starting date from which data should be loaded</param>
        /// <param name="end">The end date at which you shall stop returning data</param>
        /// <param name="callback">Call this callback function to return data to ValbeZa</param>
        public void RequestTicks(int requestId, IInstrument instrument, DateTime begin, DateTime end, DatafeedHistoryTicksCallback callback)
        {
            // The request id is not stored, so queued tick requests keep Id at 0 and cannot be
            // matched by AbortRequest.
            _queuedTickRequests.Add(new TicksHistoryRequest() { Instrument = instrument as Instrument, StartTime = begin, EndTime = end, TicksCallback = callback } );
        }

        /// <summary>
        /// This function is called when ValbeZa needs to request ask and bid history to create a new chart.
        ///  it is important that you return this function fast! Otherwise the whole application will feel slow!
        /// </summary>
        /// <param name="requestId">The unique request Id</param>
        /// <param name="instrument">The instrument that is requested</param>
        /// <param name="begin">The starting date from which data should be loaded</param>
        /// <param name="end">The end date at which you shall stop returning data</param>
        /// <param name="callback">Call this callback function to return data to ValbeZa</param>
        public void RequestAskBid(int requestId, IInstrument instrument, DateTime begin, DateTime end, DatafeedAskBidHistoryCallback callback)
        {
            // Ask/bid requests are queued with the instrument's one-day timeframe, and the request
            // id is not stored with them.
            _queuedAskBidRequests.Add(new AskBidHistoryRequest(instrument, begin, end, instrument.GetTimeFrameForBarSize(BarSize.OneDay, 1), callback));
        }

        /// <summary>
        /// This function is called by the Agena program if ValbeZa wants to stop a running history request.
        /// </summary>
        /// <param name="requestId">The unique request Id</param>
        public void AbortRequest(int requestId)
        {
            // Supply the request to cancel and the remove the request from the main queue
            BarsHistoryRequest cancelRequest = new BarsHistoryRequest(_requestQueue.Find(p => p.Id == requestId));
            int index = _requestQueue.FindIndex(p => p.Id == requestId);
            if (index >= 0)
            {
                _requestQueue.RemoveAt(index);
            }
            // Queue the cancellation request
            _queuedCancelHistoryRequests.Enqueue(cancelRequest);
            CancelBarsRequest(cancelRequest);
            return;

        }

        private void OnRequestCancelled(object sender, RequestEventArgs e)
        {
            var item = _requestQueue.Find(p => p.Id == e.Request.Id);
            if (item == null)
            {
                e.Cancelled = true;
                return;
            }
            // Cancelled is true only if the item was really removed. A request that is no longer
            // in the queue also counts as cancelled.
            e.Cancelled = _requestQueue.Remove(item);
        }

        #region Helper Methods

        private static uint GetMaxTicks(ITimeFrame timeFrame)
        {
            // The tick limit grows with the bar interval: an interval of 1 or less gives 12600, up
            // to 60 gives 50000, and anything above that gives 80000.
            if (timeFrame.BarInterval <= 1)
                return 12600;
            if (timeFrame.BarInterval <= 60)
                return 50000;
            return 80000;
        }
        private static uint GetNumberOfDays(DatafeedHistoryRequest request)
        {
            switch (request.TimeFrame.Id)
            {
                case BarsPeriodType.Tick:
                case BarsPeriodType.Minute:
                    // Tick and minute requests cover only the requested span, rounded to whole
                    // days. For example, 36 hours rounds to 2.
                    return (uint)Math.Round((request.EndTime - request.BeginTime).TotalDays);
                default:
                    {
                        // Daily and longer timeframes count from the begin time up to now plus a
                        // 500 day margin, not up to the requested end. For example, a begin time
                        // 100 days ago gives 600.
                        uint value = (uint)Math.Round((DateTime.UtcNow - request.BeginTime).TotalDays) + 500;
                        return value;
                    }
            }
        }
        private static DateTime ConvertEndTime(DateTime time, ITimeFrame tf, IInstrument instrument)
        {
            switch (tf.Id)
            {
                case BarsPeriodType.Day:
                    DateTime bestFitTime = instrument.GetBestFitTime(time, tf);
                    // This aligns the bar time to the start time of the closest trading session,
                    // so that daily bars line up with the session instead of with midnight.
                    DateTime dateTime = instrument.GetBestFitTime(instrument.TradingHours.ClosestStartDate(bestFitTime, TradingTime.SessionStart).TimeOfDay, time, bestFitTime, tf);
                    DateTime beginTime = instrument.GetClosestTime(dateTime.AddDays(1), TradingTime.SessionEnd);
                    // If the time lies at or after the session end that follows the aligned
                    // session start, it moves to the end of the next day's session. Otherwise one
                    // bar interval is subtracted from the next day first, so the result stays
                    // within the current bar's session.
                    time = time >= beginTime ? instrument.GetClosestTime(time.AddDays(1), TradingTime.SessionEnd) : instrument.GetClosestTime(time.AddDays(1).AddTicks(-tf.IntervalTicks), TradingTime.SessionEnd);
                    break;
            }
            return time;
        }

        #endregion

        private class BarsHistoryRequest : IRequest
        {
            public int Id { get; set; }

            public bool IsCancelled { get; set; }

            public BarsHistoryRequest(DatafeedHistoryRequest request)
            {
                if (request != null)
                    Id = request.Id;
            }
        }

        private class TicksHistoryRequest : IRequest
        {
            public int Id { get; set; }

            public Instrument Instrument { get; set; }

            public DateTime StartTime { get; set; }

            public DateTime EndTime { get; set; }

            public DatafeedHistoryTicksCallback TicksCallback { get; set; }

            public bool IsCancelled { get; set; }

            public DatafeedTicksData TicksData { get; set; }
        }
    }
}
