using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
#if UNRESOLVED_API // BackgroundProcessing.Infrastructure stands nowhere.
using ValbeZa.API.BackgroundProcessing.Infrastructure;
#endif
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.API.Backtesting.DataStores
{
    internal sealed partial class DatafeedTicksDataStore : TicksDataStoreBase
    {
        private readonly Dictionary<DatafeedTicksRequest, Tuple<IEnumerable<Level1Quote>,int>> _dataCache;
        private readonly List<ActiveRequest> _activeRequests;

        public DatafeedTicksDataStore(ICore core)
            : base(core)
        {
            _dataCache = new Dictionary<DatafeedTicksRequest, Tuple<IEnumerable<Level1Quote>, int>>();
            _activeRequests = new List<ActiveRequest>();
        }

        protected override void ProcessRequest(DatafeedTicksRequest request)
        {
            // Repeated request objects are ignored while a download for them is still running; the
            // check uses reference equality.
            if (_activeRequests.Exists(r => r.Request == request))  return;
            // The instrument's datafeed, found among the connected ones by its account connection.
            var df = DatafeedsProvider.Instance.GetCachedDatafeedTicks(request.Instrument.GetDatafeed()?.AccountConnection?.Id ?? 0);
            if (df == null) throw new DataException("No valid ticks datafeed for instrument found!");

            // A cached result is replayed without contacting the feed, so progress jumps straight
            // to 100.
            if (_dataCache.TryGetValue(request, out var res))
            {
                AddTicks(df, res.Item2, request, res.Item1);
                RaiseProgress(100);
                return;
            }

            RequestNextInternal(request, df, 1, request.StartTimestamp, (id, data) =>
            {
                // Only the first batch for a request is cached; later batches for the same request
                // leave the entry unchanged.
                if (!_dataCache.ContainsKey(request))
                    _dataCache.Add(request, new Tuple<IEnumerable<Level1Quote>, int> (data.TickRows,data.TotalCount));
                AddTicks(df, id, request, data.TickRows);
            },onComplete: () =>
            {
                // Runs once the feed reports completion, so a new request with the same object can
                // start again.
                _activeRequests.RemoveAll(t => t.Request == request);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRequestActive(DatafeedTicksRequest request)
            => _activeRequests.Any(t => t.Request == request);

        // IDatafeedHistory.RequestNext/GetData, the history request's IsComplete, AddBars, the streams' EqualsHistoryRequest
        // and the Container queue stand nowhere; the ticks come through IDatafeedTicks.AsyncGetTicks instead.
#if UNRESOLVED_API
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestNextInternal(
            IDatafeedHistory df,
            int id,
            DatafeedHistoryRequest request,
            IBarStore bars)
        {
            // Returns early so a completed request is never sent to the feed again.
            if (request.IsComplete)
                return;                     // kein weiterer Batch nötig

            df.RequestNext(request);

            // Bars are added only after the batch that completes the request, not after each
            // batch.
            if (request.IsComplete)
                AddBars(df, id, bars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTicks(
            IDatafeedHistory df,
            int id,
            DatafeedTicksData requestData)
        {
            var ticksData = df.GetData(id) as DatafeedTicksData;
            // Nothing is appended when the feed holds no ticks data under this id.
            ticksData?.Ticks.AddRange(requestData.Ticks);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConcatEnumerateTicks(int id, IEnumerable<Level1Quote> bars, int totalCount)
        {
            var totalRequests = _streams[id].EqualsHistoryRequest.GetTotalRequests();
            // Example: 50 ticks, 3 total requests and a total of 1000 give (50 + 200) * 100 / 1000
            // = 25.
            double progress = (bars.Count() + (100 * (totalRequests - 1))) * 100 / totalCount;
            // The formula can exceed 100 when the counts disagree, so the value is capped.
            if (progress > 100) progress = 100;
            RaiseProgress(progress);
            foreach (var tick in bars)
                _ticks.Enqueue(new Container(id, tick));
        }
#else
        /// <summary>
        /// Asks the datafeed for the request's ticks from the time on, under the id (which Stop cancels); the ticks it
        /// gives come back as quotes of the request's instrument, and the request is done.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestNextInternal(
            DatafeedTicksRequest request,
            IDatafeedTicks df,
            int id,
            DateTime from,
            Action<int, RequestResult> onData,
            Action onComplete)
        {
            _activeRequests.Add(new ActiveRequest { Request = request, Id = id, Datafeed = df });
            df.AsyncGetTicks(id, request.Instrument, from, request.EndTimestamp, (datafeed, requestId, ticks) =>
            {
                var quotes = (ticks ?? new DatafeedTicksData()).Select(t => ToQuote(request.Instrument, t)).ToList();
                onData(requestId, new RequestResult { TickRows = quotes, TotalCount = quotes.Count });
                onComplete();
            });
        }

        /// <summary>
        /// A tick as a quote: its price is the last, and its bid and ask (the price when the tick has none).
        /// </summary>
        private static Level1Quote ToQuote(IInstrument instrument, DatafeedTickData tick)
        {
            var ex = tick as DatafeedTickDataEx;
            return ex != null
                ? new Level1Quote(instrument, ex.AskPrice, ex.BidPrice, ex.Price, ex.AskSize, ex.BidSize, ex.Volume, ex.Timestamp, Exchanges.Default)
                : new Level1Quote(instrument, tick.Price, tick.Price, tick.Price, 0, 0, tick.Volume, tick.Timestamp, Exchanges.Default);
        }

        /// <summary>
        /// The ticks of the request go to its instrument's stream, enumerated with their count for the progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTicks(
            IDatafeedTicks df,
            int count,
            DatafeedTicksRequest request,
            IEnumerable<Level1Quote> ticks)
        {
            AddTicks(request.Instrument, ticks);
        }

        protected override IEnumerator<Level1Quote> Enumerate(IList<Level1Quote> ticks)
        {
            return new ResultEnumeratorWithProgress(ticks, ticks.Count);
        }
#endif
        protected override double GetProgress(IEnumerator<Level1Quote> quotesEnumerator)
        {
            var enumerator = quotesEnumerator as ResultEnumeratorWithProgress;
            // Enumerators of any other type report no progress.
            if (enumerator == null) return 0;

            return enumerator.GetProgress();
        }

        public override void Stop()
        {
            base.Stop();
            // Each feed download still running is asked to stop before the list is emptied.
            foreach (var t in _activeRequests)
#if UNRESOLVED_API // IDatafeedTicks stops a download by StopAsyncGetTicks.
                t.Datafeed.StopRequest(t.Id);
#else
                t.Datafeed.StopAsyncGetTicks(t.Id);
#endif
            _activeRequests.Clear();
        }

            private sealed class RequestResult
            {
                internal IEnumerable<Level1Quote> TickRows { get; set; }

                internal int TotalCount { get; set; }
            }

            private sealed class ActiveRequest
            {
                internal DatafeedTicksRequest Request { get; set; }

                internal int Id { get; set; }

                internal IDatafeedTicks Datafeed { get; set; }
            }

            // Helper class for enumeration
            private sealed class ResultEnumeratorWithProgress : IEnumerator<Level1Quote>
            {
                private readonly IEnumerator<Level1Quote> _result;
                private readonly int _count;
                private int _index;

                internal ResultEnumeratorWithProgress(IEnumerable<Level1Quote> requestResult, int count)
                {
                    _result = requestResult.GetEnumerator();
                    _count = count;
                }

                public void Dispose() => _result.Dispose();

                public bool MoveNext()
                {
                    ++_index;
                    return _result.MoveNext();
                }

                public void Reset()
                {
                    _index = 0;
                    _result.Reset();
                }

                public Level1Quote Current => _result.Current;

                object IEnumerator.Current => Current;

                internal double GetProgress()
                {
                    // The index counts MoveNext calls, including the final one that returns false,
                    // so the result can pass 100 by one step; a zero count gives infinity.
                    return _index * 100 / (double)_count;
                }
            }
        }
    }
