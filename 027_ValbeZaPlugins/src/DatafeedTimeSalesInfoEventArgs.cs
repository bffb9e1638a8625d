using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Hands one trade to event handlers. Only the reference is readonly; the trade object itself
    /// stays mutable and is shared by all handlers.
    /// </summary>
    public class DatafeedTimeSalesInfoEventArgs : EventArgs
    {
        #region Instance Fields
        /// <summary>
        /// See <see cref="DatafeedTimeSalesInfo"/>.
        /// </summary>
        public readonly DatafeedTimeSalesInfo DatafeedTimeSalesInfo;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedTimeSalesInfoEventArgs"/> class.
        /// </summary>
        /// <param name="datafeedTimeSalesInfo">The datafeed time sales info.</param>
        public DatafeedTimeSalesInfoEventArgs(DatafeedTimeSalesInfo datafeedTimeSalesInfo)
        {
            DatafeedTimeSalesInfo = datafeedTimeSalesInfo;
        }
        #endregion
    }
}
