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

        public abstract Level1Quote GetLastQuote(IInstrument instrument);
        public abstract DateTime Now(IInstrument instrument);
        /// <summary>
        /// Does nothing by default; derived stores override it to cancel their own work and call
        /// this first.
        /// </summary>
        public virtual void Stop()
        {
        }
    }
}
