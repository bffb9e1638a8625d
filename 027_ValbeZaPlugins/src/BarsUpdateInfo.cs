#region namespaces

using System;

namespace ValbeZa.Plugins
{
    /// <summary>   Information describing the bars update. </summary>
    public sealed class BarsUpdateInfo
    {
        /// <summary>   The datafeed identifier. </summary>
        private Guid datafeedId;
        /// <summary>   The instrument. </summary>
        private IInstrument instrument;
        /// <summary>   The time frame. </summary>
        private ITimeFrame timeFrame;

        /// <summary>   Gets or sets the datafeed identifier. </summary>
        /// <value> The datafeed identifier. </value>
        public Guid DatafeedId
        {
            // Reads the backing field, but the setter never writes it, so the value stays
            // Guid.Empty.
            get { return datafeedId; }
            set { }
        }
        /// <summary>   Gets or sets the instrument. </summary>
        /// <value> The instrument. </value>
        public IInstrument Instrument
        {
            // Always null; the instrument field is not used by this property.
            get { return null; }
            set { }
        }
        /// <summary>   Gets or sets the time frame. </summary>
        /// <value> The time frame. </value>
        public ITimeFrame TimeFrame
        {
            // Always null, like Instrument, so a consumer cannot tell which time frame was updated
            // from this object.
            get { return null; }
            set { }
        }
    }
}

#endregion
