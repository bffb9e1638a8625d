using System;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Provides access to the real time update data.
    /// </summary>
    public interface IRealTimeUpdate
    {
        /// <summary>
        /// Gets the instrument.
        /// </summary>
        /// <value>The instrument.</value>
        IInstrument Instrument { get; }

        /// <summary>
        /// Gets the timestamp for this update.
        /// </summary>
        /// <value>The timestamp.</value>
        DateTime Timestamp { get; }

        /// <summary>
        /// Gets the ask price.
        /// </summary>
        /// <value>The ask price.</value>
        double AskPrice { get; }

        /// <summary>
        /// Gets the bid price.
        /// </summary>
        /// <value>The bid price.</value>
        double BidPrice { get; }

        /// <summary>
        /// Gets the last price.
        /// </summary>
        /// <value>The last price.</value>
        double LastPrice { get;  }
    }
}
