/*
 * Keeps one shared feed connection, plus optional extensions each keyed by an id, and routes
 * everything they receive to registered feed clients. Registering a client runs Initialize, which
 * creates the feed processor, the main connector, a connector for each extension, and a background
 * message thread. Connector callbacks queue raw streams in _messages. The thread dequeues them one
 * at a time, hands each to raw clients, then parses it into the processor, whose quote, book, OHLC
 * and timestamp events fan out to filtered clients. Client symbol changes rebuild a merged symbol
 * list and push it to the connector, disconnecting when it empties; with AutoClose on, losing the
 * last client calls Close. Settings are read and written by name through Properties, and server
 * addresses come from a user-settings web request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Net;
using velroria.Net;
using velroria.Parser;

namespace velroria
{
    /// <summary>
    /// Entrypoint to the DDF Streaming services
    /// </summary>
    public static class Connection
    {
        /// <summary>
        /// Explicit host. When it is empty and the mode is not a listener, the Server getter falls
        /// back to the primary stream server taken from user info.
        /// </summary>
        private static string _server = "";
        private static ushort _port = 0;
        private static string _username = "";
        private static string _password = "";
        private static ConnectionMode _mode = ConnectionMode.Default;
        /// <summary>
        /// Raised by each connection-setting setter and by a new connector. The symbol rebuild
        /// methods copy the settings into the connector only while this is true, then clear it, so
        /// a change takes effect on the next symbol push rather than at once.
        /// </summary>
        private static bool _changed = false;
        /// <summary>
        /// When true, a symbol change that leaves no client in the main list or in any extension
        /// calls Close.
        /// </summary>
        private static bool _autoClose = true;
        private static uint _dataTimeout = 0;
        /// <summary>
        /// Read and written under _lock. Initialize sets it once processor, connector and message
        /// thread exist; Close clears it so the next Initialize builds them again.
        /// </summary>
        private static bool _initialized = false;
        /// <summary>
        /// Serialises Initialize, Close, RegisterClient and extension creation. Client-list access
        /// locks on _clients instead.
        /// </summary>
        private static Object _lock = new Object();
        /// <summary>
        /// Starting point for the elapsed time printed in stats trace lines.
        /// </summary>
        private static DateTime _startTime = DateTime.Now;
        /// <summary>
        /// Time of the last stats line. It advances only when a line is written, so the interval
        /// measured in ServiceMessageQueue keeps growing until the next line.
        /// </summary>
        private static DateTime _lastUpdate = DateTime.Now;
        /// <summary>
        /// Total messages dequeued by the message thread; this class only ever increments it.
        /// </summary>
        private static Int64 _messageCounter = 0;
        /// <summary>
        /// Messages dequeued since the last stats line. It is divided into a per-second rate when a
        /// line is written, then zeroed.
        /// </summary>
        private static Int64 _messageRate = 0;

        // NOTE: private connection properties
        private static int _statsInterval = 0;
        /// <summary>
        /// Raw comma-separated filter text as last set; an empty string turns message tracing off.
        /// </summary>
        private static string _messageTraceFilter = "";
        /// <summary>
        /// Single-character entries of the filter joined into one string, for example "*" or "2K",
        /// matched against the record-type byte of each message.
        /// </summary>
        private static string _messageTraceFilters = "";
        /// <summary>
        /// Multi-character entries of the filter, each matched on its first character and, for
        /// digit-led entries, also on its second.
        /// </summary>
        private static List<string> _messageTraceRecordFilters = new List<string>();
        /// <summary>
        /// Int32.MinValue marks "no timestamp seen yet". OnStatusChange restores it on disconnect,
        /// so the next timestamp is traced as the first.
        /// </summary>
        private static int _currentDelay = Int32.MinValue;
        /// <summary>
        /// Queue length seen at the last dequeue; appears only in trace output.
        /// </summary>
        private static int _currentQueueSize = 0;
        /// <summary>
        /// Stats lines are traced only while the queue is longer than this.
        /// </summary>
        private static int _queueThreshold = 0;
        /// <summary>
        /// Zero turns timestamp diagnostics off. Otherwise it is the change in delay, in seconds,
        /// needed before a new delay line is traced.
        /// </summary>
        private static int _timestampThreshold = 0;
        /// <summary>
        /// Master trace switch. The Trace* properties AND it with each level flag, while
        /// GetProperty returns the level flags unmasked.
        /// </summary>
        private static bool _traceEnabled = true;
        private static bool _traceErrors = true;
        private static bool _traceWarnings = true;
        private static bool _traceInfo = true;
        private static bool _traceDebug = true;
        /// <summary>
        /// DateTime.MinValue means no earlier timestamp is held for the sequence checks in
        /// ProcessTimestamp.
        /// </summary>
        private static DateTime _lastTimestamp = DateTime.MinValue;
        private static bool _timestampCorrectionEnabled = true;
        private static bool _timestampDelayEnabled = false;

        // NOTE: read-only connection info
        private static string _multicast = "";
        /// <summary>
        /// When false, messages skip parsing and the processor; only records whose second byte is
        /// '#' are parsed, and only for timestamp diagnostics.
        /// </summary>
        private static bool _feedProcessorEnabled = true;
        /// <summary>
        /// Set by Close and cleared before each connect. On a Retrying status, the symbol list is
        /// rebuilt only while this is false.
        /// </summary>
        private static bool _expectedDisconnection = false;
        /// <summary>
        /// Stored and returned through ReceiveBufferSize and the "receivebuffersize" property name.
        /// </summary>
        private static int _receiveBufferSize = 0;

        // NOTE: service objects
        private static List<IFeedClient> _clients = new List<IFeedClient>();
        /// <summary>
        /// Replaced by InitializeFeedConnector and set to null by ReleaseFeedConnector.
        /// </summary>
        private static FeedConnector _connector = new FeedConnector();
        /// <summary>
        /// FIFO shared by connector receive callbacks and the message thread; every access locks on
        /// the queue itself.
        /// </summary>
        private static Queue<Stream> _messages = new Queue<Stream>();
        /// <summary>
        /// Manual-reset event. It stays signalled while items remain, so the thread keeps waking
        /// and takes one message per wake; it is reset only when the queue is found empty.
        /// </summary>
        private static ManualResetEvent _messageEvent = new ManualResetEvent(false);
        /// <summary>
        /// Signalled by StopMessageThread to end the ServiceEvents loop.
        /// </summary>
        private static ManualResetEvent _exitEvent = new ManualResetEvent(false);
        private static Thread _messageThread = null;
        /// <summary>
        /// Merged symbol list last applied to the main connector. It is null until the first
        /// rebuild and is nulled again whenever a new connector is created.
        /// </summary>
        private static ISymbolList _symbols = null;
        private static FeedProcessor _processor = null;
        /// <summary>
        /// Indexer object that forwards to GetProperty and SetProperty.
        /// </summary>
        private static IConnectionProperties _properties = new ConnectionProperties();

        // NOTE: recovery system
        private static Queue<velroria.Parser.Message> _recoveryMessages = new Queue<velroria.Parser.Message>();
        /// <summary>
        /// Listed first in the handles that ServiceEvents waits on, so queued recovery messages are
        /// served before live messages.
        /// </summary>
        private static ManualResetEvent _recoveryMessageEvent = new ManualResetEvent(false);
        private static Thread _recoveryThread = null;

        // NOTE: general purpose objects

        private static Status _connectionStatus = Status.Disconnected;
        /// <summary>
        /// This field and the user fields after it are filled by RefreshUserInfo from the
        /// user-settings XML, and several of them are blanked by ClearUserInfo.
        /// </summary>
        private static string _userInfoXml;
        private static string _userStatus;
        private static string _userCredentials;
        private static string _userExchanges;
        private static string _userService;
        private static int _userMaxSymbols;
        private static string _userPrimaryStreamServer;
        private static string _userSecondaryStreamServer;
        private static string _userRecoveryStreamServer;
        private static string _userPrimaryHistoricalServer;
        private static string _userSecondaryHistoricalServer;
        private static string _userLegacyPrimaryHistoricalServer;
        private static string _userLegacySecondaryHistoricalServer;
        /// <summary>
        /// Set through the "recoverysymbols" property; null when no recovery is requested.
        /// </summary>
        private static SymbolList _recoverySymbols = null;
        private static Connector _recoveryConnector = null;
        /// <summary>
        /// True from the moment recovery symbols are set until a recovery thread is started, so
        /// each setting triggers at most one recovery.
        /// </summary>
        private static bool _recoveryPending = false;
        /// <summary>
        /// Set when the recovery connector delivers a timestamp message;
        /// recoveryConnector_StatusChange tears the connector down only after this is true.
        /// </summary>
        private static bool _recoveryComplete = false;

        /// <summary>
        /// SetProperty accepts "2", "3" or "4". Values starting with "3" select SymbolListEx and
        /// the condensed-list rebuild paths; any other value uses the plain SymbolList paths.
        /// </summary>
        private static string _streamingVersion = "4";

        // NOTE: connection extension members
        private static Dictionary<string, ConnectionEx> _connections = new Dictionary<string, ConnectionEx>();

        #region Feed processing helper methods

        /// <summary>
        /// Creates a fresh processor and attaches its four events to the fan-out handlers. A
        /// failure is only traced, so _processor may then be left null or only partly wired.
        /// </summary>
        private static void InitializeFeedProcessor()
        {
            try
            {
                _processor = new FeedProcessor();
                _processor.NewTimestamp += OnNewTimestamp;
                _processor.NewQuote += OnNewQuote;
                _processor.NewBookQuote += OnNewBookQuote;
                _processor.NewOHLCQuote += OnNewOHLCQuote;
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error initializing Feed Processor: {0}", exp.Message);
            }
        }

        /// <summary>
        /// Detaches the handlers below and drops the processor. The finally block makes sure
        /// _processor ends up null even if detaching throws.
        /// </summary>
        private static void ReleaseFeedProcessor()
        {
            try
            {
                if (_processor != null)
                {
                    _processor.NewTimestamp -= OnNewTimestamp;
                    _processor.NewQuote -= OnNewQuote;
                    _processor.NewBookQuote -= OnNewBookQuote;
                    _processor = null;
                }
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error releasing Feed Processor: {0}", exp.Message);
            }
            finally
            {
                _processor = null;
            }
        }

        /// <summary>
        /// Swaps in a new main connector, wired to the shared receive and status handlers. It marks
        /// settings as changed and forgets the last symbol list, so the next rebuild copies
        /// settings into the new connector and treats the current list as new.
        /// </summary>
        private static void InitializeFeedConnector()
        {
            try
            {
                _connector = new FeedConnector();
                _connector.Receive += OnReceive;
                _connector.StatusChange += OnStatusChange;
                _changed = true;
                _symbols = null;
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error initializing Feed Connector: {0}", exp.Message);
            }
        }

        /// <summary>
        /// The extension's id is passed to the connector so OnStatusChangeEx can find the extension
        /// again from the sender. OnReceive is shared with the main connector, so extension data
        /// enters the same queue and processor.
        /// </summary>
        private static void InitializeFeedConnectorEx(ConnectionEx connectionEx)
        {
            try
            {
                connectionEx.Connector = new FeedConnectorEx(connectionEx.Id);
                connectionEx.Connector.Receive += OnReceive;
                connectionEx.Connector.StatusChange += OnStatusChangeEx;
                connectionEx.Changed = true;
                connectionEx.Symbols = null;
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error initializing Feed Connector for extension '{0}' : {1}",
                                     connectionEx.Id,
                                     exp.Message);
            }
        }

        /// <summary>
        /// Disconnects, unhooks handlers and drops the connector. The finally block leaves
        /// _connector null even on error, so callers must not use it again until Initialize builds
        /// a new one.
        /// </summary>
        private static void ReleaseFeedConnector()
        {
            try
            {
                if (_connector != null)
                {
                    if (TraceInfo)
                        Trace.TraceInformation("Releasing feed connector: connection closing...");
                    _connector.Disconnect();
                    _connector.Receive -= OnReceive;
                    _connector.StatusChange -= OnStatusChange;
                    _connector = null;
                }
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error releasing Feed Connector: {0}", exp.Message);
            }
            finally
            {
                _connector = null;
            }
        }

        /// <summary>
        /// Same teardown as ReleaseFeedConnector, but for the connector owned by one extension.
        /// </summary>
        private static void ReleaseFeedConnectorEx(ConnectionEx connectionEx)
        {
            try
            {
                if (connectionEx.Connector != null)
                {
                    if (TraceInfo)
                        Trace.TraceInformation("Releasing feed connector for extension '{0}': connection closing...", connectionEx.Id);
                    connectionEx.Connector.Disconnect();
                    connectionEx.Connector.Receive -= OnReceive;
                    connectionEx.Connector.StatusChange -= OnStatusChangeEx;
                    connectionEx.Connector = null;
                }
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError("Error releasing Feed Connector for extension '{0}': {1}",
                                     connectionEx.Id, exp.Message);
            }
            finally
            {
                connectionEx.Connector = null;
            }
        }

        /// <summary>
        /// Does nothing while no processor exists, that is before Initialize or after Close.
        /// </summary>
        public static void ClearCache()
        {
            if (_processor != null)
                _processor.ClearCache();
        }

        #endregion

        /// <summary>
        ///  Establishes the VelroRia connection using the properties included in the Connection class
        /// </summary>
        private static void Initialize()
        {
            // The lock together with the _initialized check makes concurrent callers (client
            // registration, the Mode setter, extension registration) build the components only
            // once.
            lock (_lock)
            {
                if (!_initialized)
                {
                    InitializeFeedProcessor();
                    InitializeFeedConnector();

                    // NOTE: apply default values to extensions on an as-needed basis
                
                    foreach (ConnectionEx connectionEx in _connections.Values)
                    {
                        // Extensions created after initialization already received a connector in
                        // CreateConnectionEx; only those created before it are given one here.
                        if (connectionEx.Connector == null)
                            InitializeFeedConnectorEx(connectionEx);
                    }

                    // The thread starts while _lock is still held and before _initialized is set,
                    // so a racing Initialize cannot start a second thread.
                    StartMessageThread();
                    _initialized = true;
                }
            }
        }

        /// <summary>
        /// Starts the loop that drains the message and recovery queues. New threads are foreground
        /// by default, so this one keeps the process alive until StopMessageThread ends it.
        /// </summary>
        private static void StartMessageThread()
        {
            Thread thread = new Thread(ServiceEvents);
            thread.Start();
            _messageThread = thread;
        }

        /// <summary>
        /// Signals exit and polls every 100 ms until the loop returns. ServiceEvents favours both
        /// queues over the exit handle, so the wait also covers draining any queued messages.
        /// Resetting the event afterwards keeps a later thread from exiting at once.
        /// </summary>
        private static void StopMessageThread()
        {
            _exitEvent.Set();
            while (_messageThread.IsAlive)
            {
                // wait until message thread has exited
                Thread.Sleep(100);
            }
            _exitEvent.Reset();
            _messageThread = null;
        }

        /// <summary>
        /// Empties the queue and resets its event under the same lock PostMessage uses, so no
        /// message can slip in between the two steps.
        /// </summary>
        private static void ClearMessageQueue()
        {
            lock (_messages)
            {
                _messages.Clear();
                _messageEvent.Reset();
            }
        }

        /// <summary>
        /// Status handler for extension connectors. It resolves the extension id from the sender,
        /// traces, forwards to StatusChange subscribers, and on Retrying under streaming version 3
        /// rebuilds the condensed symbol string for a port-0 extension that was not closed on
        /// purpose.
        /// </summary>
        private static void OnStatusChangeEx(object sender, StatusChangeEventArgs e)
        {
            FeedConnectorEx feedConnector = sender as FeedConnectorEx;
            string connectionId = feedConnector != null ? feedConnector.ConnectionId : "UNKNOWN";

            if (TraceInfo)
                Trace.TraceInformation("Connection status on extension '{0}' changed from '{1}' to '{2}'", 
                                       connectionId,
                                       e.PreviousStatus.ToString(),
                                       e.NewStatus.ToString()); 

            // Main and extension status changes reach subscribers through this one event; the
            // sender tells them apart.
            if (StatusChange != null)
                StatusChange(sender, e);

            switch (e.NewStatus)
            {
                case Status.Retrying:
                    // NOTE: disconnected: server side connection issues
                    //       this should not occur in Streaming mode

                    if ((_connections[connectionId].Port == 0) && (!_connections[connectionId].ExpectedDisconnection) && (StreamingVersion == "3"))
                    {
                        // NOTE: rebuild condensed symbol list on each addtl retry
                        _connections[connectionId].ExpectedDisconnection = false;
                        // The connector receives the symbol list only by assignment to Symbols.
                        // Under version 3, AllSymbolsEx merges the lists of every client of this
                        // extension anew.
                        feedConnector.Symbols = AllSymbolsEx(_connections[connectionId]);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Status handler for the main connector. It records the status, notifies subscribers, may
        /// start symbol recovery, resets delay tracking on disconnect, and under version 3 resends
        /// the condensed list on each retry.
        /// </summary>
        private static void OnStatusChange(object sender, StatusChangeEventArgs e)
        {
            if (TraceInfo)
                Trace.TraceInformation("Connection status changed from '{0}' to '{1}'",
                                       e.PreviousStatus.ToString(),
                                       e.NewStatus.ToString()); 

            // Stored before subscribers are raised, so a handler that reads ConnectionStatus sees
            // the new value.
            _connectionStatus = e.NewStatus;

            if (StatusChange != null)
                StatusChange(sender, e);

            // Recovery starts on a Connected event in listener mode only when recovery symbols are
            // set and still pending. AsyncSymbolRecovery clears the pending flag, so later
            // reconnects do not repeat it unless the property is set again.
            if ((e.NewStatus == Status.Connected) && (IsListener(_mode)) && (_recoverySymbols != null) && (_recoveryPending))
                AsyncSymbolRecovery();

            if (e.NewStatus == Status.Disconnected)
                _currentDelay = Int32.MinValue;  // NOTE: reset delay counter

            if (e.NewStatus == Status.Retrying)
            {
                // NOTE: disconnected: server side connection issues
                //       this should not occur in Streaming mode

                if (_expectedDisconnection == false)
                {
                    // for version 3, rebuild condensed symbol list on each addtl retry
                    if (StreamingVersion == "3")
                    {
                        _expectedDisconnection = false;
                        // AllSymbols rebuilds the merged version-3 list from the current clients,
                        // and the assignment resends it to the connector.
                        _connector.Symbols = AllSymbols; // NOTE: rebuild the condensed list on each retry
                    }
                }
            }
        }

        #region FeedProcessor events

        /// <summary>
        /// These four adapters unwrap the processor's event arguments and pass the payload to the
        /// matching Event* fan-out method.
        /// </summary>
        private static void OnNewTimestamp(object sender, FeedProcessor.NewTimestampEventArgs e)
        {
            EventNewTimestamp(e.Timestamp);
        }

        private static void OnNewQuote(object sender, FeedProcessor.NewQuoteEventArgs e)
        {
            EventNewQuote(e.Quote);
        }

        private static void OnNewBookQuote(object sender, FeedProcessor.NewBookQuoteEventArgs e)
        {
            EventNewBookQuote(e.BookQuote);
        }

        private static void OnNewOHLCQuote(object sender, FeedProcessor.NewOHLCQuoteEventArgs e)
        {
            EventNewOHLCQuote(e.OHLCQuote);
        }

        #endregion

        #region public license and connection properties

        /// <summary>
        /// The VelroRia Username
        /// </summary>
        public static string Username
        {
            get { return _username; }
            set
            {
                // Only a real change counts. Clearing user info empties the primary stream server,
                // so the next Server read in client mode fetches settings for the new name.
                if (_username != value)
                {
                    _username = value;
                    _changed = true;
                    ClearUserInfo();
                }
            }
        }

        /// <summary>
        /// The VelroRia Password
        /// </summary>
        public static string Password
        {
            get { return _password; }
            set
            {
                // A password change marks settings changed, but unlike Username it leaves the
                // cached user info in place.
                if (_password != value)
                {
                    _password = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Specific Host server to connect to
        /// </summary>
        public static string Server
        {
            get
            {
                string value = _server;

                // Example: in TCPClient mode with no explicit server, the first read finds no
                // cached primary server and runs a web request through RefreshUserInfo. In a
                // listener mode the explicit value is returned even when empty.
                if (!IsListener(_mode) && string.IsNullOrEmpty(value))
                {
                    // we never retrieved user info - do it now
                    if (string.IsNullOrEmpty(_userPrimaryStreamServer))
                    {
                        try
                        {
                            RefreshUserInfo();  // NOTE: retrieve user info from web service
                        }
                        catch (Exception e)
                        {
                            // A failed refresh is only traced. RefreshUserInfo clears the user
                            // fields first, so the getter then returns an empty string.
                            if (_traceErrors)
                                Trace.TraceError(e.Message);
                        }
                    }

                    value = _userPrimaryStreamServer;
                }

                return value;
            }
            set
            {
                if (_server != value)
                {
                    _server = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Specific secondary Host server to connect to
        /// </summary>
        internal static string SecondaryServer
        {
            // Unlike Server, this performs no fallback or refresh; it is null until user info has
            // been loaded and empty after ClearUserInfo.
            get
            {
                string value = _userSecondaryStreamServer;

                return value;
            }
        }

        /// <summary>
        /// Port number on host server to connect to
        /// </summary>
        public static ushort Port
        {
            get { return _port; }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    _changed = true;
                }
            }
        }
        /// <summary>
        /// Select UDP or TCP based service. Listener modes, may be used to establish
        /// a server. A special Multicast mode is also available for supported environments.
        /// </summary>
        /// <remarks>Optional: Defaults to UDP based service</remarks>
        public static ConnectionMode Mode
        {
            get { return _mode; }
            set
            {
                // Switching into a listener mode while at least one main client is registered
                // connects straight away: it initialises, then connects the main connector and
                // every extension. Any other change only marks settings as changed for the next
                // symbol push.
                if (_mode != value)
                {
                    _mode = value;

                    if (IsListener(_mode) && (_clients.Count > 0))
                    {
                        Initialize();
                        if (TraceInfo)
                        {
                            Trace.TraceInformation("Establishing listener connection...");
                        }
                        _expectedDisconnection = false;
                        _connector.Connect();
                        foreach (ConnectionEx connectionEx in _connections.Values)
                        {
                            // Each extension takes the main connector's mode and its own port, and
                            // is marked unchanged so a later symbol rebuild does not overwrite
                            // these values.
                            connectionEx.Connector.ConnectionMode = _connector.ConnectionMode;
                            connectionEx.Connector.Port = connectionEx.Port;
                            connectionEx.Changed = false;
                            connectionEx.ExpectedDisconnection = false;
                            connectionEx.Connector.Connect();
                        }
                    }
                    else
                        _changed = true;
                }
            }
        }
        /// <summary>
        /// The amount of time in seconds after connecting to the server 
        ///        before you expect to begin receiving (the first) data. This 
        ///        value is used internally and passed to the .Net TcpClient to 
        ///        adjust its default timeout property.
        /// </summary>
        public static uint DataTimeout
        {
            get { return _dataTimeout; }
            set
            {
                // A timeout change only marks settings as changed; the connector receives the
                // value on the next symbol push.
                if (_dataTimeout != value)
                {
                    _dataTimeout = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Flag indicating if the Connection object has been changed. It will reinitialize
        /// the Ready property to false and the connection will need to be started again
        /// </summary>
        public static bool Changed
        {
            // The public setter lets callers force or suppress copying settings into the connector
            // on the next symbol push.
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// Ensures that all connections are closed when the PacketReader object
        /// has fully released.
        /// </summary>
        public static bool AutoClose
        {
            // Read when a symbol change leaves no clients; see client_SymbolsChanged.
            get { return _autoClose; }
            set { _autoClose = value; }
        }
        /// <summary>
        /// Provides indirect access to connection, trace and statistics properties.
        /// </summary>
        public static IConnectionProperties Properties
        {
            get { return _properties; }
        }

        #endregion

        #region internal connection properties

        /// <summary>
        /// Indicates whether trace is globally turned on/off.
        /// </summary>
        internal static bool TraceEnabled
        {
            get { return _traceEnabled; }
            set { _traceEnabled = value; }
        }
        /// <summary>
        /// Indicates whether error messages are being logged in trace
        /// </summary>
        internal static bool TraceErrors
        {
            // The setter stores only the level flag. Turning TraceEnabled off and on again
            // therefore restores the earlier per-level settings.
            get { return _traceEnabled && _traceErrors; }
            set { _traceErrors = value; }
        }
        /// <summary>
        /// Indicates whether warning messages are being logged in trace
        /// </summary>
        internal static bool TraceWarnings
        {
            get { return _traceEnabled && _traceWarnings; }
            set { _traceWarnings = value; }
        }
        /// <summary>
        /// Indicates whether informational messages are being logged in trace
        /// </summary>
        internal static bool TraceInfo
        {
            get { return _traceEnabled && _traceInfo; }
            set { _traceInfo = value; }
        }
        /// <summary>
        /// Indicates whether debug messages are being logged in trace
        /// </summary>
        internal static bool TraceDebug
        {
            get { return _traceEnabled && _traceDebug; }
            set { _traceDebug = value; }
        }
        /// <summary>
        /// Indicates if timestamp correction (for missing timestamps) is enabled.
        /// </summary>
        internal static bool TimestampCorrectionEnabled
        {
            get { return _timestampCorrectionEnabled; }
            set { _timestampCorrectionEnabled = value; }
        }
        /// <summary>
        /// Indicates if timestamp streaming (for delayed timestamps) is enabled.
        /// </summary>
        internal static bool TimestampDelayEnabled
        {
            get { return _timestampDelayEnabled; }
            set { _timestampDelayEnabled = value; }
        }
        /// <summary>
        /// The United States main (primary) historical server.
        /// </summary>
        internal static string PrimaryHistoricalServer
        {
            // Null until user info is first loaded; ClearUserInfo sets it to an empty string.
            get { return _userPrimaryHistoricalServer; }
        }

        /// <summary>
        /// The United States main (primary) historical server (version 1.0).
        /// </summary>
        internal static string LegacyPrimaryHistoricalServer
        {
            // ClearUserInfo does not touch this field, so after a user change it keeps its last
            // loaded value until RefreshUserInfo finds a "historical" server entry.
            get { return _userLegacyPrimaryHistoricalServer; }
        }

        /// <summary>
        /// The United States symbol recovery server.
        /// </summary>
        internal static string RecoveryStreamServer
        {
            // Also left untouched by ClearUserInfo. StartSymbolRecovery refreshes user info only
            // while this is empty.
            get { return _userRecoveryStreamServer; }
        }
        /// <summary>
        /// The streaming version in use.
        /// </summary>
        internal static string StreamingVersion
        {
            get { return _streamingVersion; }
        }
        /// <summary>
        /// Multicast address (Mode = MulticastClient only)
        /// </summary>
        internal static string Multicast
        {
            // Either empty or a string that IPAddress.TryParse accepted, stored in lower case by
            // SetProperty.
            get { return _multicast; }
        }
        /// <summary>
        /// Receive buffer size
        /// Maximum data received in a single receive call.
        /// </summary>
        internal static int ReceiveBufferSize
        {
            get { return _receiveBufferSize; }
            set { _receiveBufferSize = value; }
        }
        /// <summary>
        /// Returns the connection status of a connection
        /// In listener (server mode) this is the UDP "connection", not individual clients
        /// </summary>
        internal static Status ConnectionStatus
        {
            // In listener modes this is the state of the listening connector itself, since only
            // the main connector's events update it.
            get { return _connectionStatus; }
        }
        /// <summary>
        /// retrieve stream version as float number
        /// </summary>
        internal static float StreamVersion
        {
            get
            {
                // Example: "4" parses to 4; text that does not parse returns 2. TryParse uses the
                // current culture, which makes no difference for the single-digit versions
                // SetProperty accepts.
                float version = 2f;
                if (!float.TryParse(_streamingVersion, out version))
                    return 2f;

                return version;
            }
        }

        /// <summary>
        /// Becomes true once any extension is created and, since nothing here removes extensions,
        /// stays true.
        /// </summary>
        internal static bool ConnectionExtensionsActive { get { return _connections != null && _connections.Count > 0; } }

        #endregion

        #region connectionproperties access methods

        /// <summary>
        /// Pulls the value of given property and converts result to object. Allows generic initialization
        /// routine for configuring any number of connections.
        /// </summary>
        /// <param name="property">object property being retrieved</param>
        /// <returns>value of property as object</returns>
        internal static object GetProperty(string property)
        {
            // Null doubles as "not found": an unknown name throws, and so does a known name whose
            // field is still null, such as user info fields before the first refresh.
            object value = null;

            // The name is trimmed and lower-cased, so " TraceInfo " matches. The trace cases
            // return the raw level flags, not the values masked by TraceEnabled.
            switch (property.Trim().ToLower())
            {
                case "traceenabled":
                    value = _traceEnabled;
                    break;
                case "traceerrors":
                    value = _traceErrors;
                    break;
                case "tracewarnings":
                    value = _traceWarnings;
                    break;
                case "traceinfo":
                    value = _traceInfo;
                    break;
                case "tracedebug":
                    value = _traceDebug;
                    break;
                case "messagetracefilter":
                    value = _messageTraceFilter;
                    break;
                case "statsinterval":
                    value = _statsInterval;
                    break;
                case "queuethreshold":
                    value = _queueThreshold;
                    break;
                case "timestampthreshold":
                    value = _timestampThreshold;
                    break;
                case "timestampcorrectionenabled":
                    value = _timestampCorrectionEnabled;
                    break;
                case "timestampdelayenabled":
                    value = _timestampDelayEnabled;
                    break;
                case "feedprocessorenabled":
                    value = _feedProcessorEnabled;
                    break;
                case "multicast":
                    value = _multicast;
                    break;
                case "userinfoxml":
                    value = _userInfoXml;
                    break;
                case "userstatus":
                    value = _userStatus;
                    break;
                case "usercredentials":
                    value = _userCredentials;
                    break;
                case "userservicelevel":
                    value = _userService;
                    break;
                case "userexchanges":
                    value = _userExchanges;
                    break;
                case "primarystreamserver":
                    value = _userPrimaryStreamServer;
                    break;
                case "secondarystreamserver":
                    value = _userSecondaryStreamServer;
                    break;
                case "recoverystreamserver":
                    value = _userRecoveryStreamServer;
                    break;
                case "primaryhistoricalserver":
                    value = _userPrimaryHistoricalServer;
                    break;
                case "secondaryhistoricalserver":
                    value = _userSecondaryHistoricalServer;
                    break;
                case "clientlockout":
                    // Reports false when no connector exists, for example after Close.
                    value = _connector != null ? _connector.ClientLockout : false;
                    break;
                case "recoverysymbols":
                    // Returns the current recovery list text, or an empty string when none is set.
                    value = _recoverySymbols != null ? _recoverySymbols.Symbols : "";
                    break;
                case "usermaxsymbols":
                    value = _userMaxSymbols;
                    break;
                case "streamingversion":
                    value = _streamingVersion;
                    break;
                case "receivebuffersize":
                    value = _receiveBufferSize;
                    break;
            }
            
            if (value == null)
                throw new Exception("Invalid property");

            return value;
        }

        /// <summary>
        /// Sets the value of given property based on the object value type passed. Performs type checking
        /// and property range validation. Allows generic initialization routine for configuring any number 
        /// of connections.
        /// </summary>
        /// <param name="property">object property being retrieved</param>
        /// <param name="value">value to set property</param>
        internal static void SetProperty(string property, object value)
        {
            // Boolean names become false only for "no", "false" or "0" in any case. Any other
            // text, including "off" or an empty string, gives true; for example "FALSE" gives
            // false and "off" gives true.
            string sval = value.ToString().ToLower();
            // The name is lower-cased but, unlike in GetProperty, not trimmed.
            switch (property.ToLower())
            {
                case "traceenabled":
                    _traceEnabled = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "traceerrors":
                    _traceErrors = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "tracewarnings":
                    _traceWarnings = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "traceinfo":
                    _traceInfo = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "tracedebug":
                    _traceDebug = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "statsinterval":
                    // Int32.Parse throws on non-numeric or out-of-range text and leaves the old
                    // value in place; the same holds for the two numeric cases below and for the
                    // receive buffer size.
                    _statsInterval = Int32.Parse(value.ToString());
                    break;
                case "queuethreshold":
                    _queueThreshold = Int32.Parse(value.ToString());
                    break;
                case "timestampthreshold":
                    _timestampThreshold = Int32.Parse(value.ToString());
                    break;
                case "timestampcorrectionenabled":
                    _timestampCorrectionEnabled = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "timestampdelayenabled":
                    _timestampDelayEnabled = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "feedprocessorenabled":
                    _feedProcessorEnabled = sval == "no" || sval == "false" || sval == "0" ? false : true;
                    break;
                case "messagetracefilter":
                    _messageTraceFilter = value.ToString();
                    // Both derived lists are rebuilt from scratch, so earlier entries never
                    // linger. Example: "*,2A,,K" yields the single-character string "*K" and the
                    // record list ["2A"]; the empty entry is skipped.
                    _messageTraceFilters = "";
                    _messageTraceRecordFilters = new List<string>();

                    if (!string.IsNullOrEmpty(_messageTraceFilter))
                    {
                        string[] filters = _messageTraceFilter.Split(',');
                          
                        foreach (string filter in filters)
                        {
                            if (filter.Length == 1)
                                _messageTraceFilters += filter;
                            else if (filter.Length > 1)
                                _messageTraceRecordFilters.Add(filter);
                        }
                    }
                    break;
                case "multicast":
                    // The lower-cased text is validated and stored; an invalid address throws and
                    // leaves the previous address. Empty text clears the address.
                    if (!string.IsNullOrEmpty(sval))
                    {
                        // NOTE: raises exception if invalid IP
                        IPAddress address;
                        if (!IPAddress.TryParse(sval, out address))
                            throw new Exception("Invalid property value: must be a valid IP");
                        else
                            _multicast = sval;
                    }
                    else
                        _multicast = "";
                    break;

                #region read-only properties

                case "userinfoxml":
                    throw new Exception("Property is read only");
                case "userstatus":
                    throw new Exception("Property is read only");
                case "usercredentials":
                    throw new Exception("Property is read only");
                case "userservicelevel":
                    throw new Exception("Property is read only");
                case "userexchanges":
                    throw new Exception("Property is read only");
                case "primarystreamserver":
                    throw new Exception("Property is read only");
                case "secondarystreamserver":
                    throw new Exception("Property is read only");
                case "recoverystreamserver":
                    throw new Exception("Property is read only");
                case "primaryhistoricalserver":
                    throw new Exception("Property is read only");
                case "secondaryhistoricalserver":
                    throw new Exception("Property is read only");
                case "clientlockout":
                    throw new Exception("Property is read only");
                case "recoverysymbols":
                    // This name is writable: a non-empty list arms recovery for the next listener
                    // connect, and an empty one cancels it.
                    SetRecoverySymbols(value.ToString());
                    break;
                case "streamingversion":
                    // Only these three exact values are accepted. The new version takes effect on
                    // the next symbol rebuild and list creation; the existing _symbols object is
                    // not converted.
                    if (sval == "4" || sval == "3" || sval == "2")
                        _streamingVersion = sval;
                    else
                        throw new Exception("Invalid property value");
                    break;
                case "usermaxsymbols":
                    throw new Exception("Property is read only");
                case "receivebuffersize":
                    _receiveBufferSize = Int32.Parse(value.ToString());
                    break;
                default:
                    // Any name not listed above throws.
                    throw new Exception("Invalid property");
                #endregion
            }
        }

        #endregion

        #region public Quote properties

        /// <summary>
        /// Get a specific Quote object by symbol, if one exists.  Otherwise null.
        /// - provides access to the Bid, Ask, Last, TimeUTC and all other properties of Quote
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static Quote GetQuote(string symbol)
        {
            Quote quote = null;
            // Returns null when there is no processor or no quote for the symbol; any exception
            // from the lookup is swallowed and also yields null.
            try { quote = _processor != null && _processor.Quotes.ContainsKey(symbol) ? _processor.Quotes[symbol] : null; }
            catch { }
            return quote;
        }

        /// <summary>
        /// Set (replace or add) a specific Quote object for a given symbol.
        /// - useful if you already have a list of Quote objects from one or more Connection.GetQuote() methods
        /// - plugs those quotes into this connection and streams updates to them, rather than starting from scratch
        /// </summary>
        /// <param name="quote"></param>
        public static void SetQuote(Quote quote)
        {
            try
            {
                // Called before Initialize or after Close, the quote is silently dropped.
                // Otherwise it replaces or adds the entry keyed by its Symbol, and any exception
                // is swallowed.
                if (_processor != null)
                {
                    if (_processor.Quotes.ContainsKey(quote.Symbol))
                        _processor.Quotes[quote.Symbol] = quote;
                    else
                        _processor.Quotes.Add(quote.Symbol, quote);
                }
            }
            catch { }
        }

        /// <summary>
        /// Get a specific BookQuote object by symbol, if one exists.  Otherwise null.
        /// - provides access to the Bid, Ask, Last, TimeUTC and all other properties of Quote
        ///   - also gives access to each Exchange quote for this symbol through a collection of ExchangeQuote objects in BookQuote.Exchanges
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static BookQuote GetBookQuote(string symbol)
        {
            BookQuote bookQuote = null;
            // Same lookup rules as GetQuote, against the processor's book quote table.
            try { bookQuote = _processor != null && _processor.BookQuotes.ContainsKey(symbol) ? _processor.BookQuotes[symbol] : null; }
            catch { }
            return bookQuote;
        }

        /// <summary>
        /// Overload for book quotes, with the same rules as SetQuote for quotes: dropped without a
        /// processor, replace-or-add by Symbol, exceptions swallowed.
        /// </summary>
        public static void SetQuote(BookQuote bookQuote)
        {
            try
            {
                if (_processor != null)
                {
                    if (_processor.BookQuotes.ContainsKey(bookQuote.Symbol))
                        _processor.BookQuotes[bookQuote.Symbol] = bookQuote;
                    else
                        _processor.BookQuotes.Add(bookQuote.Symbol, bookQuote);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null without a processor or a matching symbol, and swallows lookup exceptions.
        /// </summary>
        public static CumulativeVolume GetCumulativeVolume(string symbol)
        {
            CumulativeVolume cumulativeVolume = null;
            try { cumulativeVolume = _processor != null && _processor.CumulativeVolumes.ContainsKey(symbol) ? _processor.CumulativeVolumes[symbol] : null; }
            catch { }
            return cumulativeVolume;
        }

        /// <summary>
        /// Replaces or adds the cumulative volume keyed by its Symbol; without a processor it is
        /// dropped, and exceptions are swallowed.
        /// </summary>
        public static void SetCumulativeVolume(CumulativeVolume cumulativeVolume)
        {
            try
            {
                if (_processor != null)
                {
                    if (_processor.CumulativeVolumes.ContainsKey(cumulativeVolume.Symbol))
                        _processor.CumulativeVolumes[cumulativeVolume.Symbol] = cumulativeVolume;
                    else
                        _processor.CumulativeVolumes.Add(cumulativeVolume.Symbol, cumulativeVolume);
                }
            }
            catch { }
        }

        /// <summary>
        /// The most current OHLCQuote object, if exists, for the corresponding symbol
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static OHLCQuote GetOHLCQuote(string symbol)
        {
            OHLCQuote quote = null;
            // Same lookup rules as GetQuote, against the processor's OHLC table.
            try { quote = _processor != null && _processor.OHLCQuotes.ContainsKey(symbol) ? _processor.OHLCQuotes[symbol] : null; }
            catch { }
            return quote;
        }


        #endregion

        /// <summary>
        /// Indicates whether the given mode is a listener (server) mode.
        /// </summary>
        internal static bool IsListener(ConnectionMode mode)
        {
            // Only the UDP and TCP listener modes count; every client mode and any other mode
            // returns false.
            return ConnectionMode.UDPListener == mode || ConnectionMode.TCPListener == mode;
        }

        /// <summary>
        /// Closes the connection to the VelroRia servers and releases the 
        /// resources. This is necessary for receiving new data connections.
        /// </summary>
        public static void Close()
        {
            lock (_lock)
            {
                // Set even when nothing is initialised, so a Retrying status that arrives later
                // does not rebuild the symbol list.
                _expectedDisconnection = true;

                if (_initialized)
                {
                    try
                    {
                        // The main connector is released first so it stops feeding the queue.
                        // Stopping the thread next lets it drain what is already queued before the
                        // processor is released, and extensions and clients follow.
                        ReleaseFeedConnector();
                        StopMessageThread();
                        ReleaseFeedProcessor();
                        foreach (ConnectionEx connectionEx in _connections.Values)
                        {
                            connectionEx.ExpectedDisconnection = true;
                            ReleaseFeedConnectorEx(connectionEx);
                        }
                        // Detaches every client's SymbolsChanged handler and marks it
                        // unregistered, so clients must register again to drive a new connection.
                        UnregisterAllClients();
                    }
                    catch (Exception exp)
                    {
                        if (TraceErrors)
                            Trace.TraceError("Error closing connection: {0}", exp.Message);
                    }

                    // Cleared even when a step above threw, so the next Initialize rebuilds
                    // everything.
                    _initialized = false;
                }
            }
        }


        #region client interface

        /// <summary>
        /// Register a FeedClient (reader) with the VelroRia network. A FeedClient registered as a server - 
        /// e.g. not in limited filter mode will trigger a connection (and login) imediately on registering.
        /// </summary>
        /// <param name="client">object supporting the IFeedClient interface</param>
        internal static void RegisterClient(IFeedClient client)
        {
            // _lock is taken before _clients here; the nested order keeps Initialize and the list
            // update atomic for one registration.
            lock (_lock)
            lock (_clients)
            {
                try
                {
                    // Extension clients go to their own connection. A plain client already in the
                    // list is not added twice, but it is still marked Registered below.
                    if (client is IFeedClientEx)
                        RegisterClientEx(client as IFeedClientEx);
                    else if (!_clients.Contains(client))
                    {
                        // NOTE: connect now
                        Initialize();

                        // NOTE: watch for changes in FeedClient symbol lists
                        _clients.Add(client);
                        // The handler drives symbol rebuilds and auto-close from now on, and is
                        // attached once per addition.
                        client.SymbolsChanged += client_SymbolsChanged;

                        // NOTE: if mode is listener or client then wait until first if symbols are added
                        // before triggering first connection
                        if (client.Filter != Filter.Referential)
                        {
                            // In these client modes the connection waits until a symbol list
                            // exists. In listener and other modes it connects as soon as the first
                            // non-referential client registers. Example: in TCPClient mode with no
                            // symbols yet, nothing connects here; the first symbol added later
                            // pushes the list.
                            bool clientMode = ConnectionMode.Default == _mode ||
                                              ConnectionMode.UDPClient == _mode ||
                                              ConnectionMode.TCPClient == _mode ||
                                              ConnectionMode.HTTPRefresh == _mode ||
                                              ConnectionMode.HTTPStream == _mode;

                            bool symbolsPresent = (!clientMode || (_symbols != null && !_symbols.IsEmpty));

                            // only if not connected by another client or already an while we have symbols
                            if ((_connector.Status == Status.Disconnected) && symbolsPresent)
                            {
                                _expectedDisconnection = false;
                                _connector.Connect();
                            }
                        }
                    }
                    // Also set when RegisterClientEx found no extension with the client's id and
                    // did nothing.
                    client.Registered = true;
                }
                catch (Exception exp)
                {
                    if (TraceErrors)
                        Trace.TraceError("Error registering client: {0}", exp.Message);
                }
            }
        }

        /// <summary>
        /// Unregister a FeedClient (reader) from the VelroRia network (raw & referential modes). After a certain amount
        /// of time, the last FeedClient registered (without AutoClose disabed) will trigger a disconnect and logout request
        /// from the VelroRia servers.
        /// </summary>
        /// <param name="client">object supporting the IFeedClient interface</param>
        internal static void UnregisterClient(IFeedClient client)
        {
            // Only the _clients lock is taken. Removal detaches the symbol handler but does not
            // rebuild the list or disconnect; that happens on a later symbol change or in Close.
            lock (_clients)
            {
                try
                {
                    if (_clients.Contains(client))
                    {
                        _clients.Remove(client);
                        client.SymbolsChanged -= client_SymbolsChanged;
                    }
                    else if (client is IFeedClientEx)
                        UnregisterClientEx(client as IFeedClientEx);
                    client.Registered = false;
                }
                catch (Exception exp)
                {
                    if (TraceErrors)
                        Trace.TraceError("Error unregistering client: {0}", exp.Message);
                }
            }
        }

        /// <summary>
        /// The extension must already exist through CreateConnectionEx; an unknown id or an already
        /// registered client is ignored. Initialize runs after the registration so the extension
        /// gets a connector if it has none.
        /// </summary>
        private static void RegisterClientEx(IFeedClientEx client)
        {
            if (_connections.ContainsKey(client.ConnectionId) &&
                (!_connections[client.ConnectionId].IsRegisteredClient(client)))
            {
                _connections[client.ConnectionId].RegisterClient(client);

                client.SymbolsChanged += client_SymbolsChangedEx;
                Initialize();
            }
        }

        /// <summary>
        /// An unknown connection id is ignored, so the client stays wired to its handler.
        /// </summary>
        private static void UnregisterClientEx(IFeedClientEx client)
        {
            if (_connections.ContainsKey(client.ConnectionId))
            {
                _connections[client.ConnectionId].UnregisterClient(client);
                client.SymbolsChanged -= client_SymbolsChangedEx;
            }
        }

        /// <summary>
        /// NOTE: this should only be triggered when a connection is shutting down, or is being closed explictly
        /// </summary>
        private static void UnregisterAllClients()
        {
            // The clients are copied first because UnregisterClient removes them from the very
            // lists being walked.
            List<IFeedClient> removalList = new List<IFeedClient>();

            foreach (IFeedClient client in _clients)
                removalList.Add(client);

            foreach (ConnectionEx connectionEx in _connections.Values)
            {
                foreach (IFeedClientEx client in connectionEx.Clients)
                    removalList.Add(client);
            }

            foreach (IFeedClient client in removalList)
                UnregisterClient(client);
        }

        #endregion

        internal static ISymbolList CreateSymbolList()
        {
            // Example: "3" or "3.1" give SymbolListEx; "4", "2" or an empty version give
            // SymbolList.
            if(string.IsNullOrEmpty(_streamingVersion) || !_streamingVersion.StartsWith("3"))
                return new SymbolList();

            return new SymbolListEx();
        }

        /// <summary>
        /// Handles symbol edits from main clients. A referential client left with no symbols is
        /// unregistered, the merged list is rebuilt and pushed, and with AutoClose on a total of
        /// zero clients closes everything.
        /// </summary>
        private static void client_SymbolsChanged(object sender, EventArgs e)
        {
            if (sender is IFeedClient)
            {
                IFeedClient feedClient = (IFeedClient)sender;
                if (feedClient.SymbolList.IsEmpty && feedClient.Filter == Filter.Referential)
                    UnregisterClient(feedClient);

                UpdateSymbolsEx();

                bool autoCloseCondition = false;
                lock (_clients)
                {
                    // NOTE: clear this via UpdateSymbolsEx() if clients have no symbols
                    if ((_autoClose) && (ClientListCountEx == 0))
                    {
                        autoCloseCondition = true;
                    }
                }

                // Close runs outside the _clients lock; only the decision is taken inside it.
                if (autoCloseCondition)
                    Close();
            }
        }

        /// <summary>
        /// Handler attached to extension clients; plain feed clients are passed on to the main
        /// handler. Only the client's own extension is rebuilt, but auto-close counts clients
        /// across all connections.
        /// </summary>
        private static void client_SymbolsChangedEx(object sender, EventArgs e)
        {
            if (sender is IFeedClientEx)
            {
               IFeedClientEx feedClient = (IFeedClientEx)sender;
               if (feedClient.SymbolList.IsEmpty && feedClient.Filter == Filter.Referential)
                   UnregisterClient(feedClient);

               if (_connections.ContainsKey(feedClient.ConnectionId))
               {
                    UpdateSymbolsEx(_connections[feedClient.ConnectionId]);

                   bool autoCloseCondition = false;
                   lock (_clients)
                   {
                       // NOTE: clear this via UpdateSymbolsEx() if clients have no symbols
                       if ((_autoClose) && (ClientListCountEx == 0))
                       {
                           autoCloseCondition = true;
                       }
                   }

                   if (autoCloseCondition)
                       Close();
               }
                
            }
            else if (sender is IFeedClient)
                client_SymbolsChanged(sender, e);
        }

        /// <summary>
        /// List of all symbols currently registered with this system.
        /// </summary>
        private static string AllSymbols
        {
            get
            {
                string value = "";

                // Outside version 3 this returns the cached list text and needs _symbols to be
                // set; under version 3 it merges every main client's list afresh.
                if (string.IsNullOrEmpty(_streamingVersion) || !_streamingVersion.StartsWith("3"))
                    value = _symbols.Symbols;
                else
                {
                    SymbolListEx symbols = new SymbolListEx();

                    lock (_clients)
                    {
                        foreach (IFeedClient client in _clients)
                        {
                            symbols.AddSymbols( client.SymbolList.Symbols );
                        }

                    }
                
                    symbols.HasChanged = false;
                    value = symbols.Symbols;
                }

                return value;
            }
        }

        private static string AllSymbolsEx(ConnectionEx connectionEx)
        {
            string value = "";

            // Same choice as AllSymbols, applied to one extension's cached list and its clients.
            if (string.IsNullOrEmpty(_streamingVersion) || !_streamingVersion.StartsWith("3"))
                value = connectionEx.Symbols.Symbols;
            else
            {
                SymbolListEx symbols = new SymbolListEx();

                lock (_clients)
                {
                    foreach (IFeedClientEx client in connectionEx.Clients)
                    {
                        symbols.AddSymbols(client.SymbolList.Symbols);
                    }
                }

                symbols.HasChanged = false;
                value = symbols.Symbols;
            }

            return value;
        }

        /// <summary>
        /// Rebuild symbol list based on classic and ddf3 connections and current state of these connections (Connection and ConnectionEx)
        /// </summary>
        private static void UpdateSymbolsEx()
        {
            // Outside version 3 this delegates to UpdateSymbols. Under version 3 it merges all
            // main clients into a new SymbolListEx and lets the cached list apply it; a non-empty
            // result is treated as something to send.
            if (string.IsNullOrEmpty(_streamingVersion) || !_streamingVersion.StartsWith("3"))
                UpdateSymbols();
            else
            {
                SymbolListEx symbols = new SymbolListEx();

                // NOTE: get complete list of all registered symbols - for this version, all symbols on a single connection
                lock (_clients)
                {
                    foreach (IFeedClient client in _clients)
                    {
                        symbols.AddSymbols(client.SymbolList.Symbols);
                    }
                }

                // NOTE: update change status of our list
                if (_symbols == null)
                    _symbols = new SymbolListEx();
                else
                    _symbols.HasChanged = false;

                // NOTE: apply the new list - raise event only if change occurs
                string result = _symbols.ApplyNewList(symbols, false);

                _symbols.HasChanged = false;
                if (!string.IsNullOrEmpty(result))
                {
                    // NOTE: if symbols are not empty
                    if (!_symbols.IsEmpty)
                    {
                        // Settings are copied into the connector only when they changed since the
                        // last push, then the flag is cleared.
                        if (Changed)
                        {
                            // NOTE: connect with new properties
                            _connector.Server = Server;
                            _connector.SecondaryServer = SecondaryServer;
                            _connector.Username = Username;
                            _connector.Password = Password;
                            _connector.Port = Port;
                            _connector.DataTimeout = DataTimeout;
                            _connector.ConnectionMode = Mode;
                            Changed = false;
                        }

                        // NOTE: connect to send server the new condensed list
                        _expectedDisconnection = false;
                        // Assigning Symbols is what delivers the new condensed list to the
                        // connector.
                        _connector.Symbols = result;
                    }
                    else
                    {
                        // NOTE: disconnect only for non listener connections on last symbol removed
                        if (TraceInfo)
                            Trace.TraceInformation("No symbols in list: connection closing...");

                        // When the merged list is empty, the connector's list is cleared before
                        // disconnecting.
                        _connector.Symbols = "";
                        _connector.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Version-3 rebuild for one extension. Without a connector, the new list is recorded in
        /// the extension but nothing is sent.
        /// </summary>
        private static void UpdateSymbolsEx(ConnectionEx connectionEx)
        {
            if (string.IsNullOrEmpty(_streamingVersion) || !_streamingVersion.StartsWith("3"))
                UpdateSymbols(connectionEx);
            else
            {
                SymbolListEx symbols = new SymbolListEx();

                // NOTE: get complete list of all registered symbols - for this version, all symbols on a single connection
                lock (_clients)
                {
                    foreach (IFeedClient client in connectionEx.Clients)
                    {
                        symbols.AddSymbols(client.SymbolList.Symbols);
                    }
                }

                // NOTE: update change status of our list
                if (connectionEx.Symbols == null)
                    connectionEx.Symbols = new SymbolListEx();
                else
                    connectionEx.Symbols.HasChanged = false;

                // NOTE: apply the new list - raise event only if change occurs
                string result = connectionEx.Symbols.ApplyNewList(symbols, false);

                connectionEx.Symbols.HasChanged = false;
                if (!string.IsNullOrEmpty(result))
                {
                    // NOTE: if symbols are not empty
                    if (!connectionEx.Symbols.IsEmpty)
                    {
                        if (connectionEx.Connector != null)
                        {
                            if (connectionEx.Changed)
                            {
                                // NOTE: connect with new properties
                                connectionEx.Connector.Server = Server;
                                connectionEx.Connector.SecondaryServer = SecondaryServer;
                                // Server, port, timeout and mode come from the main connection;
                                // only the credentials belong to the extension.
                                connectionEx.Connector.Username = connectionEx.Username; // NOTE: username/password custom in this setup - Connection used for user info
                                connectionEx.Connector.Password = connectionEx.Password;
                                connectionEx.Connector.Port = Port;
                                connectionEx.Connector.DataTimeout = DataTimeout;
                                connectionEx.Connector.ConnectionMode = Mode;
                                connectionEx.Changed = false;
                            }

                            // NOTE: connect to send server the new condensed list
                            connectionEx.ExpectedDisconnection = false;
                            connectionEx.Connector.Symbols = result;
                        }
                    }
                    else 
                    {
                        // NOTE: disconnect only for non listener connections on last symbol removed
                        if (TraceInfo)
                            Trace.TraceInformation("No symbols in list: connection closing on extension '{0}'...", connectionEx.Id);
                        
                        if (connectionEx.Connector != null)
                        {
                            connectionEx.Connector.Symbols = "";
                            connectionEx.Connector.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the symbol list and applies it to the connection, watching for a change first;
        /// disconnects if all symbols were removed.
        /// </summary>
        private static void UpdateSymbols()
        {
            // Merges every main client's symbols and compares the resulting text with the last
            // applied list. Equal text does nothing. Otherwise the new list replaces the cache and
            // is either sent or, when empty, causes a disconnect.
            SymbolList symbols = new SymbolList();

            lock (_clients)
            {
                foreach (IFeedClient client in _clients)
                {
                    symbols.AddSymbols(client.SymbolList.Symbols);
                }
            }

            string latest = symbols.Symbols;

            // Null before the first rebuild or after a new connector was created; the fresh list
            // stands in for "nothing sent yet".
            if (_symbols == null)
                _symbols = new SymbolList();

            if (latest != _symbols.Symbols)
            {
                // NOTE: apply the new list
                _symbols = symbols;

                if (latest.Length > 0)
                {
                    if (Changed)
                    {
                        // NOTE: connect with new properties
                        _connector.Server = Server;
                        _connector.Username = Username;
                        _connector.Password = Password;
                        _connector.Port = Port;
                        _connector.DataTimeout = DataTimeout;
                        _connector.ConnectionMode = Mode;
                        Changed = false;
                    }

                    // NOTE: connect to send server the new list
                    _connector.Symbols = latest;
                }
                else
                {
                    // NOTE: disconnect
                    if (TraceInfo)
                        Trace.TraceInformation("No symbols in list: connection closing...");
                    // Only the connection is dropped; the components stay initialised, so a later
                    // non-empty list is pushed to the same connector.
                    _connector.Disconnect();
                }
            }
        }

        /// <summary>
        /// Plain-list rebuild for one extension, with the same compare-then-send-or-disconnect
        /// steps as UpdateSymbols. A missing connector means nothing is sent.
        /// </summary>
        private static void UpdateSymbols(ConnectionEx connectionEx)
        {
            SymbolList symbols = new SymbolList();

            lock (_clients)
            {
                foreach (IFeedClient client in connectionEx.Clients)
                {
                    symbols.AddSymbols(client.SymbolList.Symbols);
                }
            }

            string latest = symbols.Symbols;

            if (connectionEx.Symbols == null)
                connectionEx.Symbols = new SymbolList();

            if (latest != connectionEx.Symbols.Symbols)
            {
                // NOTE: apply the new list
                connectionEx.Symbols = symbols;

                if (latest.Length > 0)
                {
                    if (connectionEx.Connector != null)
                    {
                        if (connectionEx.Changed)
                        {
                            // NOTE: connect with new properties
                            connectionEx.Connector.Server = Server;
                            connectionEx.Connector.Username = connectionEx.Username;
                            connectionEx.Connector.Password = connectionEx.Password;
                            connectionEx.Connector.Port = Port;
                            connectionEx.Connector.DataTimeout = DataTimeout;
                            connectionEx.Connector.ConnectionMode = Mode;
                            connectionEx.Changed = false;
                        }

                        // NOTE: connect to send server the new list
                        connectionEx.Connector.Symbols = latest;
                    }
                }
                else
                {
                    // NOTE: disconnect
                    if (TraceInfo)
                        Trace.TraceInformation("No symbols in list: connection closing on extension '{0}'...", connectionEx.Id);
                    if (connectionEx.Connector != null)
                    {
                        connectionEx.Connector.Symbols = "";
                        connectionEx.Connector.Disconnect();
                    }
                }
            }
        }

        /// <summary>
        /// NOTE: this will replace an older method that counted the number of unique clients attached
        /// this is updated to include all attached clients in either mode
        /// </summary>
        private static int ClientListCountEx
        {
            // Counts main clients plus each extension's ClientCount. Example: 1 main client and
            // extensions holding 2 and 0 gives 3; auto-close fires only at 0. Callers already
            // inside the _clients lock can enter again, because Monitor locks are reentrant.
            get
            {
                int result = 0;

                lock (_clients)
                {
                    if (_clients != null) result += _clients.Count;

                    foreach (ConnectionEx connectionEx in _connections.Values)
                        result += connectionEx.ClientCount;
                }

                return result;
            }
        }

        /// <summary>
        /// Snapshot of main clients only, taken under the lock, so fan-out can call into clients
        /// without holding it and clients may unregister during a callback.
        /// </summary>
        private static IEnumerable<IFeedClient> ClientListCopy
        {
            get
            {
                List<IFeedClient> value = new List<IFeedClient>();

                lock (_clients)
                {
                    if (_clients != null)
                        foreach (IFeedClient client in _clients)
                            value.Add(client);
                }

                return value;
            }
        }

        /// <summary>
        /// Snapshot that also includes every extension's clients.
        /// </summary>
        private static IEnumerable<IFeedClient> ClientListCopyEx
        {
            get
            {
                List<IFeedClient> value = new List<IFeedClient>();

                lock (_clients)
                {
                    if (_clients != null)
                        foreach (IFeedClient client in _clients)
                            value.Add(client);

                    foreach (ConnectionEx connectionEx in _connections.Values)
                    {
                        foreach (IFeedClientEx client in connectionEx.Clients)
                            value.Add(client);
                    }
                }

                return value;
            }
        }

        #region event handlers

        private static void EventNewTimestamp(DateTime timestamp)
        {
            // The reference time is taken before the fan-out, so time spent in client callbacks
            // does not inflate the measured delay.
            DateTime reference = DateTime.Now;
            
            // Raw clients are skipped; they see timestamps only inside the raw message stream.
            foreach (IFeedClient client in ClientListCopyEx)
                if (Filter.Raw != client.Filter)
                    client.EventNewTimestamp(timestamp);

            ProcessTimestamp(timestamp, reference);
        }
 
        /// <summary>
        /// Trace-only diagnostics. Example with threshold 5: a first delay of 2 s is traced and
        /// stored, a later 8 s differs by 6 and is traced as increased, and 4 s then differs by -4
        /// and stays silent. The sequence checks below also run only while the threshold is above
        /// 0.
        /// </summary>
        private static void ProcessTimestamp(DateTime timestamp, DateTime reference)
        {
            if (_traceEnabled && _timestampThreshold > 0)
            {
                // Truncated to whole seconds; it turns negative when the feed's timestamp is ahead
                // of the local clock.
                int delay = (int)reference.Subtract(timestamp).TotalSeconds;

                if (Int32.MinValue == _currentDelay)
                {
                    _currentDelay = delay;
                    Trace.TraceInformation("First timestamp {0} @ {1}: delay = {2} sec., queue size = {3}",
                                 timestamp.ToString(), reference.ToString(), _currentDelay, _currentQueueSize);
                }
                else
                {
                    int timeSince = delay - _currentDelay;
                    if (Math.Abs(timeSince) >= _timestampThreshold)
                    {
                        _currentDelay = delay;
                        Trace.TraceInformation("Timestamp delay {0} to {1} sec. (timestamp = {2}, local = {3}, queue size = {4}",
                                               (timeSince < 0 ? "decreased" : "increased"), delay,
                                               timestamp.ToString("HH:mm:ss"), reference.ToString("HH:mm:ss"), _currentQueueSize);
                    }
                }

                // NOTE: out of sequence and duplicate timestamp detection / troubleshooting
                if (DateTime.MinValue == _lastTimestamp)
                    _lastTimestamp = timestamp;
                else
                {
                    // Example with last = 10:00:00: 10:00:01 just advances; 10:00:03 is traced as
                    // missing and advances; 10:00:00 is a duplicate and 09:59:59 is out of
                    // sequence, and neither advances. A gap such as 1.5 s falls into the missing
                    // branch.
                    TimeSpan diff = timestamp.Subtract(_lastTimestamp);
                    if (1.0 == diff.TotalSeconds) // expected - no-op
                        _lastTimestamp = timestamp;
                    else if (0.0 == diff.TotalSeconds)
                        Trace.TraceInformation("Duplicate timestamp: {0}", timestamp.ToString("HH:mm:ss"));
                    else if (diff.TotalSeconds > 1.0)
                    {
                        Trace.TraceInformation("Missing timestamp(s): previous = {0}, current = {1}", _lastTimestamp.ToString("HH:mm:ss"), timestamp.ToString("HH:mm:ss"));
                        _lastTimestamp = timestamp;
                    }
                    else if (diff.TotalSeconds < 0.0)
                        Trace.TraceInformation("Timestamp out of sequence: previous = {0}, current = {1}", _lastTimestamp.ToString("HH:mm:ss"), timestamp.ToString("HH:mm:ss"));
                }
            }
        }

        /// <summary>
        /// NOTE: will need to handle equity options and futures (will only be present in single / multiple messages if entitled
        /// </summary>
        /// <param name="message"></param>
        private static void EventNewEODMessage(MessageEOD message)
        {
            // Forwards the message's raw stream to every non-raw client, main and extension alike.
            if (message != null)
            {
                foreach (IFeedClient client in ClientListCopyEx)
                    if (Filter.Raw != client.Filter)
                        client.EventNewEODMessage(message.Stream);
            }
        }

        private static void EventNewMessage(Stream message)
        {
            // Only raw clients of the main list receive unparsed messages; this copy leaves out
            // extension clients.
            foreach (IFeedClient client in ClientListCopy)
                if (Filter.Raw == client.Filter)
                    client.EventNewMessage(message);

            if (_traceEnabled && (!string.IsNullOrEmpty(_messageTraceFilter) && message.Buffer != null && message.Buffer.Length > 1))
            {
                bool traceable = false;
                // The byte at index 1 is used as the record type for single-character filters.
                char recordType = (char)message.Buffer[1];
                if (_messageTraceFilters.IndexOfAny(new char[] { '*', recordType }) > -1)
                    traceable = true;
                else if (_messageTraceRecordFilters.Count > 0)
                {
                    foreach (string filter in _messageTraceRecordFilters)
                    {
                        if (filter[0] == message.Buffer[1])
                        {
                            // Example: the record filter "2A" matches when byte 1 is '2' and byte
                            // 7 is 'A'. A filter whose first character is not a digit, such as
                            // "K1", matches on byte 1 alone.
                            if (char.IsNumber(filter[0]) && message.Buffer.Length > 7 && filter[1] == message.Buffer[7])
                                traceable = true;
                            else if (!char.IsNumber(filter[0]))
                                traceable = true;
                        }
                        if (traceable) break;
                    }
                }

                if (traceable)
                {
                    // The message's timestamp is appended only when it was set.
                    if (message.Timestamp != default(DateTime))
                        Trace.TraceInformation("{0} @ {1}",
                                               Encoding.ASCII.GetString(message.Buffer),
                                               message.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    else
                        Trace.TraceInformation("{0}",
                                               Encoding.ASCII.GetString(message.Buffer));

                }
            }
        }

        private static void EventNewQuote(Quote quote)
        {
            // Unfiltered clients receive every quote, referential clients only quotes for symbols
            // they hold, and raw clients none; the two methods below follow the same rule.
            foreach (IFeedClient client in ClientListCopyEx)
                if ((Filter.Unfiltered == client.Filter) || ((Filter.Referential == client.Filter) && client.ContainsSymbol(quote.Symbol)))
                    client.EventNewQuote(quote);
        }

        private static void EventNewBookQuote(BookQuote bookQuote)
        {
            foreach (IFeedClient client in ClientListCopyEx)
                if ((Filter.Unfiltered == client.Filter) || ((Filter.Referential == client.Filter) && client.ContainsSymbol(bookQuote.Symbol)))
                    client.EventNewBookQuote(bookQuote);
        }

        private static void EventNewOHLCQuote(OHLCQuote ohlcQuote)
        {
            foreach (IFeedClient client in ClientListCopyEx)
                if ((Filter.Unfiltered == client.Filter) || ((Filter.Referential == client.Filter) && client.ContainsSymbol(ohlcQuote.Symbol)))
                    client.EventNewOHLCQuote(ohlcQuote);
        }

        private static void EventError(Error error, string description)
        {
            // Every client receives errors, whatever its filter.
            foreach (IFeedClient client in ClientListCopyEx)
                client.EventError(error, description);
        }

        #endregion

        #region OnReceive event processing

        /// <summary>
        /// Shared by the main and extension connectors. Non-null data is queued for the message
        /// thread; null data is traced and dropped.
        /// </summary>
        private static void OnReceive(object sender, ReceiveEventArgs e)
        {
            // NOTE: this will always be a 2.nn message or a 3.nn eod message
            if (e.Data != null)
            {
                // send to process message queue
                PostMessage(e.Data);
            }
            else
                if (TraceErrors)
                    Trace.TraceError("Connection received empty message from connector.");
        }

        #endregion

        #region message queueing and processing

        /// <summary>
        /// The event is set inside the lock, so the service loop cannot reset it between this
        /// enqueue and its own emptiness check.
        /// </summary>
        private static void PostMessage(Stream data)
        {
            lock (_messages)
            {
                _messages.Enqueue(data);
                _messageEvent.Set();
            }
        }

        /// <summary>
        /// NOTE: m/t thread loop
        /// </summary>
        private static void ServiceEvents()
        {
            // WaitAny returns the lowest signalled index, so recovery messages come first, live
            // messages next, and exit only when both queues are drained. Each wake handles one
            // message; the manual-reset events stay set until a queue is found empty.
            bool service = false;
            WaitHandle[] handles = new WaitHandle[] { _recoveryMessageEvent, _messageEvent, _exitEvent };

            while (!service)
            {
                // wait for any of these three to trigger
                int result = WaitHandle.WaitAny(handles);

                switch (result)
                {
                    case WaitHandle.WaitTimeout: // NOTE: we never use this
                        break;
                    case 2: // NOTE: exitEvent
                        service = true;
                        break;
                    case 1: // NOTE: messageEvent
                        ServiceMessageQueue();
                        break;
                    case 0:
                        ServiceRecoveryQueue();
                        break;
                }
            }
        }

        /// <summary>
        /// Dequeues at most one message and updates counters, then, outside the lock, hands it to
        /// raw clients and the parser. Stats example: with interval 10 and threshold 0, 3000
        /// messages counted over 10 s and a queue of 50 trace 300 messages per second.
        /// </summary>
        private static void ServiceMessageQueue()
        {
            Stream message = null;
            DateTime snapshot = DateTime.Now;

            lock (_messages)
            {
                _currentQueueSize = _messages.Count;
            
                if (_currentQueueSize > 0)
                {
                    message = _messages.Dequeue();
                    _messageCounter++;
                    _messageRate++;

                    // A change in the clock's second is a cheap gate before the interval and
                    // threshold checks.
                    if (snapshot.Second != _lastUpdate.Second)
                    {
                        TimeSpan topLevel = snapshot.Subtract(_startTime);
                        TimeSpan intervalElapsed = snapshot.Subtract(_lastUpdate);

                        if (_traceEnabled && _currentQueueSize > _queueThreshold
                            && _statsInterval != 0 && intervalElapsed.TotalSeconds >= (double)_statsInterval)
                        {
                            // The interval check guarantees at least _statsInterval seconds, so
                            // for a positive interval the divisor is not zero.
                            _messageRate = _messageRate / (long)intervalElapsed.TotalSeconds;

                            Trace.TraceInformation("Stats: messages/sec={0}, total messages={1}, queue size={2}, elapsed={3}, quotes={4}, books={5}",
                                                   _messageRate,
                                                   _messageCounter,
                                                   _currentQueueSize,
                                                   topLevel.ToString(),
                                                   _processor.Quotes.Count,
                                                   _processor.BookQuotes.Count);
                            _lastUpdate = snapshot;
                            _messageRate = 0;
                        }
                    }
                }
                else
                {
                    // Reset under the queue lock, so a concurrent PostMessage either lands before
                    // the emptiness check or sets the event again afterwards.
                    _messageEvent.Reset();
                    message = null;
                }
            }

            // --------------------------------------
            // Process Stream / Message Queue Entries
            // --------------------------------------
            
            if (message != null)
            {
                // Process

                EventNewMessage(message);

                // Raw clients have already seen the message above, so a parse failure below does
                // not hide it from them.
                try
                {
                    if (_feedProcessorEnabled)
                    {
                        // NOTE: this processes all messages - used by v3 readers (full control)
                        velroria.Parser.Message parsed = MessageParser.ParseMessage(message);
                        if (parsed != null) 
                            _processor.ProcessMessage(parsed);

                        // End-of-day messages go through the processor first and are then
                        // forwarded as raw streams to non-raw clients.
                        if (parsed is MessageEOD)
                            EventNewEODMessage(parsed as MessageEOD);
                    }
                    else if (message.Buffer.Length > 1 && message.Buffer[1] == '#')
                    {
                        // NOTE: with processor disabled we still also parse out timestamps
                        velroria.Parser.Message parsed = MessageParser.ParseMessage(message);
                        // With the processor off, non-raw clients receive no timestamp events; the
                        // parsed time only feeds the diagnostics, measured against the time the
                        // message was dequeued.
                        if (parsed != null && parsed is MessageTimestamp)
                            ProcessTimestamp((parsed as MessageTimestamp).Timestamp, snapshot);
                    }
                }
                catch (Exception exp)
                {
                    // A message that fails to parse or process is traced as a warning with its
                    // bytes and dropped.
                    if (TraceWarnings)
                        Trace.TraceWarning("Error parsing message: {0}\nSource: {1}", exp.Message, Encoding.ASCII.GetString(message.Buffer));
                }
            }
        }

        /// <summary>
        /// Recovery messages are already parsed, so one is taken per wake and given straight to the
        /// processor; the event is reset when the queue is empty.
        /// </summary>
        private static void ServiceRecoveryQueue()
        {
            velroria.Parser.Message message = null;

            lock (_recoveryMessages)
            {
                if (_recoveryMessages.Count > 0)
                {
                    message = _recoveryMessages.Dequeue();
                }
                else
                {
                    _recoveryMessageEvent.Reset();
                    message = null;
                }
            }

            try
            {
                if (message != null)
                    _processor.ProcessMessage(message);
            }
            catch (Exception e)
            {
                if (TraceErrors)
                    Trace.TraceError(
                        "Error processing recovery message: {0}\nSource: {1}", 
                        e.Message,
                        message != null && message.Stream != null && message.Stream.Buffer != null ? 
                        Encoding.ASCII.GetString(message.Stream.Buffer) : "NULL");
            }
        }

        #endregion

        #region user info method

        /// <summary>
        /// Blanks the login, service, exchange and primary and secondary server fields. The
        /// recovery server, the legacy historical servers and the symbol limit keep their values.
        /// </summary>
        private static void ClearUserInfo()
        {
            _userInfoXml = "";
            _userStatus = "";
            _userCredentials = "";
            _userService = "";
            _userExchanges = "";
            _userPrimaryStreamServer = "";
            _userSecondaryStreamServer = "";
            _userPrimaryHistoricalServer = "";
            _userSecondaryHistoricalServer = "";
        }

        /// <summary>
        /// Retrieves new user information from the web.
        /// </summary>
        public static void RefreshUserInfo()
        {
            // Clearing first means any failure leaves the cleared fields empty. Missing
            // credentials throw before any request is made.
            ClearUserInfo();

            if (string.IsNullOrEmpty(_username))
                throw new Exception("Error retrieving user settings: a user name is required.");
            if (string.IsNullOrEmpty(_password))
                throw new Exception("Error retrieving user settings: a password is required.");

            try
            {
                // Both credentials are escaped with Uri.EscapeDataString before they are added to
                // the request query.
                string url = "https://www.velroria.example/getusersettings.php" +
                             "?username=" + Uri.EscapeDataString(_username) +
                             "&password=" + Uri.EscapeDataString(_password);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, XmlDocument does not fetch external resources such as DTDs
                // referenced by the response.
                doc.XmlResolver = null;
                doc.Load(url);

                System.Xml.XmlNode root = doc.SelectSingleNode("//usersettings");
                // The settings root is matched in lower case first, then upper case; with neither
                // present the fields simply stay cleared.
                if (root == null)
                    root = doc.SelectSingleNode("//USERSETTINGS");

                if (root != null)
                {
                    _userInfoXml = root.OuterXml;

                    foreach (System.Xml.XmlNode node in root.ChildNodes)
                    {
                        System.Xml.XmlElement element = (System.Xml.XmlElement)node;

                        switch (element.Name.ToLower())
                        {
                            case "login":
                                _userStatus = element.GetAttribute("status");
                                _userCredentials = element.GetAttribute("credentials");
                                foreach (System.Xml.XmlNode subnode in element.ChildNodes)
                                {
                                    if (subnode.Name.ToLower() == "service")
                                    {
                                        _userService = ((System.Xml.XmlElement)subnode).GetAttribute("id");
                                        int maxSymbols = 0;
                                        // A missing or non-numeric limit gives 0.
                                        _userMaxSymbols = Int32.TryParse(((System.Xml.XmlElement)subnode).GetAttribute("maxsymbols"), out maxSymbols) ? maxSymbols : 0;
                                    }
                                    else if (subnode.Name.ToLower() == "exchanges")
                                    {
                                        _userExchanges = ((System.Xml.XmlElement)subnode).GetAttribute("ids");
                                    }
                                }

                                break;
                            case "servers":
                                foreach (System.Xml.XmlNode subnode in element.ChildNodes)
                                {
                                    if (subnode.Name.ToLower() == "server")
                                    {
                                        System.Xml.XmlElement subelement = (System.Xml.XmlElement)subnode;
                                        // The type attribute is compared case-sensitively; entries
                                        // with other types are ignored.
                                        switch (subelement.GetAttribute("type"))
                                        {
                                            case "stream":
                                                _userPrimaryStreamServer = subelement.GetAttribute("primary");
                                                _userSecondaryStreamServer = subelement.GetAttribute("secondary");
                                                _userRecoveryStreamServer = subelement.GetAttribute("recovery");
                                                break;
                                            case "historical":
                                                _userLegacyPrimaryHistoricalServer = subelement.GetAttribute("primary");
                                                _userLegacySecondaryHistoricalServer = subelement.GetAttribute("secondary");
                                                break;
                                            case "historicalv2":
                                                _userPrimaryHistoricalServer = subelement.GetAttribute("primary");
                                                _userSecondaryHistoricalServer = subelement.GetAttribute("secondary");
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, parse errors included, is rethrown with the user name and the
                // original exception as inner exception.
                throw new Exception("Error retrieving user settings for user '" + _username + "'.", e);
            }
        }

        #endregion

        #region recovery system

        private static void SetRecoverySymbols(string value)
        {
            try
            {
                // A non-empty value builds a new list and marks recovery pending; null or empty
                // cancels any pending recovery.
                if (!string.IsNullOrEmpty(value))
                {
                    SymbolList symbolList = new SymbolList();
                    symbolList.Symbols = value;
                    _recoverySymbols = symbolList;
                    _recoveryPending = true;
                }
                else
                {
                    _recoverySymbols = null;
                    _recoveryPending = false;
                }
            }
            catch (Exception e)
            {
                // Failures from parsing the list text are wrapped, and the previous recovery list
                // stays in place.
                throw new Exception("Error setting symbol list: invalid value", e);
            }
        }

        private static void AsyncSymbolRecovery()
        {
            // Cleared before the thread starts, so a second Connected event arriving meanwhile
            // cannot start another recovery.
            _recoveryPending = false;
            Thread thread = new Thread(StartSymbolRecovery);
            thread.Start();
            _recoveryThread = thread;
        }

        /// <summary>
        /// Runs on its own thread. It loads user info if no recovery server is known yet, then
        /// builds a recovery client for the current recovery symbols; every failure, including a
        /// failed refresh, is only traced.
        /// </summary>
        private static void StartSymbolRecovery()
        {
            try
            {
                _recoveryPending = false;
                _recoveryComplete = false;

                if (string.IsNullOrEmpty(_userRecoveryStreamServer))
                {
                    if (!string.IsNullOrEmpty(_username) && !string.IsNullOrEmpty(_password))
                        RefreshUserInfo();
                    else if (TraceErrors)
                        Trace.TraceError("Error starting symbol recovery: username and password required");
                }

                if (!string.IsNullOrEmpty(_userRecoveryStreamServer) &&
                    !string.IsNullOrEmpty(_username) &&
                    !string.IsNullOrEmpty(_password))
                {
                    // NOTE: if we have a server and username/password combo, go for it..
                    RecoveryClient recoveryConnector = new RecoveryClient(_userRecoveryStreamServer);
                    recoveryConnector.StatusChange += recoveryConnector_StatusChange;
                    recoveryConnector.Receive += recoveryConnector_Receive;
                    recoveryConnector.Symbols = _recoverySymbols.Symbols;
                    _recoveryConnector = recoveryConnector;
                }
                else if (TraceErrors)
                {
                    Trace.TraceError("Symbol recovery canceled: not enough information to establish connection");
                }
            }
            catch (Exception e)
            {
                if (TraceErrors)
                    Trace.TraceError("Unexpected error starting symbol recovery: {0}", e.Message);
            }
        }

        /// <summary>
        /// Inspect messages sent by the recovery system and process them
        /// </summary>
        /// <param name="message"></param>
        private static void PostRecoveryMessage(velroria.Parser.Message message)
        {
            // Marks the refresh as a recovery message for the processor, then queues it and
            // signals the message thread under the queue lock.
            lock (_recoveryMessages)
            {
                ((velroria.Parser.MessageRefresh)message).Recovery = true;
                _recoveryMessages.Enqueue(message);
                _recoveryMessageEvent.Set();
            }
        }

        private static void recoveryConnector_Receive(object sender, ReceiveEventArgs e)
        {
            try
            {
                if (TraceInfo)
                    Trace.TraceInformation("Recovery message received - Source: {0}",
                        e.Data != null ? Encoding.ASCII.GetString(e.Data.Buffer) : "NULL");

                velroria.Parser.Message message = velroria.Parser.MessageParser.ParseMessage(e.Data);
                // Refresh messages are queued for the processor. A timestamp message marks the end
                // of recovery, and the connector is then disconnected; other message types are
                // ignored.
                if (message is velroria.Parser.MessageRefresh2)
                {
                    PostRecoveryMessage(message);
                }
                else if (message is velroria.Parser.MessageTimestamp)
                {
                    // The flag is set before Disconnect, so the status handler already sees it
                    // when the Disconnected event arrives.
                    _recoveryComplete = true;
                    _recoveryConnector.Disconnect();
                }
            }
            catch (Exception exp)
            {
                if (TraceErrors)
                    Trace.TraceError(
                        "Error processing recovery message: {0}\n" +
                        "- Source: {1}",
                        exp.Message,
                        e.Data != null ? Encoding.ASCII.GetString(e.Data.Buffer) : "NULL"); 
            }
        }

        private static void recoveryConnector_StatusChange(object sender, StatusChangeEventArgs e)
        {
            // Handlers are removed only after a completed recovery; a disconnect before the
            // closing timestamp leaves the connector wired.
            if ((e.NewStatus == Status.Disconnected) && _recoveryComplete)
            {
                _recoveryConnector.StatusChange -= recoveryConnector_StatusChange;
                _recoveryConnector.Receive -= recoveryConnector_Receive;
                _recoveryConnector = null;
            }
        }
        #endregion

        /// <summary>
        /// Name based access to the connection properties.
        /// </summary>
       internal class ConnectionProperties : IConnectionProperties
        {
            /// <summary>
            /// Gets or sets a connection property by name.
            /// </summary>
            public object this[string property]
            {
                // Both accessors delegate to the static methods, so a name's rules and exceptions
                // are exactly those of GetProperty and SetProperty.
                get { return Connection.GetProperty(property); }
                set { Connection.SetProperty(property, value); }
            }

            public string[] Names
            {
                get 
                {
                    // A new array is returned on each call. It omits "statsinterval",
                    // "clientlockout" and "receivebuffersize", which GetProperty accepts
                    // nonetheless.
                    return
                        new string[]
                        {
                            "traceenabled",
                            "traceerrors",
                            "tracewarnings",
                            "traceinfo",
                            "tracedebug",
                            "messagetracefilter",
                            "queuethreshold",
                            "timestampthreshold",
                            "timestampcorrectionenabled",
                            "timestampdelayenabled",
                            "userinfoxml",
                            "userstatus",
                            "usercredentials",
                            "userservicelevel",
                            "usermaxsymbols",
                            "userexchanges",
                            "primarystreamserver",
                            "secondarystreamserver",
                            "recoverystreamserver",
                            "primaryhistoricalserver",
                            "secondaryhistoricalserver",
                            "recoverysymbols",
                            "multicast",
                            "feedprocessorenabled",
                            "streamingversion"
                        };
                }
            }
        }

        #region public interfaces

        /// <summary>
        /// Name-based access to the settings; Names lists property names for generic configuration
        /// code.
        /// </summary>
        public interface IConnectionProperties
        {
            /// <summary>
            /// General purpose indexer that allows access to connection, trace
            /// and statistics properties.
            /// </summary>
            object this[string property] { get; set; }
            string[] Names { get; }
        }

       public delegate void StatusChangeEventHandler(object sender, StatusChangeEventArgs e);
        /// <summary>
        /// Raised from both status handlers after the trace line and before any recovery or retry
        /// handling, so subscribers see main and extension changes alike.
        /// </summary>
        public static event StatusChangeEventHandler StatusChange;

        #endregion

        #region multiple connection methods

        /// <summary>
        /// Creates a connection extension with its own credentials
        /// </summary>
        /// <param name="connectionId">unique connection extension id</param>
        /// <param name="username">DDF+ username</param>
        /// <param name="password">DDF+ password</param>
        public static ConnectionEx CreateConnectionEx(string connectionId, string username, string password)
        {
            // The extension is built before the duplicate check; a duplicate id throws and nothing
            // is added. If the connection is already initialised, it gets a connector at once;
            // otherwise Initialize creates one later.
            ConnectionEx connectionEx = new ConnectionEx(connectionId, username, password);

            if (_connections.ContainsKey(connectionId))
                throw new Exception(string.Format("A connection extension with Id set to '{0}' already exists", connectionId));

            _connections.Add(connectionId, connectionEx);

            lock (_lock)
            {
                if (_initialized)
                    InitializeFeedConnectorEx(connectionEx);
            }

            return connectionEx;
        }

        public static ConnectionEx CreateConnectionEx(string connectionId, ushort port)
        {
            // NOTE: reject duplicate ports
            foreach (ConnectionEx connectionEx in _connections.Values)
            {
                // Ports are checked before ids. Example: with an extension on port 7000, creating
                // another on 7000 throws under any id.
                if (connectionEx.Port == port)
                    throw new Exception(string.Format("A connection extension with port set to '{0}' already exists", port));
            }

            if (_connections.ContainsKey(connectionId))
                throw new Exception(string.Format("A connection extension with Id set to '{0}' already exists", connectionId));

            ConnectionEx connection = new ConnectionEx(connectionId, port);
            _connections.Add(connectionId, connection);

            // As with the credential overload, only an already initialised connection creates the
            // connector immediately.
            lock (_lock)
            {
                if (_initialized)
                    InitializeFeedConnectorEx(connection);
            }

            return connection;
        }

        #endregion
    }
}
