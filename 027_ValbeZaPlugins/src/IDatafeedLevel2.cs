namespace ValbeZa.Plugins
{
    #region Public Interfaces

    using System;

    /// <summary>
    /// Represents interface for datafeed's resource that stores instrument's market depth.
    /// </summary>
    public interface IDatafeedLevel2 : IDatafeed
    {
        #region Public Methods

        /// <summary>
        /// Subscribes the level2 update for specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        void SubscribeLevel2(Instrument instrument);

        /// <summary>
        /// Unsubscribes the level2 update for specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        SubscribeType UnsubscribeLevel2(Instrument instrument);

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [new level2 update].
        /// </summary>
        event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        #endregion
    }

    #endregion
}
