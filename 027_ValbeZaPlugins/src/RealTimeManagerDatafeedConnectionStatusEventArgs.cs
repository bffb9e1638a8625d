using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provides data for the event that is raised when the connection status of a datafeed is changed.
    /// </summary>
    public class RealTimeManagerDatafeedConnectionStatusEventArgs : EventArgs
    {
        #region Fields

        private readonly IDatafeed _datafeed;

        private readonly DatafeedConnectionStatus _status;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Both values are stored as given and cannot be changed afterwards, so every handler sees
        /// the same datafeed and status.
        /// </summary>
        public RealTimeManagerDatafeedConnectionStatusEventArgs(IDatafeed datafeed, DatafeedConnectionStatus status)
        {
            this._datafeed = datafeed;
            this._status = status;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the datafeed for that the connection status is changed.
        /// </summary>
        /// <value>
        /// The datafeed for that the connection status is changed.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public IDatafeed Datafeed { get { return this._datafeed; } }

        /// <summary>
        /// Gets the changed connection status.
        /// </summary>
        /// <value>
        /// The changed connection status.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public DatafeedConnectionStatus Status { get { return this._status; } }

        #endregion
    }
}
