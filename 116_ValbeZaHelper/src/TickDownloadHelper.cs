/*
 * Downloads tick or ask/bid history one day at a time on a background task, awaiting the
 * datafeed's event-based replies. Each day gets its own request ending one tick before the next
 * day starts, a TaskCompletionSource, and a temporary handler that accepts only the reply whose
 * end time matches. The handler is attached before the request is sent and detached once the reply
 * arrives, so a reply raised synchronously is still caught. Each day's result reaches
 * resultCallback before the next request is sent, so days arrive in order. Progress is reported as
 * the covered fraction of the span.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Additional implementations to make the download of ticks easier.
    /// </summary>
    public static class TickDownloadHelper
    {
        /// <summary>
        /// Because ct is passed to Task.Run and thrown inside, cancelling it ends the returned task
        /// in the Canceled state.
        /// </summary>
        public static Task DownloadTicksWithProgressAsync(DatafeedHistoryRequest request,
            IDatafeedTicks datafeed, Action<DatafeedHistoryRequest, DatafeedTicksData> resultCallback,
            Action<double> progressCallback,
            CancellationToken ct)
        {
            return Task.Run(async () =>
            {
                // Days are stepped from BarStartTime in whole days, so each window keeps that
                // start's time of day and the last window may extend past BarEndTime.
                for (DateTime time = request.BarStartTime; time <= request.BarEndTime; time = time.AddDays(1))
                {
                    ct.ThrowIfCancellationRequested();

                    // Reports the covered fraction as a value from 0 to 1. For example, three days
                    // into a ten-day span reports 0.3.
                    progressCallback?.Invoke((time - request.BarStartTime).TotalDays
                                             / (request.BarEndTime - request.BarStartTime).TotalDays);

                    TaskCompletionSource<DatafeedTicksData> promiseData = new TaskCompletionSource<DatafeedTicksData>();
                    // Copies instrument, periodicity, provider and bar count, narrowed to this one
                    // day.
                    DatafeedHistoryRequest dayRequest = new DatafeedHistoryRequest(request.Instrument,
                        request.Periodicity, request.BarsPeriodType, time, time.AddDays(1).AddTicks(-1), request.Provider,
                        request.BarCount);

                    // Cancelling completes the wait with null so the await returns; the cancellation
                    // is then thrown before resultCallback is called. The registration is never
                    // disposed, so registrations accumulate once per day.
                    ct.Register(() => { promiseData.TrySetResult(null); });

                    void RequestCallback(IDatafeedHistory df, int id, DatafeedTicksData res)
                    {
                        // Once cancelled, replies are dropped because the cancel registration has
                        // already completed the wait.
                        if (ct.IsCancellationRequested)
                            return;

                        // The event is shared by every request on this datafeed, so replies are
                        // matched by end time alone.
                        if (time.AddDays(1).AddTicks(-1) != res.Request.BarEndTime)
                            return; //not our request response

                        promiseData.TrySetResult(res);
                    }

                    datafeed.HistoryTicksReceived += RequestCallback;
                    datafeed.HistoryRequestTicks(dayRequest, 0);

                    DatafeedTicksData dayData = await promiseData.Task;
                    datafeed.HistoryTicksReceived -= RequestCallback;
                    ct.ThrowIfCancellationRequested();

                    resultCallback(dayRequest, dayData);
                }

                // Sent once after the last day.
                progressCallback?.Invoke(100);
            }, ct);
        }

        /// <summary>
        /// Runs the same day-by-day loop as the tick download, using the ask/bid request method and
        /// event.
        /// </summary>
        public static Task DownloadAskBidWithProgressAsync(DatafeedHistoryRequest request,
            IDatafeedAskBidHistory datafeed, Action<DatafeedHistoryRequest, AskBidHistoryData> resultCallback,
            Action<double> progressCallback,
            CancellationToken ct)
        {
            return Task.Run(async () =>
            {
                for (DateTime time = request.BarStartTime; time <= request.BarEndTime; time = time.AddDays(1))
                {
                    ct.ThrowIfCancellationRequested();

                    progressCallback?.Invoke((time - request.BarStartTime).TotalDays
                                             / (request.BarEndTime - request.BarStartTime).TotalDays);

                    TaskCompletionSource<AskBidHistoryData> promiseData = new TaskCompletionSource<AskBidHistoryData>();
                    DatafeedHistoryRequest dayRequest = new DatafeedHistoryRequest(request.Instrument,
                        request.Periodicity, request.BarsPeriodType, time, time.AddDays(1).AddTicks(-1), request.Provider,
                        request.BarCount);

                    // Same cancellation handling as the tick download: the wait ends with null, the
                    // cancellation is thrown before resultCallback, and the registration stays in place.
                    ct.Register(() => { promiseData.TrySetResult(null); });

                    void RequestCallback(IDatafeedHistory df, int id, AskBidHistoryData res)
                    {
                        if (ct.IsCancellationRequested)
                            return;

                        // Matches by end time alone, as in the tick download.
                        if (time.AddDays(1).AddTicks(-1) != res.Request.BarEndTime)
                            return; //not our request response

                        promiseData.TrySetResult(res);
                    }

                    datafeed.HistoryAskBidReceived += RequestCallback;
                    datafeed.HistoryRequestAskBid(dayRequest, 0);

                    AskBidHistoryData dayData = await promiseData.Task;
                    datafeed.HistoryAskBidReceived -= RequestCallback;
                    ct.ThrowIfCancellationRequested();

                    resultCallback(dayRequest, dayData);
                }

                progressCallback?.Invoke(100);
            }, ct);
        }
    }
}
