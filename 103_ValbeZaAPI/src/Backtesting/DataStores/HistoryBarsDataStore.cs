using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.API.Backtesting.DataStores
{
    /// <summary>
    /// Replays bars already loaded from the history of one instrument and time frame: each step makes the next bar
    /// the current one, and its updates hand the bar's close to the visitor as a quote.
    /// </summary>
    internal sealed class HistoryBarsDataStore : DataStoreBase
    {
        private int _index = -1;

        public HistoryBarsDataStore(IBarStore bars)
        {
            if (bars == null) throw new ArgumentNullException("bars");
            Bars = bars;
        }

        public IBarStore Bars { get; private set; }

        public Bar Current
        {
            get { return _index >= 0 && _index < Bars.Count ? Bars[_index] : null; }
        }

        public override bool IsBarsBased
        {
            get { return true; }
        }

        public override void InitAsync(IEnumerable<BarsRequest> requests, Action<Exception> onReadyCallback)
        {
            _index = -1;
            onReadyCallback(null);
        }

        public override IEnumerable<IBarBuilder> GetInitalBars()
        {
            return new IBarBuilder[0];
        }

        public override bool PerformNextStep()
        {
            if (_index >= Bars.Count)
                return false;
            return ++_index < Bars.Count;
        }

        public override void PerformUpdates(IDataStoreVisitor visitor)
        {
            var quote = GetLastQuote(Bars.Instrument);
            if (quote != null)
                visitor.NewQuote(quote);
        }

        public override Level1Quote GetLastQuote(IInstrument instrument)
        {
            var bar = Current;
            return bar == null ? null : new Level1Quote(instrument, bar.Close, bar.Close, bar.Close, 0, 0, bar.Volume, bar.Timestamp);
        }

        public override DateTime Now(IInstrument instrument)
        {
            var bar = Current;
            return bar == null ? DateTime.MinValue : bar.Timestamp;
        }
    }
}
