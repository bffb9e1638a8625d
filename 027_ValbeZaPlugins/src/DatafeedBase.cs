using ValbeZa.Helper;
using ValbeZa.Plugins.Tasks;
using System;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Implements common methods for datafeeds
    /// </summary>
    public abstract class DatafeedBase : IDatafeed, IPluginResource, IDatafeedConnection
    {
        /// <summary>
        /// Assigned by the system once, before Initialize, and kept for the rest of the session; it
        /// can be stored to find this instance again.
        /// </summary>
        private string _id;
        private readonly IDatafeedManager _manager;
        private readonly AccountConnection _accountConnection;
        /// <summary>
        /// Left null by the constructor; subclasses set it through the protected ConnectParameters
        /// setter, usually in Initialize.
        /// </summary>
        private DatafeedConnectParameters _connectParams;

        #region IDatafeed implementation

        /// <summary>
        /// Gets the connection status
        /// </summary>
        public abstract DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        /// <summary>
        /// Raised when the connection status changes
        /// </summary>
        public abstract event EventHandler<EventArgs> ConnectionStatusChanged;

        /// <summary>
        /// Raised when the datafeed requests a reconnect
        /// </summary>
        public abstract event EventHandler<EventArgs> ReconnectRequested;

        /// <summary>
        /// Raised when the datafeed limits are exceeded
        /// </summary>
        public abstract event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        /// <summary>
        /// Initializes the datafeed with the given connect parameters
        /// </summary>
        /// <param name="connectParams">The connect parameters</param>
        public abstract void Initialize(DatafeedConnectParameters connectParams);

        /// <summary>
        /// Connects to the datafeed server
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <param name="isManualConnection">Whether the connection was started by the user</param>
        public abstract void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection);

        /// <summary>
        /// Disconnects from the datafeed server
        /// </summary>
        /// <param name="isManualDisconnect">Whether the disconnect was started by the user</param>
        public abstract void Disconnect(bool isManualDisconnect);

        #endregion IDatafeed implementation

        #region IPluginResource Implementation
        /// <summary>
        /// Gets or sets the resource id which is unique to this instance (object) of the resource!
        /// This ID will bby assigned BY THE SYSTEM when the resource for the first time is returned by  this.Core.GetResources(), 
        /// so within the Initialize method this id is already set and can be used or stored for future use 
        /// (serialization on disk or within the database, i.e. within a custom data container).
        /// This ID will NOT CHANGE throughout the whole (sometimes very long) ValbeZa session!
        /// </summary>
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// The name of the datafeed which is shown in the ValbeZa UI 
        /// </summary>
        public virtual string Name { get; }

        /// <summary>
        /// A reference to the core framework
        /// </summary>
        public ICore Core { get; }

        /// <summary>
        /// Reference to the datafeed manager
        /// </summary>
        public IDatafeedManager DatafeedManager => _manager;

        /// <summary>
        /// The account connection that uses this datafeed
        /// </summary>
        public AccountConnection AccountConnection => _accountConnection;

        /// <summary>
        /// Parameters used to connect to the datafeed server
        /// </summary>
        public DatafeedConnectParameters ConnectParameters
        {
            get => _connectParams;
            protected set => _connectParams = value;
        }
        #endregion

        /// <summary>
        /// Creates a new datafeed base instance
        /// </summary>
        /// <param name="manager">The datafeed manager</param>
        /// <param name="accountConnection">The account connection</param>
        protected DatafeedBase(IDatafeedManager manager, AccountConnection accountConnection)
        {
            _manager = manager;
            _accountConnection = accountConnection;
            // Core is read from the manager here, so a null manager fails construction with a
            // NullReferenceException instead of failing later at the first log call.
            Core = _manager.Core;
        }
        #region Plugin Base stuff        

        /// <summary>
        /// The helpers below pass message through string.Format with args, so literal braces must
        /// be doubled as {{ and }}, and a placeholder index beyond args throws FormatException.
        /// </summary>
        protected void Alert(string message, params object[] args)
        {
            // Alerts go to the manager tagged with this datafeed as the source.
            _manager.Alert(message, args);
        }

        public void Message(string message, params object[] args)
        {
            _manager.Message(message, args);
        }

        /// <summary>
        /// LogInfo writes through the same LogMessage path as Message, so both reach the log at the
        /// same level; LogInfo is only callable from subclasses.
        /// </summary>
        protected void LogInfo(string message, params object[] args)
        {
            _manager.Message(message, args);
        }

        public void LogWarning(string message, params object[] args)
        {
            _manager.LogWarning(message, args);
        }

        protected void LogError(string message, params object[] args)
        {
            _manager.LogError(message, args);
        }

        protected void LogException(Exception ex)
        {
            _manager.LogException(ex);
        }

        protected void LogException(string message, Exception ex)
        {
            _manager.LogException(message, ex);
        }

        protected void LogException(Exception ex, string traceSource)
        {
            // Stores the trace source in the exception's Data dictionary under "TraceRootClass"
            // before logging, replacing any earlier value under that key and staying on the
            // exception afterward.
            ex.Data["TraceRootClass"] = traceSource;
            _manager.LogException(ex);
        }

        /// <summary>
        /// The Trace overloads log exactly as LogException and LogMessage do; the shown code adds
        /// no separate trace level.
        /// </summary>
        protected void Trace(Exception ex)
        {
            _manager.LogException(ex);
        }

        protected void Trace(string message, Exception ex)
        {
            _manager.LogException(message, ex);
        }

        protected void Trace(string message, params object[] args)
        {
            _manager.Message(message, args);
        }

        protected void Trace(InfoLogLevel logLevel, string message, params object[] args)
        {
            _manager.Trace(logLevel, message, args);
        }
        #endregion


    }
}
