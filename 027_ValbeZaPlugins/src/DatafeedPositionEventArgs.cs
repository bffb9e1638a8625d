using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an argument of events AccountPositionAdded
    /// </summary>
    public class DatafeedPositionEventArgs : EventArgs
    {
        /// <summary>
        /// Provided by the datafeed position
        /// </summary>
        public readonly DatafeedPosition Position;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedPositionEventArgs"/> class.
        /// </summary>
        /// <param name="position">The datafeed position.</param>
        public DatafeedPositionEventArgs(DatafeedPosition position)
        {
            // Stored as given; the position comes straight from the datafeed, not from the trading
            // model.
            Position = position;
        }
    }
}
