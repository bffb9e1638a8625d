using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.API.Backtesting.DataStores
{
    /// <summary>
    /// Базовый класс для всех хранилищ.
    /// </summary>
    internal abstract class DataStoreBase : IDataStore, IProgressProvider
    {
        protected readonly ICore Core;
        protected readonly object SyncRoot = new object();
        /// <summary>
        /// Set once the data of every request has arrived (or failed), when the ready callback has been called.
        /// </summary>
        protected bool IsReady;
        private Action<Exception> _notifyReady;

        protected DataStoreBase(ICore core)
        {
            Core = core;
        }

        /// <summary>
        /// A new loading begins: the callback is called once, when it ends.
        /// </summary>
        protected void BeginLoading(Action<Exception> onReadyCallback)
        {
            lock (SyncRoot)
                IsReady = false;
            _notifyReady = onReadyCallback;
        }

        /// <summary>
        /// Ends the loading: the ready callback gets null when the data is in, or the error that ended it; later
        /// calls do nothing.
        /// </summary>
        protected void SetReady(Exception exception)
        {
            lock (SyncRoot)
            {
                if (IsReady)
                    return;
                IsReady = true;
            }
            _notifyReady(exception);
        }

        /// <summary>
        /// A request that fails ends the loading: the ready callback gets its exception.
        /// </summary>
        protected void OnError(Exception exception)
        {
            Core?.Log?.Info(InfoLogLevel.Error, GetType().Name, "OnError({0})", exception);
            SetReady(exception);
        }

        public abstract bool IsBarsBased { get; }
        public abstract void InitAsync(IEnumerable<BarsRequest> requests, Action<Exception> onReadyCallback);
        public abstract IEnumerable<IBarBuilder> GetInitalBars();
        /// <summary>
        /// Raised through OnStarted; handlers run on the caller's thread.
        /// </summary>
        public event EventHandler<ProgressProviderStatusEventArgs> Started;

        /// <exclude />
        protected void OnStarted(ProgressProviderStatusEventArgs e)
        {
            // The handler is copied first so an unsubscribe on another thread between the check
            // and the call cannot cause a null reference.
            var handler = Started;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ProgressProviderStatusEventArgs> Progress;

        /// <exclude />
        protected void OnProgress(ProgressProviderStatusEventArgs e)
        {
            var handler = Progress;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Advances the replay by one step; the return value tells the caller whether to continue.
        /// </summary>
        public abstract bool PerformNextStep();
        public abstract void PerformUpdates(IDataStoreVisitor visitor);
        public event EventHandler<ProgressProviderStatusEventArgs> Finished;

        /// <exclude />
        protected void OnFinished(ProgressProviderStatusEventArgs e)
        {
            var handler = Finished;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Returned by GetLastQuote for instruments that have no context, so callers always get a
        /// non-null quote with unit prices and a maximal timestamp.
        /// </summary>
        protected static readonly Level1Quote DefaultQuote = new Level1Quote(null, 1, 1, 1, 1, 1, 1, DateTime.MaxValue, ValbeZa.Plugins.Exchanges.Default);

        public abstract Level1Quote GetLastQuote(IInstrument instrument);
        public abstract DateTime Now(IInstrument instrument);

        /// <summary>
        /// The bar the last step completed (null when it completed none), and the bar of its instrument and time frame
        /// before it (null for its first).
        /// </summary>
        public abstract Bar Current { get; }

        public abstract Bar Previous { get; }

        /// <summary>
        /// The bars of the instrument and time frame the last step moved in.
        /// </summary>
        public abstract IBarStore CurrentBars { get; }

        /// <summary>
        /// How many steps the data gives in all, and how many of them have been taken.
        /// </summary>
        public abstract int TotalCount { get; }

        public abstract int PassedCount { get; }
        /// <summary>
        /// Does nothing by default; derived stores override it to cancel their own work and call
        /// this first.
        /// </summary>
        public virtual void Stop()
        {
        }
    }
}
