namespace ValbeZa.Plugins
{
    #region Public Interfaces

    using System;

    /// <summary>
    /// Represents interface for datafeed's resource that stores instrument's quote.
    /// </summary>
    public interface IDatafeedLevel1 : IDatafeed
    {
        #region Public Events

        /// <summary>
        /// Occurs when [new quote].
        /// </summary>
        event EventHandler<Level1QuoteEventArgs> NewQuote;

        /// <summary>
        /// DayOHLCVChanged carries full daily OHLCV values; DayOHLCVPartChanged carries only the
        /// fields that changed.
        /// </summary>
        event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;

        event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Subscribes the realtime update for specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        void Subscribe(Instrument instrument);

        /// <summary>
        /// Unsubscribes the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        SubscribeType UnSubscribe(Instrument instrument);

        #endregion
    }

    #endregion
}
