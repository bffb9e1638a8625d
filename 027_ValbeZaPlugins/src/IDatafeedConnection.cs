namespace ValbeZa.Plugins
{
    using System;
    using ValbeZa.Plugins.Tasks;

    /// <summary>
    /// Connection lifecycle: Initialize with parameters, then Connect, then Disconnect; status
    /// changes are raised through ConnectionStatusChanged.
    /// </summary>
    public interface IDatafeedConnection
    {
        /// <summary>
        /// Parameters that has been used to establish datafeed connection
        /// </summary>
        DatafeedConnectParameters ConnectParameters { get; }

        /// <summary>
        /// Gets the status of datafeed connection
        /// </summary>
        DatafeedConnectionStatus ConnectionStatus { get; }

        event EventHandler<EventArgs> ConnectionStatusChanged;

        event EventHandler<EventArgs> ReconnectRequested;

        void Initialize(DatafeedConnectParameters connectParams);

        /// <summary>
        /// isManualConnection separates user-started connects from automatic reconnects.
        /// </summary>
        void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection);

        void Disconnect(bool isManualDisconnect);
    }
}
