/*
 * Market data source for a backtest. InitAsync takes the bar requests and a callback that receives
 * an Exception. GetInitalBars, PerformNextStep, which returns a bool, and PerformUpdates, which
 * hands quotes to an IDataStoreVisitor, step through the data, and Stop ends it. The last quote
 * and the current time are asked per instrument.
 */
using ValbeZa.Plugins.Bars;
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IDataStore : IProgressProvider
    {
        bool IsBarsBased { get; }

        void InitAsync(IEnumerable<BarsRequest> requests, Action<Exception> onReadyCallback);

        IEnumerable<IBarBuilder> GetInitalBars();

        bool PerformNextStep();

        void PerformUpdates(IDataStoreVisitor visitor);

        void Stop();

        Level1Quote GetLastQuote(IInstrument instrument);

        DateTime Now(IInstrument instrument);
    }
}
