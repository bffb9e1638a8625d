using System;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The core's connection to the main service: its status changes, and the connection in use
    /// once the login has been executed.
    /// </summary>
    public interface IConnectionManager
    {
        event EventHandler<EventArgs<TelteNorConnectionStatus>> ConnectionStatusChanged;

        /// <summary>
        /// The connection the session logged in through; null while it is not connected.
        /// </summary>
        IServerConnection GetExecutedConnection();
    }
}
