using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValbeZa.Helper.Extensions;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.Helper.Datafeed
{
    /// <summary>
    /// One tier of the reconnect schedule: wait Interval milliseconds between attempts, for Retries
    /// attempts before moving to the next tier.
    /// </summary>
    public struct ReconnectInterval
    {
        public readonly int Interval;
        public readonly int Retries;

        public ReconnectInterval(int interval, int retries)
        {
            Interval = interval;
            Retries = retries;
        }
    }
}
namespace ValbeZa.Helper.Datafeed
{
    /// <summary>
    /// Implements automatic datafeed reconnection mechanic.
    /// </summary>
    public class DatafeedReconnection
    {
        public readonly IDatafeed Datafeed;

        private int reconnectAttempt;
        private int disconnectAttempt;
        private List<ReconnectInterval> reconnectIntervals;
        private EventHandler reconnectAttemptEvent;

        public List<ReconnectInterval> ReconnectIntervals
        {
            get => reconnectIntervals;
            set => reconnectIntervals = value;
        }
        
        public event EventHandler ReconnectAttempt
        {
            add => reconnectAttemptEvent = (EventHandler) Delegate.Combine(reconnectAttemptEvent, value);
            remove
                => reconnectAttemptEvent = (EventHandler) Delegate.Remove(reconnectAttemptEvent, value);
        }

        private ICore _Core => Datafeed.DatafeedManager.Core;

        public DatafeedReconnection(IDatafeed datafeed)
        {
            Datafeed = datafeed;

            // Default schedule: 60 tries at 1 s, then 50 at 10 s, then 10 at 60 s; 120 disconnect
            // attempts in all before giving up.
            ReconnectIntervals = new List<ReconnectInterval>()
            {
                new ReconnectInterval(1000, 60),
                new ReconnectInterval(10000, 50),
                new ReconnectInterval(60000, 10),
            };
        }

        /// <summary>
        /// Resets reconnect and disconnect attempts.
        /// </summary>
        public void Reset()
        {
            reconnectAttempt = 0;
            disconnectAttempt = 0;
        }

        /// <summary>
        /// Schedules a datafeed reconnect according to defined reconnect intervals.
        /// </summary>
        /// <returns>True if reconnection has been scheduled; otherwise False.</returns>
        public bool ScheduleReconnect()
        {
            // Gives up once the count passes the total retries across all tiers; with the defaults
            // the 121st call returns false until Reset is called.
            if (++disconnectAttempt > ReconnectIntervals.Sum(i => i.Retries))
                return false;

            // Interval is picked before reconnectAttempt is incremented, so attempt 0 maps to the
            // first tier; if no tier matches, the reconnect runs without waiting.
            int reconnectInterval = GetReconnectInterval()?.Interval ?? 0;
            reconnectAttempt++;

            // Each scheduled reconnect gets its own thread so the caller is not blocked during the
            // wait.
            Thread thread = new Thread(
                delegate ()
                {
                    if (reconnectInterval > 0)
                        Thread.Sleep(reconnectInterval);

                    Reconnect();
                }
            )
            {
#if UNRESOLVED_API // ICore.Datafeeds stands nowhere
                Name = $"Datafeed reconnect {_Core.Datafeeds.GetName(Datafeed)}"
#else
                Name = $"Datafeed reconnect {Datafeed.Name}"
#endif
            };

            thread.Start();

            return true;
        }

        /// <summary>
        /// Gets next reconnect interval.
        /// </summary>
        /// <returns>Reconnect interval.</returns>
        private ReconnectInterval? GetReconnectInterval()
        {
            int retries = 0;

            // Tiers are cumulative: with the defaults, attempts 0 to 59 get 1000 ms, 60 to 109 get
            // 10000 ms and 110 to 119 get 60000 ms.
            for (int i = 0; i < ReconnectIntervals.Count; i++)
            {
                retries += ReconnectIntervals[i].Retries;

                if (reconnectAttempt < retries)
                {
                    return ReconnectIntervals[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Schedules reconnect interval according to provided interval.
        /// </summary>
        /// <param name="interval">Interval for reconnect schedule.</param>
        private void ScheduleReconnectInterval(int interval)
        {
#if UNRESOLVED_API // ICore.Messenger, ICore.Datafeeds and ITimerService.Schedule stand nowhere
            _Core.Messenger.Info($"{_Core.Datafeeds.GetName(Datafeed)}: Reconnect #{reconnectAttempt} of {disconnectAttempt} to {interval} ms interval scheduled.");

            _Core.TimerService.Schedule(
                ReconnectTimerCallback,
                interval,
                $"Datafeed.DatafeedReconnection.ScheduleReconnectInterval('{_Core.Datafeeds.GetName(Datafeed)}')"
            );
#else
            Datafeed.DatafeedManager.LogInfo($"{Datafeed.Name}: Reconnect #{reconnectAttempt} of {disconnectAttempt} to {interval} ms interval scheduled.");

            _Core.TimerService.TickOnce(interval, ReconnectTimerCallback);
#endif
        }

        private void ReconnectTimerCallback(ITimerService timerService, int interval, object state)
        {
            Reconnect();
        }

        /// <summary>
        /// Connects the datafeed if it is still disconnected; otherwise schedules the next reconnect.
        /// </summary>
        private void Reconnect()
        {
            // A feed that is already connected or connecting is not connected again; instead
            // another attempt is scheduled, which still counts towards the retry limit.
            if (Datafeed.ConnectionStatus.IsDisconnectedOrReconnecting())
            {
#if UNRESOLVED_API // EventHandlerHelper stands nowhere
                EventHandlerHelper.RaiseSafely(
                    reconnectAttemptEvent,
                    new object()
                );
#else
                try
                {
                    reconnectAttemptEvent?.Invoke(new object(), EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Datafeed.DatafeedManager.LogException(ex);
                }
#endif

                try
                {
                    Datafeed.Connect(new AlroniaCancellationToken(), false);
                }
                catch (Exception ex)
                {
#if UNRESOLVED_API // ICore.Messenger and ToDetailedString stand nowhere
                    _Core.Messenger.Error($"Error: Reconnection: {ex.ToDetailedString()}");
#else
                    Datafeed.DatafeedManager.LogError($"Error: Reconnection: {ex}");
#endif
                    // A failed Connect schedules the next attempt, so the wait moves up the tiers
                    // until the limit is reached.
                    ScheduleReconnect();
                }
            }
            else
                ScheduleReconnect();
        }
    }
}
