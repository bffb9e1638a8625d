/*
 * A manual-reset event serves as the cancellation flag. Cancel signals it and raises Canceled,
 * while polling, blocking waits and ThrowIfCancellationRequested all read its state. Cancellation
 * can be turned off at construction, after which Cancel throws. Dispose raises Disposed, releases
 * the event and drops both handler lists, so members that touch the event afterward fail.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;

namespace ValbeZa.Plugins.Tasks
{
    public sealed class AlroniaCancellationToken : IDisposable
    {
        /// <summary>
        /// Only HasValue matters here: it is true when cancellation is allowed and null when it is
        /// off, and any stored value is always true.
        /// </summary>
        private bool? canBeCanceled;

        private ManualResetEvent resetEvent;

        private EventHandler canceled;
        public event EventHandler Canceled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.canceled += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.canceled -= value; }
        }

        private EventHandler disposed;
        public event EventHandler Disposed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.disposed += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.disposed -= value; }
        }

        public bool CanBeCanceled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.canBeCanceled.HasValue; }
        }

        public bool IsCancellationRequested
        {
            // A zero timeout polls the event without blocking. Nothing ever resets the event, so
            // it stays signalled after Cancel.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.resetEvent.WaitOne(0); }
        }

        /// <summary>Whether the connect this token belongs to is still running (a datafeed clears it when it gives up).</summary>
        public bool IsConnecting { get; set; }

        /// <summary>The framework token of the cancellation as it stands now.</summary>
        public CancellationToken Token => IsCancellationRequested ? new CancellationToken(true) : CancellationToken.None;

        public WaitHandle WaitHandle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.resetEvent; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlroniaCancellationToken(bool canBeCanceled)
        {
            // The event starts unsignalled, so a new token is never already cancelled.
            InitWaitHandle(false);

            if (canBeCanceled)
                InitCanBeCanceled();
            else
                DisableCancellation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlroniaCancellationToken()
            : this(true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel()
        {
            if (!this.canBeCanceled.HasValue)
                throw new InvalidOperationException("Cancelation is turned off.");

            // The event is set before Canceled is raised, so handlers already see
            // IsCancellationRequested as true. A second Cancel sets it again and raises Canceled
            // again.
            this.resetEvent.Set();

            if (this.canceled != null)
                this.canceled(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThrowIfCancellationRequested()
        {
            // Throws StopException rather than OperationCanceledException, so callers must catch
            // that type.
            if (this.IsCancellationRequested)
                throw new StopException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne()
        {
            return this.resetEvent.WaitOne();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(int milliseconds)
        {
            return this.resetEvent.WaitOne(milliseconds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(WaitHandle otherWaitHandle, int timeout, int discretizationTimeout)
        {
            // Alternates short waits on this token and on the other handle. For example, timeout
            // 120 with step 50 runs rounds at 120, 70 and 20, then stops at -30, so it can block
            // for up to about 300 ms. A timeout of 0 still runs one round, and true means either
            // handle fired without saying which.
            bool infinite = timeout == Timeout.Infinite;

            while (infinite || timeout >= 0)
            {
                if (WaitOne(discretizationTimeout))
                    return true;
                if (otherWaitHandle.WaitOne(discretizationTimeout))
                    return true;

                if (!infinite)
                    timeout -= discretizationTimeout;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(WaitHandle otherWaitHandle, int timeout)
        {
            // Each handle is checked in turns of 50 ms.
            var discretizationTimeout = 50;
            return WaitOne(otherWaitHandle, timeout, discretizationTimeout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(WaitHandle otherWaitHandle)
        {
            // -1 equals Timeout.Infinite, so this waits until either handle is signalled.
            var timeout = -1;
            return WaitOne(otherWaitHandle, timeout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Disposed is raised while the event is still open, so handlers can still query it.
            // Clearing both handler fields afterward means a second Dispose raises nothing.
            if (this.disposed != null)
                this.disposed(this, EventArgs.Empty);

            this.resetEvent.Dispose();

            this.canceled = null;
            this.disposed = null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitWaitHandle(bool initialState)
        {
            this.resetEvent = new ManualResetEvent(initialState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitCanBeCanceled()
        {
            bool canBeCanceled = true;
            this.canBeCanceled = canBeCanceled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableCancellation()
        {
            this.canBeCanceled = null;
        }
    }
}
