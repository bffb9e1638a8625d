using System;

namespace ValbeZa.Plugins
{

    /// <summary>
    /// A data feed that can push instrument changes to subscribers as they happen.
    /// </summary>
    public interface IDatafeedInstrumentsUpdater : IDatafeed
    {
        event EventHandler<InstrumentChangedEventArgs> InstrumentChanged;

        /// <summary>
        /// The instrument is resolved either by Symbol or - if possible - by ProviderSymbol
        /// </summary>
        /// <param name="instrument"></param>
        void SubscribeInstrumentUpdates(IInstrument instrument);

        /// <summary>
        /// Ends the updates started by SubscribeInstrumentUpdates for the same instrument.
        /// </summary>
        void UnsubscribeInstrumentUpdates(IInstrument instrument);

        /// <summary>
        /// Drops the instruments cache held by the feed.
        /// </summary>
        void ClearInstrumentsCache();
    }
}
