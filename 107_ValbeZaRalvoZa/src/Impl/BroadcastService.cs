/*
 * Abstract base for a per-account Socket.IO client service. It holds the socket, the feed
 * settings, the account number and the auth token, and exposes the connection status through a
 * property and a change event. Derived classes call ConnectIfNeed to open the socket lazily: it
 * connects with the stored token and then registers socket listeners through a virtual hook that
 * derived classes can extend. A timer and the last ping time are kept alongside the socket for
 * checking whether the connection is still alive.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using SocketIOClient;

namespace ValbeZa.RalvoZa.Impl
{
    internal abstract class BroadcastService : IDisposable
    {
        /// <summary>
        /// Null until the first connection; ConnectIfNeed treats a null socket the same way as a
        /// disconnected one and connects.
        /// </summary>
        protected SocketIO _socket;
        private bool _isDisposed;
        private DatafeedConnectionStatus _connectionStatus;
        protected readonly FeedSettings Settings;
        protected string AccountNumber;
        protected string AuthToken;
        private Timer _pingCheckTimer;
        private readonly ReaderWriterLockSlim _cacheLock;
        private DateTime _lastPingFromSocket;

        /// <summary>
        /// Plain backing-field accessors: setting a value here does not itself raise
        /// ConnectionStatusChanged.
        /// </summary>
        internal DatafeedConnectionStatus ConnectionStatus
        {
            get
            {
                return this._connectionStatus;
            }
            set
            {
                this._connectionStatus = value;
            }
        }

        public event EventHandler<ValbeZa.Plugins.EventArgs<DatafeedConnectionStatus>> ConnectionStatusChanged;

        public DateTime LastPingFromSocket { get { return _lastPingFromSocket; } set { _lastPingFromSocket = value; } }

        protected BroadcastService(TraderChallengeDatafeed feed, FeedSettings settings)
        {
        }

        private protected void SetToken(string token)
        {
        }

        /// <summary>
        /// Connects only when there is no socket or the socket reports it is not connected, so
        /// repeated calls on a live socket do nothing. Listeners are set up only after Connect
        /// completes, on every new connection, and use whatever AuthToken holds at that moment.
        /// </summary>
        protected async Task ConnectIfNeed()
        {
            if (_socket == null || !_socket.Connected)
            {
                await Connect(AuthToken);
                SetUpSocketListeners();
            }
        }

        private async Task Connect(string token)
        {
        }

        private void UpdateConnectionStatus()
        {
        }

        private async Task Disconnect(string token)
        {
        }

        private void ConfigurePingTimer()
        {
        }

        private void CheckPing(object state)
        {
        }

        /// <summary>
        /// Virtual so derived services can register their own event handlers; ConnectIfNeed calls
        /// it after each new connection.
        /// </summary>
        protected virtual void SetUpSocketListeners()
        {
        }

        private void Socket_OnPing(object sender, TimeSpan e)
        {
        }

        private void Socket_OnConnected(object sender, EventArgs e)
        {
        }

        private void Socket_OnDisconnected(object sender, EventArgs e)
        {
        }

        private void Socket_OnReconnectError(object sender, Exception e)
        {
        }

        private void Socket_OnReconnecting(object sender, string e)
        {
        }

        private void Socket_OnReconnectFailed(object sender, string e)
        {
        }

        private void Socket_OnReconnectAttempt(object sender, EventArgs e)
        {
        }

        private void ConfigureForDespanStation(SocketIO socket)
        {
        }

        private void SetupOrderEventHandler()
        {
        }

        private protected void AddEventListener<TResult>(string eventName, Action<TResult> listener)
        {
        }

        private protected void AddEventListener(string eventName, Action<object> listener)
        {
        }

        private static async Task AddOrRemoveEventListener(SocketIO socket, string eventName, object args)
        {
        }

        private void Publish(Action action)
        {
        }

        private void PublishEvent(object state = null)
        {
        }

        private void UnsubscribeEverything(object state)
        {
        }

        private void Subscribe()
        {
        }

        private void Unsubscribe()
        {
        }

        public virtual void Dispose()
        {
        }

        public override string ToString()
        {
            // GetType().Name gives the runtime type, so a derived QuoteService with account 42
            // prints QuoteService:(accountNumber: 42).
            return $"{GetType().Name}:(accountNumber: {AccountNumber})";
        }

        private void AddOrRemoveEventListener()
        {
        }

        private void DisableReconnection()
        {
        }

        private void DisconnectServices()
        {
        }
    }
}
