/*
 * Holds the throttling state for one request category: used and remaining counts, a window time, a
 * busy flag and an auto-reset event that waiting callers block on. Equality and hash code use only
 * the LimitType, so a HashSet of slots keeps at most one slot per category.
 */
using System;
using System.Threading;
using ValbeZa.Tradier;

namespace DatafeedEvents
{
    sealed class RateLimitSlot : IDisposable
    {
        private readonly AutoResetEvent autoResetEvent;
        private readonly LimitType limitType;
        private readonly int minuteWindow;
        private int allottedLimit;
        private int hostLimit;
        private DateTime expiry;
        private bool wait;

        public LimitType LimitType => limitType;

        public int Used { get => allottedLimit; set => allottedLimit = value; }

        public int Capacity => minuteWindow;

        public int Remaining { get => hostLimit; set => hostLimit = value; }

        public DateTime WindowStart { get => expiry; set => expiry = value; }

        public bool IsFull => hostLimit <= 0;

        public bool IsExpired { get => wait; set => wait = value; }

        public AutoResetEvent WaitHandle => this.autoResetEvent;

        public RateLimitSlot(LimitType limitType, int hostLimit, int clientLimit, int minuteWindow, long epoch)
        {
            this.limitType = limitType;
            // Used is filled from the hostLimit argument and Remaining from the clientLimit
            // argument.
            this.allottedLimit = hostLimit;
            this.hostLimit = clientLimit;
            // epoch counts seconds since the Unix epoch, so an epoch of 0 yields a window time
            // that is already in the past.
            this.expiry = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(epoch);
            this.minuteWindow = minuteWindow;
            this.autoResetEvent = new AutoResetEvent(false);

            this.wait = false;
        }

        public override bool Equals(object obj) => obj is RateLimitSlot d ? d.limitType == this.limitType : false;

        public override int GetHashCode() => this.LimitType.GetHashCode();

        /// <summary>
        /// Signals the event, which releases one thread blocked on WaitHandle.
        /// </summary>
        public void Dispose() => autoResetEvent.Set();
    }
}
