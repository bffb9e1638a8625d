namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;

    #endregion

    #region Public Interfaces

    /// <summary>
    /// Represents interface for datafeed's resource that stores instrument quote history.
    /// </summary>
    public interface IDatafeedTimeSales : IDatafeed
    {
        #region Public Methods

        /// <summary>
        /// Subscribes the time sales update for specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        void SubscribeTimeSales(Instrument instrument);

        /// <summary>
        /// Unsubscribes the time sales update for specified instrument.
        /// </summary>
        /// <param name="instrument">Instrument.</param>
        SubscribeType UnsubscribeTimeSales(Instrument instrument);

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [new time sales item].
        /// </summary>
        event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;

        #endregion
    }

    #endregion
}
