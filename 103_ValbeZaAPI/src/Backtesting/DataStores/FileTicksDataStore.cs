/*
 * Feeds backtests with ticks from two sources. FileTicksDataStore starts a TicksFileReader on the
 * first request, and the reader passes the ticks it reads to the base store's AddTicks; Stop halts
 * the base store and then the reader. TickDownloader instead pulls ticks from a cached datafeed in
 * consecutive time slices. For each slice it sends every tick, an end-of-day placeholder and a
 * transaction end to the processor, then reports progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.DataStores
{
    internal sealed class FileTicksDataStore : TicksDataStoreBase
    {
        private readonly TicksFileReader _reader;
        private volatile bool _started;

        /// <summary>
        /// A store of the ticks of one instrument in a CSV ticks file (or a gzipped one, .gz).
        /// </summary>
        public FileTicksDataStore(ICore core, string filePath)
            : base(core)
        {
            _reader = new TicksFileReader(filePath, AddTicks);
        }

        protected override void ProcessRequest(DatafeedTicksRequest request)
        {
            // Only the first request starts reading, because the flag is set before the reader
            // starts; later requests are ignored, even those for another instrument.
            if (!_started)
            {
                try
                {
                    _started = true;
                    _reader.Start(request.Instrument);
                }
                catch(OperationCanceledException ex)
                {
                    //cancel reading (for example user action)
                }
            }
        }
        protected override double GetProgress(IEnumerator<Level1Quote> quotesEnumerator)
        {
            // File ticks report no progress through this path.
            return 0;
        }
        public override void Stop()
        {
            base.Stop();
            _reader.Stop();
        }

        
    }
    internal partial class TickDownloader
    {
        public static async Task DownloadAsync(
            TickDataRequest request,
            ICore core,
            ITickProsessor processor,
            IProgress<double> progress,
            CancellationToken ct)
        {
            var df = DatafeedsProvider.Instance.GetCachedDatafeedTicks(
                         request.InstrumentStreamingDatafeedId)
                     ?? throw new InvalidOperationException("No valid tick datafeed for instrument found");

            processor.LagacyBegin(request.InstrumentStreamingDatafeedId);
            
                // The span is added as milliseconds, so each slice covers 3600 ms of the range.
                const double span = 3600;
                var current    = request.StartTime;
                // Adding one millisecond lets a range whose start equals its end still run one
                // slice; this changes the request object itself.
                request.EndTime = request.EndTime.AddMilliseconds(1);
                while (current < request.EndTime)
                {
                    var from = current;
                    // Example: with the end at 10:00:05.001 and from at 10:00:03.600, adding the
                    // span gives 10:00:07.200, which passes the end, so to becomes 10:00:05.001.
                    var to   = (from.AddMilliseconds(span) < request.EndTime)
                        ? from.AddMilliseconds(span)
                        : request.EndTime;
                    var res = await RequestHistoryAsync(df, request, from, to, ct)
                        .ConfigureAwait(false);

                    foreach (var tr in res.TickRows)
                        processor.LagacyProcessTick(request.InstrumentStreamingDatafeedId, new Level1Quote{DateTime=tr.Time,
                            Last=tr.Price,
                            BidAskData=new TimeBidAsk(){BidPrice=tr.Price,
                                BidSize=tr.Size,
                                AskPrice=tr.Price,
                                AskSize=tr.Size,
                                Time=tr.Time}

                        });

                    // After each slice, the end-of-day update is a zero-priced quote flagged
                    // MisingBar, dated at the slice start's date and timed one millisecond before
                    // the next midnight.
                    processor.LagacyEnddayUpdate(request.InstrumentStreamingDatafeedId, new Level1Quote
                    {
                        DateTime = from.Date.ToLocalTime(),
                        Last     = 0,
                        MisingBar=true,
                        BidAskData = new TimeBidAsk
                        {
                            BidPrice = 0, BidSize = 0,
                            AskPrice = 0, AskSize = 0,
                            Time = from.Date.AddHours(23).AddMinutes(59).AddSeconds(59.999)
                        }
                    });
                    processor.LagacyEndTransaction(request.InstrumentStreamingDatafeedId);

                    // Progress uses the slice start, so a run from 10:00:00 to 10:00:05.001
                    // reports about 72 for the slice starting at 10:00:03.600, and the loop never
                    // reports 100.
                    progress?.Report(Math.Min(100, (from.ToOADate() - request.StartTime.ToOADate())/(request.EndTime.ToOADate()-request.StartTime.ToOADate()) * 100));
                    current = to;
                }
                // A final transaction end follows the loop, and it is sent even when the start
                // lies after the end and no slice ran.
                processor.LagacyEndTransaction(request.InstrumentStreamingDatafeedId);
        }
    }
}
