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
            get { return datafeedId; }
            set { datafeedId = value; }
        }
        /// <summary>   Gets or sets the instrument. </summary>
        /// <value> The instrument. </value>
        public IInstrument Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }
        /// <summary>   Gets or sets the time frame. </summary>
        /// <value> The time frame. </value>
        public ITimeFrame TimeFrame
        {
            get { return timeFrame; }
            set { timeFrame = value; }
        }
    }
}

#endregion
