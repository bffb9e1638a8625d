using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// The history database as the manager uses it: which parts of a request it still lacks, and
    /// the bars it keeps.
    /// </summary>
    internal sealed class HistoryStore
    {
        public HistoryStore(ICore core)
        {
            Worker = new HistoryDbWorker(core);
            Worker.Init();
        }

        public HistoryDbWorker Worker { get; }

        /// <summary>
        /// A request's bars are written by one request at a time and read while none writes them.
        /// </summary>
        public DbLocker Locker { get; } = new DbLocker();

        /// <summary>
        /// The requests to put to the datafeed for what the database hasn't been asked yet.
        /// </summary>
        public IList<DatafeedHistoryRequest> GetMissingParts(Guid datafeedId, DatafeedHistoryRequest request)
        {
            return Split(request, Worker.GetRequestedBarsRange(datafeedId, request));
        }

        /// <summary>
        /// Cuts the range of the request that lies outside the range already requested into parts,
        /// none longer than one datafeed request may be.
        /// </summary>
        public static IList<DatafeedHistoryRequest> Split(DatafeedHistoryRequest request, DataRange requested)
        {
            var parts = new List<DatafeedHistoryRequest>();
            var from = request.FromDate;
            var to = request.ToDate;
            if (requested.DateRange == null || requested.DateRange.End < from || requested.DateRange.Begin > to)
            {
                AddParts(parts, request, from, to);
                return parts;
            }

            if (from < requested.DateRange.Begin)
                AddParts(parts, request, from, requested.DateRange.Begin);
            if (to > requested.DateRange.End)
                AddParts(parts, request, requested.DateRange.End, to);
            return parts;
        }

        private static void AddParts(List<DatafeedHistoryRequest> parts, DatafeedHistoryRequest request, DateTime from, DateTime to)
        {
            var tf = request.TimeFrame;
            while (HistoryDbWorker.IsTimeSpan2Much(to - from, tf))
            {
                var partEnd = from.AddSeconds((double)tf.GetSeconds() * HistoryDbWorker.MaxBarsPerRequest);
                parts.Add(CreatePart(request, from, partEnd));
                from = partEnd;
            }
            if (from < to)
                parts.Add(CreatePart(request, from, to));
        }

        private static DatafeedHistoryRequest CreatePart(DatafeedHistoryRequest request, DateTime from, DateTime to)
        {
            return new DatafeedHistoryRequest(request.Instrument, request.TimeFrame, from, to, request.BarType)
            {
                RootRequest = request,
                PriceKind = request.PriceKind,
                IsMarketTimeonly = request.IsMarketTimeonly
            };
        }

        public void SaveBars(Guid datafeedId, DatafeedHistoryRequest request, IEnumerable<Bar> bars)
        {
            using (Locker.LockResourceForWrite(new HistoryResource(datafeedId, request)))
                Worker.AddBars2DB(datafeedId, request, bars.ToList(), false);
        }

        public IList<Bar> GetBars(Guid datafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly)
        {
            using (Locker.LockResourceForRead(new HistoryResource(datafeedId, request)))
                return Worker.GetBarsFromDb(datafeedId, request, isMarketTimeOnly).ToList();
        }
    }
}
