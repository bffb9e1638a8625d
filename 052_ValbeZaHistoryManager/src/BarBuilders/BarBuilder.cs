using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;

namespace ValbeZa.HistoryManager.BarBuilders
{
    /// <summary>
    /// Base of the bar builders: adds bars, quotes and ticks to its store, merging each into the
    /// current bar while the builder says it continues, and starting a new bar otherwise.
    /// </summary>
    internal abstract class BarBuilder : IBarBuilder
    {
        protected BarBuilder(IInstrument instrument, ITimeFrame timeFrame)
        {
            Instrument = instrument;
            TimeFrame = timeFrame;
            BarStore = new BarStore(instrument, timeFrame) { BarBuilder = this };
        }

        public IInstrument Instrument { get; }

        public ITimeFrame TimeFrame { get; }

        public IBarStore BarStore { get; private set; }

        public OpenPriceStrategy OpenPriceStrategy { get; set; }

        public IBarBuilderQuotesFilter QuotesFilter { get; set; }

        /// <summary>
        /// The last bar is still forming: a later bar, quote or tick may change it.
        /// </summary>
        public virtual bool HasPartialBar => BarStore.Count > 0;

        protected Bar LastBar => BarStore.Count == 0 ? null : BarStore[BarStore.Count - 1];

        /// <summary>
        /// Starts a new bar with the bar given.
        /// </summary>
        protected abstract void Init(IBar bar, DateTime? refPoint = null);

        /// <summary>
        /// Merges into the current bar and says true, or says false when a new bar must start.
        /// </summary>
        protected abstract bool Continue(IBar bar);

        protected abstract bool Continue(Level1Quote quote);

        protected abstract bool Continue(DatafeedTickData tick);

        public abstract bool WillCreateNewBar(Level1Quote quote);

        /// <summary>
        /// Says whether a new bar was started.
        /// </summary>
        public bool Add(IBar bar, DateTime? refPoint = null)
        {
            if (BarStore.Count > 0 && Continue(bar))
                return false;
            Init(bar, refPoint);
            return true;
        }

        public bool Add(IEnumerable<IBar> bars, DateTime? refPoint = null)
        {
            var created = false;
            foreach (var bar in bars)
                created |= Add(bar, refPoint);
            return created;
        }

        public bool Add(Level1Quote quote)
        {
            if (QuotesFilter != null && !QuotesFilter.Filter(this, quote))
                return false;
            if (BarStore.Count > 0 && Continue(quote))
                return false;
            Init(NewBar(quote.Timestamp, quote.LastPrice, 0));
            return true;
        }

        public bool Add(IEnumerable<Level1Quote> quotes)
        {
            var created = false;
            foreach (var quote in quotes)
                created |= Add(quote);
            return created;
        }

        public bool Add(DatafeedTickData tick)
        {
            if (QuotesFilter != null && !QuotesFilter.Filter(this, tick))
                return false;
            if (BarStore.Count > 0 && Continue(tick))
                return false;
            Init(NewBar(tick.Timestamp, tick.Price, tick.Volume));
            return true;
        }

        public bool Add(IEnumerable<DatafeedTickData> ticks)
        {
            var created = false;
            foreach (var tick in ticks)
                created |= Add(tick);
            return created;
        }

        /// <summary>
        /// A bar opened by a price; with PrevClose it opens at the close of the bar before.
        /// </summary>
        private Bar NewBar(DateTime time, double price, long volume)
        {
            var open = OpenPriceStrategy == OpenPriceStrategy.PrevClose && LastBar != null ? LastBar.Close : price;
            return new Bar(time, open, Math.Max(open, price), Math.Min(open, price), price, volume);
        }

        /// <summary>
        /// Adds a price range and its volume to the last bar.
        /// </summary>
        protected void Merge(double high, double low, double close, long volume)
        {
            var bar = LastBar;
            bar.High = Math.Max(bar.High, high);
            bar.Low = Math.Min(bar.Low, low);
            bar.Close = close;
            bar.Volume += volume;
        }

        public virtual void Clear()
        {
            BarStore.Clear();
        }

        /// <summary>
        /// The builder keeps no state beside its store's last bar.
        /// </summary>
        public virtual void RecalculateState()
        {
        }

        /// <summary>
        /// Drops a last bar that lies in the future.
        /// </summary>
        public virtual void RemoveProjectionBar()
        {
            if (LastBar != null && LastBar.Timestamp > DateTime.Now)
                BarStore.RemoveAt(BarStore.Count - 1);
        }

        public void ChangeStore(IBarStore barStore)
        {
            BarStore = barStore;
        }

        public void TransferFrom(IBarStore barStore, int startIndex = 0)
        {
            for (var i = startIndex; i < barStore.Count; i++)
                Add(barStore[i]);
        }

        public void TransferSourceFrom(IBarStore barStore, int startIndex = 0)
        {
            TransferFrom(barStore, startIndex);
        }

        public virtual void RemoveRange(int index, int count)
        {
            BarStore.RemoveRange(index, count);
        }

        public void RemoveAfter(DateTime time)
        {
            var index = BarStore.Count;
            while (index > 0 && BarStore[index - 1].Timestamp > time)
                index--;
            BarStore.RemoveRange(index, BarStore.Count - index);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public IBarBuilder Clone()
        {
            var clone = (BarBuilder)MemberwiseClone();
            clone.BarStore = BarStore.Clone();
            return clone;
        }
    }
}
