/*
 * Gathers history-data requests against a datafeed provider and reports their outcome through each
 * request's own RequestAction event. HistoryLoader keeps the provider it is built with. The nested
 * BulkHistoryFetcher reaches that provider through its owner and hands it on as an IBarStore when
 * a request's bar store is prepared. The request shapes share a sequence number from RequestBase:
 * DateRequest adds a date and SeriesRequest adds an offset. RequestKey gives value equality over a
 * bar size and a bar count, and failures are raised per request with RequestResult.Fail and the
 * loader as sender.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using fuKohcGuDDBkYp0v2j;
using TPRAccess;

namespace HistoryLoading
{
    internal sealed class HistoryLoader
    {
        private readonly TprDatafeedProvider _datafeedProvider;

        private readonly ICore _core;

        public HistoryLoader(TprDatafeedProvider datafeedManager)
        {
            _datafeedProvider = datafeedManager;
        }

        public void RequestHistory(HistoryDataRequest request)
        {
        }

        public void SetBatchSize(int batchSize)
        {
        }

        private void OnRequestCompleted(object sender, RequestsEventArgs e)
        {
        }

        /// <summary>
        /// Compared by value, so two keys built from the same bar size and bar count match as
        /// dictionary or set keys.
        /// </summary>
        private sealed class RequestKey
        {
            private readonly int _barSize;

            private readonly int _barCount;

            public RequestKey(int barSize, int barCount)
            {
                _barSize = barSize;
                _barCount = barCount;
            }

            public override int GetHashCode()
            {
                // unchecked lets the multiply wrap instead of throwing when overflow checking is
                // on; for example, bar size 5 and count 10 give 1985 ^ 10 = 1995.
                unchecked
                {
                    return (_barSize * 397) ^ _barCount;
                }
            }

            public override bool Equals(object obj)
            {
                // A null argument or an object of any other type makes the cast yield null, so
                // Equals returns false.
                RequestKey other = obj as RequestKey;
                return other != null && other._barSize == _barSize && other._barCount == _barCount;
            }
        }

        private abstract class RequestBase
        {
            /// <summary>
            /// Set once at construction and kept by every derived request kind.
            /// </summary>
            public readonly int Sequence;

            protected RequestBase(int sequence)
            {
                Sequence = sequence;
            }
        }

        private sealed class DateRequest : RequestBase
        {
            internal DateTime Date;

            public DateRequest(int sequence)
                : base(sequence)
            {
            }

            public void SetDate(DateTime date)
            {
                Date = date;
            }
        }

        private sealed class SeriesRequest : RequestBase
        {
            public readonly int BarCount;

            public int Offset;

            public SeriesRequest(int sequence)
                : base(sequence)
            {
            }
        }

        private sealed class BulkHistoryFetcher
        {
            private HistoryLoader _owner;

            private List<DateRequest> _dateRequests;

            private List<SeriesRequest> _seriesRequests;

            public BulkHistoryFetcher(HistoryLoader owner)
            {
                _owner = owner;
            }

            public Task LoadHistoryAsync(IEnumerable<HistoryDataRequest> requests)
            {
                return Task.CompletedTask;
            }

            /// <summary>
            /// Start runs ProcessRequests synchronously on the caller's thread.
            /// </summary>
            public void Start()
            {
                ProcessRequests();
            }

            private void ProcessRequests()
            {
            }

            private void LoadEodRequests(IReadOnlyCollection<DateRequest> eodRequests)
            {
            }

            private void ReportResults(IReadOnlyCollection<DateRequest> eodRequests)
            {
            }

            private Task LoadChartAsync(TPRBulkResultList chartCollection)
            {
                return Task.CompletedTask;
            }

            private void LoadGrouped()
            {
            }

            private Task LoadSeriesAsync(TPRBulkResultList chartCollection, IEnumerable<SeriesRequest> requests)
            {
                return Task.CompletedTask;
            }

            /// <summary>
            /// The owner's datafeed provider is passed as the IBarStore, so the tick filter is
            /// applied to that provider.
            /// </summary>
            private void PrepareBarStore(HistoryDataRequest request)
            {
                ApplyTickFilter(request, _owner._datafeedProvider);
            }

            private static void ApplyTickFilter(HistoryDataRequest request, IBarStore barStore)
            {
            }

            private void ReportFailures(IEnumerable<HistoryDataRequest> requests, Exception e)
            {
                // Raises one Fail event per request, in the order the sequence enumerates them.
                foreach (HistoryDataRequest current in requests)
                {
                    ReportFailure(current, e);
                }
            }

            private void ReportFailure(HistoryDataRequest request, Exception e)
            {
                // Passes no bar store, so the raised event args carry null in that slot.
                RaiseFailed(request, null);
            }

            private void RaiseFailed(HistoryDataRequest request, IBarStore barStore)
            {
                // The sender is the owning HistoryLoader rather than the fetcher, so listeners see
                // the same sender as for the loader's other events.
                request.RequestAction.Raise(_owner, new RequestsEventArgs(RequestResult.Fail, request, null, barStore));
            }
        }
    }
}
