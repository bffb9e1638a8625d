/*
 * Builds bars of one time frame into an IBarStore from bars, Level1 quotes or datafeed ticks, one
 * at a time or in batches; each Add overload returns a bool. Quotes and ticks can pass through a
 * settable IBarBuilderQuotesFilter, and WillCreateNewBar answers a bool for a single quote. Other
 * members clear the bars, remove them by index range or after a time, copy from another store,
 * swap the store and drop the projection bar. The builder clones itself through ICloneable.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Bars
{
    public interface IBarBuilder : ICloneable<IBarBuilder>
    {
        ITimeFrame TimeFrame { get; }

        IBarStore BarStore { get; }

        OpenPriceStrategy OpenPriceStrategy { get; set; }

        IBarBuilderQuotesFilter QuotesFilter { get; set; }

        bool HasPartialBar { get; }

        bool Add(IBar bar, DateTime? refPoint = null);

        bool Add(IEnumerable<IBar> bars, DateTime? refPoint = null);

        bool Add(Level1Quote quote);

        bool Add(IEnumerable<Level1Quote> quotes);

        bool Add(DatafeedTickData tick);

        bool Add(IEnumerable<DatafeedTickData> ticks);

        void Clear();

        void RecalculateState();

        void RemoveProjectionBar();

        bool WillCreateNewBar(Level1Quote quote);

        void ChangeStore(IBarStore barStore);

        void TransferFrom(IBarStore barStore, int startIndex = 0);

        void TransferSourceFrom(IBarStore barStore, int startIndex = 0);

        void RemoveRange(int index, int count);

        void RemoveAfter(DateTime time);
    }
}
