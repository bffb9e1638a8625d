using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The event data for the DatafeedConnectionStatusChanged events.
    /// </summary>
    public class DatafeedConnectionStatusEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are readonly and set only in the constructor, so every subscriber sees the
        /// same values.
        /// </summary>
        private readonly DatafeedConnectionStatus status;
        private readonly DatafeedConnectionStatus prevStatus;
        /// <summary>
        /// Defaults to false when the caller leaves out the last constructor argument.
        /// </summary>
        private readonly bool manuallyDisconnected;

        /// <summary>
        /// Gets the current connection status of the datafeed.
        /// </summary>
        /// <value>The status.</value>
        public DatafeedConnectionStatus ConnectionStatus => status;

        /// <summary>
        /// Gets the previous connection status of the datafeed.
        /// </summary>
        /// <value>The previous status.</value>
        public DatafeedConnectionStatus PrevConnectionStatus => prevStatus;

        /// <summary>
        /// Gets whether the datafeed was manually disconnected by the end-user.<br/>
        /// This value should also be <c>true</c>, if the datafeed adapter was 
        /// disconnected because of an authentication error, because then the 
        /// application's account would be blocked, because of wrong trial.
        /// </summary>
        /// <value><c>True</c>, if the datafeed was disconnected by the end-user.</value>
        public bool IsManuallyDisconnected => manuallyDisconnected;

        #region Constructor..

        /// <summary>
        /// A constructor.
        /// </summary>
        /// <param name="status">The datafeed's connection status.</param>
        /// <param name="prevStatus">The datafeed's previous connection status.</param>
        /// <param name="isManuallyDisconnected">Whether the datafeed was manually disconnected by the end-user.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedConnectionStatusEventArgs(DatafeedConnectionStatus status, DatafeedConnectionStatus prevStatus, bool isManuallyDisconnected = false)
        {
            this.status = status;
            this.prevStatus = prevStatus;
            // Stored as given and not checked against status, so it can be true even when the
            // status is not a disconnect.
            manuallyDisconnected = isManuallyDisconnected;
        }
        #endregion
    }
}
