/*
 * Maintains a Socket.IO connection to the ZendaRia server, together with an in-memory map from
 * market and ticker keys to the subscribers whose filters are sent over it. Connect moves the
 * status from Disconnected to Connecting and opens a socket with the library's own reconnection
 * turned off. The socket's connect, disconnect, error and ping handlers then drive the status
 * through Connecting, Connected, Disconnecting and Disconnected, and a new socket is opened five
 * seconds after each failed attempt while the status stays Connecting. Every status change is
 * raised through ConnectionStatusChanged, and progress messages go out through the event returned
 * by httpTransport.yljsdpU7dw(). AddSubscription and RemoveSubscription update the map and emit
 * "filters:set", and ResendFilters replays every stored key after each connect.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using SocketIOClient;

namespace SocketConnections
{
    /// <summary>
    /// Holds one SocketIO instance at a time in the socket field. Its handlers are detached before
    /// a new socket is assigned, so events from a previous socket no longer reach this instance.
    /// </summary>
    internal sealed class SocketConnection : IBrokerConnection, IDisposable
    {
        #region attributes

        private readonly ClientSettings settings;
        private readonly TokenStore tokenStore;
        private readonly Logger logger;
        private readonly MarketDataFeed marketDataFeed;
        private readonly SystemClock clock;
        private readonly JobScheduler scheduler;
        private readonly Serializer serializer;
        private readonly HttpTransport httpTransport;

        /// <summary>
        /// Keep a local in-memory copy of loaded keys.
        /// </summary>
        private readonly Dictionary<EmitKey, List<Subscriber>> subscriptions;

        /// <summary>
        /// The socket connected to the ZendaRia server
        /// </summary>
        private SocketIO socket;

        /// <summary>
        /// The connection status for ZendaRia
        /// </summary>
        private ZendaRiaConnectionStatus connectionStatus;

        /// <summary>
        /// Set by QueueAction while a batch runs and by Shutdown; TrySendPending sends nothing
        /// while it is true.
        /// </summary>
        private bool suspendRequests;

        /// <summary>
        /// Keep the reconnect count
        /// </summary>
        private int reconnectCount;

        /// <summary>
        /// Keep track of the hearhbeats
        /// </summary>
        private int heartbeatCount;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Initializes this socket connection instance to ZendaRia.
        /// </summary>
        public SocketConnection(ClientSettings settings)
        {
            this.settings = settings;
            subscriptions = new Dictionary<EmitKey, List<Subscriber>>();
        }

        public ClientSettings GetSettings()
        {
            return settings;
        }

        public string GetAccountName()
        {
            // Returns the socket base URL from settings, not a name; Connect, Disconnect and the
            // socket handlers parse it with System.Uri, so it must be an absolute URI or those
            // calls throw UriFormatException.
            return settings.QNnCcXsrABv.MM4lTQXauWvEbabgCQ2.SocketBaseUrl;
        }

        #endregion

        #region events

        /// <summary>
        /// Backing delegate for ConnectionStatusChanged, kept in a field so the custom add accessor
        /// can combine handlers itself.
        /// </summary>
        private EventHandler<EventArgs<ZendaRiaConnectionStatus>> connectionStatusChanged;

        /// <summary>
        /// Occurs when the connection established to ZendaRia changes.
        /// </summary>
        public event EventHandler<ValbeZa.Plugins.EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged
        {
            // A handler added while the status is already Connected is called at once and
            // synchronously with that status, so a late listener learns the state without waiting
            // for the next change.
            add
            {
                connectionStatusChanged += value;
                if (ConnectionStatus == ZendaRiaConnectionStatus.Connected)
                    value(this, new ValbeZa.Plugins.EventArgs<ZendaRiaConnectionStatus>(connectionStatus));
            }
            remove { connectionStatusChanged -= value; }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the current connection status.
        /// </summary>
        /// <value>The connection status.</value>
        public ZendaRiaConnectionStatus ConnectionStatus
        {
            get
            {
                return connectionStatus;
            }
            set
            {
                // The assignment sits inside the argument, so the field is updated before
                // FireAsync runs; every set raises the event, even when the new value equals the
                // old one.
                ValbeZa.Plugins.EventHelper.FireAsync(connectionStatusChanged, this, new EventArgs<ZendaRiaConnectionStatus>(connectionStatus = value));
            }
        }

        /// <summary>
        /// Access to the currently logged in user information.
        /// </summary>
        public UserProfile Me
        {
            get { return settings.eOUdlGWP1YyY381ipUa.GH6W05Wfet8raEEeulf; }
        }

        #endregion

        #region workflow

        public Credentials GetCredentials()
        {
            return tokenStore;
        }

        public SocketTransport GetTransport()
        {
            return logger;
        }

        public LogSink GetLogSink()
        {
            return marketDataFeed;
        }

        public RetryTimer GetTimer()
        {
            return clock;
        }

        /// <summary>
        /// Gets the pending invitations.
        /// </summary>
        public InvitationList Invitations
        {
            get { return scheduler; }
        }

        /// <summary>
        /// Gets posts that can be changed.
        /// </summary>
        public PostFeed Posts
        {
            get { return serializer; }
        }

        #endregion

        #region methods [connection]

        /// <summary>
        /// Connects this session with ZendaRia.
        /// </summary>
        public void Connect()
        {
            {
                // Only a Disconnected session starts connecting; a call while Connecting,
                // Connected or Disconnecting returns without effect.
                if (ConnectionStatus != ZendaRiaConnectionStatus.Disconnected)
                    return;

                // Connecting must be set before the socket opens, because HandleSocketClosed and
                // ReconnectLater retry only while the status is Connecting.
                ConnectionStatus = ZendaRiaConnectionStatus.Connecting;
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket to " + new System.Uri(GetAccountName()).Host + " connecting...");
                OpenSocket(false);
            }
        }

        /// <summary>
        /// Disconnects this session from ZendaRia.
        /// </summary>
        public void Disconnect()
        {
            if (ConnectionStatus != ZendaRiaConnectionStatus.Disconnected)
            {
                // Setting Disconnecting first makes HandleSocketClosed, reached through
                // OnConnectionClosed, end in Disconnected instead of scheduling a reconnect.
                ConnectionStatus = ZendaRiaConnectionStatus.Disconnecting;
                if (socket != null)
                    socket.DisconnectAsync();
                // OnConnectionClosed detaches the handlers and runs HandleSocketClosed, which
                // closes and nulls the socket and, with status Disconnecting, sets the status to
                // Disconnected.
                OnConnectionClosed();
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket to " + new System.Uri(GetAccountName()).Host + " disconnected.");
            }
            else
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket to " + new System.Uri(GetAccountName()).Host + " is disconnected already.");
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Goes through Shutdown, so suspendRequests is left true after disposal.
            Shutdown();
        }

        #endregion

        #region connect

        /// <summary>
        /// Creates a new socket to ZendaRia and starts connecting it.
        /// </summary>
        private void OpenSocket(bool isReconnect)
        {
            // The token's dnOhZLET1g value becomes the "token" query parameter below.
            var token = ZendaRiaTokenDescription.yU4sNZ0e6cbT4O0NtQd(settings);
            var uri = new System.Uri(GetAccountName());
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket to " + uri.Host + " connecting...");
            // Handlers come off the previous socket before the field is overwritten, so a late
            // event from it cannot change this instance's status.
            DetachSocketHandlers();
            // Each subscriber is marked as not streaming and has its pending value cleared, since
            // the new socket carries none of the old filters; ResendFilters sends them again once
            // it connects.
            foreach (var entry in subscriptions)
            {
                foreach (var subscriber in entry.Value)
                {
                    subscriber.IsStreaming = false;
                    subscriber.PendingValue = null;
                }
            }

            // Reconnection = false leaves retries to HandleSocketClosed and ReconnectLater alone.
            // Path is taken from the base URL's path, and the query carries the token, a device
            // value and a fixed grant type.
            socket = new SocketIO(uri, new SocketIOOptions
            {
                AutoUpgrade = false,
                Query = new Dictionary<string, string>
                {
                    {"token", token.dnOhZLET1g},
                    {"device", ZendaRiaClient.hTwtvCD3JW4x6RvcUs0.x7cyKcuFB6M},
                    {"grant_type", "authorization_code"},
                },
                Reconnection = false,
                ConnectionTimeout = System.TimeSpan.FromSeconds(5),
                Path = uri.AbsolutePath,
            });

            socket.OnConnected += OnSocketConnected;
            socket.OnDisconnected += OnSocketDisconnected;
            socket.OnError += OnSocketError;
            socket.OnReconnectError += OnSocketReconnectError;
            socket.OnPing += OnSocketPing;
            // ConnectAsync is not awaited; the outcome arrives only through the handlers attached
            // just above, which is why they are attached first.
            socket.ConnectAsync();
        }

        /// <summary>
        /// Waits a moment and opens the socket again.
        /// </summary>
        private async void ReconnectLater()
        {
            // The count rises before the wait and is reset only in OnSocketConnected, so it counts
            // consecutive failed attempts.
            reconnectCount = reconnectCount + 1;
            await Task.Delay(System.TimeSpan.FromSeconds(5));
            // If Disconnect ran during the five-second wait, the status is no longer Connecting
            // and no socket is opened.
            if (ConnectionStatus != ZendaRiaConnectionStatus.Connecting)
                return;
            OpenSocket(true);
        }

        /// <summary>
        /// Sends the application token description to ZendaRia.
        /// </summary>
        private async Task SendApplicationAsync()
        {
            // Fetches the application description from settings and emits it as "application" with
            // its name and its JSON text; callers start this task without awaiting it.
            var application = await settings.Hm8CBgrFx9YnaLju3po();
            await socket.EmitAsync("application", application.name, JsonConvert.SerializeObject(application));
        }

        private void DropConnection()
        {
            // Only a connected socket is asked to disconnect; status and handlers are left for the
            // disconnect event to handle.
            if (socket != null && socket.Connected)
            {
                socket.DisconnectAsync();
            }
        }

        private void OnRetry(object sender, System.TimeSpan delay)
        {
            // Reports the attempt number and the delay, then opens a new socket at once, because
            // the delay is not waited for here.
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket retry #" + reconnectCount + " (" + delay.TotalSeconds + "s)...");
            OpenSocket(true);
        }

        private void OnSocketConnected(object sender, System.EventArgs e)
        {
            // Clearing the count here keeps reconnectCount limited to failures since the last
            // successful connect.
            reconnectCount = 0;
            ConnectionStatus = ZendaRiaConnectionStatus.Connected;
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket to " + new System.Uri(GetAccountName()).Host + " connected.");
            // Passes the socket that just connected, so the delayed resend targets it even if the
            // field changes later.
            ResendFilters(socket);
        }

        private void OnSocketReconnectError(object sender, System.Exception exception)
        {
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket error: " + exception.Message);
            // Passing the exception makes HandleSocketClosed report it and stop without another
            // attempt, leaving the status as it was.
            HandleSocketClosed(exception);
        }

        private void OnSocketDisconnected(object sender, string reason)
        {
            // The message appears only when a live connection drops; a failed attempt while
            // Connecting closes quietly and is retried.
            if (connectionStatus == ZendaRiaConnectionStatus.Connected)
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket disconnected from " + new System.Uri(GetAccountName()).Host + ": " + reason);
            }
            HandleSocketClosed();
        }

        private void OnSocketError(object sender, string error)
        {
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket error at " + new System.Uri(GetAccountName()).Host + ": " + error);
        }

        private void OnSocketPing(object sender, System.EventArgs e)
        {
            // Each ping sends the application description again and sets heartbeatCount to zero.
            SendApplicationAsync().ConfigureAwait(false);
            heartbeatCount = 0;
        }

        private void ResendFilters(SocketIO client)
        {
            // After a five-second delay, one "filters:set" is sent per stored key; with two keys,
            // two events go out. ToList takes the keys as they are when the delay ends, before any
            // emit starts.
            Task.Delay(TimeSpan.FromSeconds(5)).ContinueWith(t =>
            {
                subscriptions.Keys.ToList().ForEach(key =>
                {
                    client.EmitAsync("filters:set", new
                    {
                        market = key.Market,
                        ticker = key.Ticker,
                    });
                });
            });
        }

        private void CloseSocket()
        {
            // Any exception from disconnecting or detaching is reported as a message instead of
            // being thrown, so HandleSocketClosed always reaches its status checks.
            try
            {
                if (socket != null)
                    socket.DisconnectAsync();
                // Handlers are detached before the field is nulled, because DetachSocketHandlers
                // does nothing once socket is null.
                DetachSocketHandlers();
                socket = null;
            }
            catch (Exception exc)
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Cannot close the socket: " + exc.Message);
            }
        }

        /// <summary>
        /// The status chooses what follows a closed socket. Disconnected stops, and any exception
        /// is reported and stops. Connected becomes Connecting and retries, Connecting retries, and
        /// Disconnecting becomes Disconnected.
        /// </summary>
        private void HandleSocketClosed(System.Exception exception = null)
        {
            CloseSocket();

            if (ConnectionStatus == ZendaRiaConnectionStatus.Disconnected)
                return;

            if (exception != null)
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket reconnect failed, cannot find host: " + exception.Message);
                return;
            }

            // A dropped live connection is announced, and the status is set to Connecting so that
            // ReconnectLater's check passes after its wait.
            if (ConnectionStatus == ZendaRiaConnectionStatus.Connected)
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket connection closed, retry...");
                ConnectionStatus = ZendaRiaConnectionStatus.Connecting;
                ReconnectLater();
                return;
            }

            // A failed attempt calls ReconnectLater again, so attempts repeat every five seconds
            // until one connects or the status changes.
            if (ConnectionStatus == ZendaRiaConnectionStatus.Connecting)
            {
                ReconnectLater();
                return;
            }

            if (ConnectionStatus == ZendaRiaConnectionStatus.Disconnecting)
            {
                ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Websocket connection closed.");
                ConnectionStatus = ZendaRiaConnectionStatus.Disconnected;
            }
        }

        private void HandlePermanentError(System.Exception exception)
        {
            // CloseSocket runs first, so the HandleSocketClosed reached through OnConnectionClosed
            // finds no socket left to close.
            CloseSocket();
            ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Permanent error: " + exception.Message);
            OnConnectionClosed();
        }

        #endregion

        #region websocket streaming

        /// <summary>
        /// Stops sending requests and closes the connection.
        /// </summary>
        private void Shutdown()
        {
            // The flag is set before disconnecting and is not cleared here; only a later
            // QueueAction clears it.
            suspendRequests = true;
            Disconnect();
        }

        /// <summary>
        /// Removes the event handlers from the current socket.
        /// </summary>
        private void DetachSocketHandlers()
        {
            // A null socket means there is nothing to detach, as after CloseSocket or before the
            // first OpenSocket.
            if (socket == null)
                return;

            socket.OnConnected -= OnSocketConnected;
            socket.OnDisconnected -= OnSocketDisconnected;
            socket.OnError -= OnSocketError;
            socket.OnReconnectError -= OnSocketReconnectError;
            socket.OnPing -= OnSocketPing;
        }

        private void OnStatusChanged(ZendaRiaConnectionStatus status)
        {
        }

        private void OnConnectionClosed()
        {
            // Detaching before HandleSocketClosed calls DisconnectAsync in CloseSocket keeps that
            // disconnect from reaching OnSocketDisconnected and running HandleSocketClosed again.
            DetachSocketHandlers();
            HandleSocketClosed();
        }

        #endregion

        #region token/group/event mapping

        /// <summary>
        /// Adds the settings token to group / event mapping.
        /// </summary>
        internal void AddSubscription(EmitKey key, Subscriber subscriber, bool send = true)
        {
            // RegisterSubscriber compares market and ticker ignoring case, as the lookup of an
            // existing key below does; the lookups of a new key compare them exactly.
            var isNew = RegisterSubscriber(key, subscriber);
            Subscriber entry;
            // When the key is new, RegisterSubscriber has already added the list under key and put
            // the subscriber in it, so these exact-match checks find both; the branch then marks
            // that entry as streaming with no pending value.
            if (isNew)
            {
                if (subscriptions.Any(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market) == false)
                {
                    subscriptions.Add(key, new List<Subscriber>());
                }

                if (subscriptions.Any(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market &&
                    l.Value.Any(s => s.XVuR1NFkgg == subscriber.XVuR1NFkgg) == false))
                {
                    subscriptions[key].Add(subscriber);
                }

                entry = subscriptions.FirstOrDefault(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market).Value.FirstOrDefault(s => s.XVuR1NFkgg == subscriber.XVuR1NFkgg);
                entry.PendingValue = null;
                entry.IsStreaming = true;
            }
            else
            {
                // For an existing key the stored entry keeps its streaming flag and pending value,
                // so the filter below is sent only if that pending value is empty.
                entry = subscriptions.FirstOrDefault(l => l.Key.Ticker.ToUpper() == subscriber.Ticker.ToUpper() && l.Key.Market.ToUpper() == subscriber.Market.ToUpper()).Value.FirstOrDefault(s => s.XVuR1NFkgg == subscriber.XVuR1NFkgg);
            }

            // A filter is emitted only when send is true, the entry has no pending value and a
            // socket exists; for a new key the pending value was just cleared, so the emit depends
            // only on the socket.
            if (send && string.IsNullOrEmpty(entry.PendingValue) && socket != null)
            {
                SendApplicationAsync().ConfigureAwait(false);
                socket.EmitAsync("filters:set", new { market = key.Market, ticker = key.Ticker, cb = "SocketConnection.AddSubscription" });
            }
        }

        /// <summary>
        /// Removes the settings token to group / event mapping.
        /// </summary>
        internal void RemoveSubscription(EmitKey key, Subscriber subscriber)
        {
            // HasSubscribers checks the subscriber's Ticker and Market ignoring case, while the
            // lookup below matches key exactly.
            if (HasSubscribers(key, subscriber))
            {
                var entry = subscriptions.FirstOrDefault(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market).Value.FirstOrDefault(s => s.XVuR1NFkgg == subscriber.XVuR1NFkgg);
                if (entry == null)
                    return;
                entry.PendingValue = null;
                entry.IsStreaming = false;
                // The entry leaves the list only when subscriber.yeohi4Jhl0() returns true;
                // otherwise it stays registered but is marked as not streaming.
                if (subscriber.yeohi4Jhl0())
                {
                    subscriptions.FirstOrDefault(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market).Value.Remove(entry);
                    // An emptied list removes the key, so ResendFilters stops replaying its filter
                    // after reconnects.
                    if (subscriptions[key].Count == 0)
                    {
                        subscriptions.Remove(key);
                    }
                    else
                    {
                        // When subscribers remain and none has yV7pgayVY3F set, the filter is
                        // emitted again, with cb naming this method.
                        if (subscriptions[key].All(l => l.yV7pgayVY3F == false) && socket != null)
                        {
                            SendApplicationAsync().ConfigureAwait(false);
                            socket.EmitAsync("filters:set", new { market = key.Market, ticker = key.Ticker, cb = "SocketConnection.RemoveSubscription" });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the setting tokens affected by a particular event.
        /// </summary>
        internal IList<Subscriber> GetSubscriptions(EmitKey key)
        {
            // Passing true means the result is never null: it is either the stored list itself or
            // a new empty list that is not added to the map.
            return FindSubscribers(key, true);
        }

        /// <summary>
        /// To process batch requests. Once the action has finished, 
        /// all pending subscriptions will be sent to ZendaRia.
        /// </summary>
        internal void QueueAction(System.Action action)
        {
            // The flag is cleared only after action returns; if action throws, the flag stays true
            // and no application description is sent.
            suspendRequests = true;
            action();
            suspendRequests = false;
            SendApplicationAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Resolves the settings involved. A group / symbol is only added 
        /// to the list of available groups / symbols, if there is at least
        /// one settings object available waiting for a stream.
        /// </summary>
        private bool RegisterSubscriber(EmitKey key, Subscriber subscriber)
        {
            bool added = false;

            // Matching uses the subscriber's own Ticker and Market, ignoring case, not those of
            // key. The method returns true only when nothing matched and a new list was added
            // under key.
            if (subscriptions.Any(l => l.Key.Ticker.ToUpper() == subscriber.Ticker.ToUpper() && l.Key.Market.ToUpper() == subscriber.Market.ToUpper()) == false)
            {
                added = true;
                subscriptions.Add(key, new List<Subscriber>());
            }

            // Duplicates are decided by XVuR1NFkgg: if the stored key has ticker "abc" and the
            // subscriber has "ABC", they match, and the subscriber joins that list unless one with
            // an equal XVuR1NFkgg is already in it.
            if (subscriptions.FirstOrDefault(l => l.Key.Ticker.ToUpper() == subscriber.Ticker.ToUpper() && l.Key.Market.ToUpper() == subscriber.Market.ToUpper()).Value.Any(l => l.XVuR1NFkgg == subscriber.XVuR1NFkgg) == false)
            {
                subscriptions.FirstOrDefault(l => l.Key.Ticker.ToUpper() == subscriber.Ticker.ToUpper() && l.Key.Market.ToUpper() == subscriber.Market.ToUpper()).Value.Add(subscriber);
            }
            return added;
        }

        /// <summary>
        /// Returns whether settings are grouped for the given group / symbol.
        /// </summary>
        private bool HasSubscribers(EmitKey key, Subscriber subscriber)
        {
            // Only the subscriber's Ticker and Market are compared, ignoring case; the key
            // argument takes no part in the check.
            return subscriptions.Any(l => l.Key.Ticker.ToUpper() == subscriber.Ticker.ToUpper() && l.Key.Market.ToUpper() == subscriber.Market.ToUpper());
        }

        /// <summary>
        /// Finds the corresponding settings tokens for the given event. Only events
        /// that come from ZendaRia will be accepted - and will be mapped back to
        /// the corresponding market which may be used for delayed quotes.
        /// </summary>
        private IList<Subscriber> FindSubscribers(EmitKey key, bool createEmpty)
        {
            // Ticker and Market must match exactly here; with createEmpty false an unknown key
            // gives null.
            if (subscriptions.Any(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market))
            {
                return subscriptions.FirstOrDefault(l => l.Key.Market == key.Market && l.Key.Ticker == key.Ticker).Value;
            }
            if (createEmpty == true)
                return new List<Subscriber>();
            return null;
        }

        private async Task SendRequestAsync(string action, EmitKey key)
        {
            if (key == null || string.IsNullOrEmpty(action) || socket == null)
                return;

            if (subscriptions.Any(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market))
            {
                // One emit goes to each distinct channel, "symbol:" plus the lower-cased
                // XVuR1NFkgg value; subscribers with values A, A and B produce "symbol:a" and
                // "symbol:b".
                foreach (var channel in subscriptions.FirstOrDefault(l => l.Key.Market == key.Market && l.Key.Ticker == key.Ticker).Value.Select(s => s.XVuR1NFkgg).Distinct())
                {
                    await socket.EmitAsync("symbol:" + channel.ToLower(), new { market = key.Market, ticker = key.Ticker, action = action });
                }
            }
            // ToList copies the matches first, because removing keys while enumerating the
            // dictionary would throw InvalidOperationException.
            foreach (var entry in subscriptions.Where(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market).ToList())
            {
                subscriptions.Remove(entry.Key);
            }
            // "filters:unset" is sent even when no key matched, as long as action, key and socket
            // passed the first check.
            await socket.EmitAsync("filters:unset", new { market = key.Market, ticker = key.Ticker });
        }

        /// <summary>
        /// Sends the action to every channel subscribed for the given key.
        /// </summary>
        private async Task NotifySubscribersAsync(string action, EmitKey key)
        {
            // Unlike SendRequestAsync, this returns early for an unknown key and leaves both the
            // map and the server filters unchanged.
            if (key == null || string.IsNullOrEmpty(action) || socket == null ||
                subscriptions.Any(l => l.Key.Ticker == key.Ticker && l.Key.Market == key.Market) == false)
                return;

            foreach (var channel in subscriptions.FirstOrDefault(l => l.Key.Market == key.Market && l.Key.Ticker == key.Ticker).Value.Select(s => s.XVuR1NFkgg).Distinct())
            {
                await socket.EmitAsync("symbol:" + channel.ToLower(), new { market = key.Market, ticker = key.Ticker, action = action }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Announces the shutdown of a symbol stream.
        /// </summary>
        private static async Task SendShutdownAsync(SocketIO client, string action, EmitKey key)
        {
            // The event name is "symbol:shutdown:" plus the lower-cased action, so a null action
            // throws before anything is sent.
            await client.EmitAsync("symbol:shutdown:" + action.ToLower(), new { market = key.Market, ticker = key.Ticker }).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends an event to ZendaRia if the socket is connected.
        /// </summary>
        internal async void EmitEvent(string eventName, object args)
        {
            // Nothing is sent when there is no socket or it is not connected, and the caller gets
            // no signal of this.
            if (socket != null && socket.Connected)
            {
                try
                {
                    await socket.EmitAsync(eventName, args).ConfigureAwait(false);
                }
                catch (Exception exception)
                {
                    // Because the method is async void, a caller cannot catch the failure, so it
                    // is reported as a message instead.
                    ValbeZa.Plugins.EventHelper.FireAsync<string>(httpTransport.yljsdpU7dw(), this, "Remote procedure call " + eventName + " failed: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Sends an event on the given socket.
        /// </summary>
        private static async Task EmitToSocketAsync(SocketIO socket, string eventName, object args)
        {
            try
            {
                // Static, so it works on whatever socket is passed in and never touches this
                // instance's socket or status.
                await socket.EmitAsync(eventName, args).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The event is dropped if it cannot be sent.
            }
        }

        /// <summary>
        /// Sends the pending requests unless a batch is in progress.
        /// </summary>
        private bool TrySendPending()
        {
            // A true result means the send was started, not that it completed, since the task is
            // not awaited.
            if (suspendRequests == false)
            {
                SendApplicationAsync().ConfigureAwait(false);
                return true;
            }
            return false;
        }

        #endregion
    }
}
