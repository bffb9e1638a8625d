using System;
using System.Net;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core
{
    /// <summary>
    /// The core's connection to the main service, over its session: status changes, the executed
    /// connection, and contents fetched by their path.
    /// </summary>
    public sealed class ConnectionManager : IConnectionManager
    {
        private readonly AlroniaMainService.Service _session;

        internal ConnectionManager(AlroniaMainService.Service session)
        {
            _session = session;
        }

        public event EventHandler<EventArgs<TelteNorConnectionStatus>> ConnectionStatusChanged
        {
            add { _session.ConnectionStatusChanged += value; }
            remove { _session.ConnectionStatusChanged -= value; }
        }

        public IServerConnection GetExecutedConnection()
        {
            return _session.ExecutedConnection;
        }

        /// <summary>
        /// Asks the main service for the content at the path; the callback gets it, or the error.
        /// </summary>
        public void AsyncGetContent(Action<AsyncOperationResult<string>> callback, string path)
        {
            _session.GetConfigurationAsync(path, result => callback(result));
        }
    }

    /// <summary>
    /// The address and credentials of a connection that has been opened.
    /// </summary>
    internal sealed class ServerConnection : IServerConnection
    {
        public ServerConnection(Uri address, ICredentials clientCredentials)
        {
            Address = address;
            ClientCredentials = clientCredentials;
        }

        public Uri Address { get; }

        public ICredentials ClientCredentials { get; }
    }
}
