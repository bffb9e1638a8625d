using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Timers;
using velroria.Net;
using velroria.Parser;

namespace velroria
{
	/// <summary>
	/// This is the connection class. Each instance represents a single
	/// connection to the feed and the message parser.
	/// </summary>
	public class ConnectionEx
	{
        /// <summary>
        /// connection extension ID, username, and password, or port, depending on client type
        /// </summary>
        protected string _id;
        protected string _username;
        protected string _password;
        protected ushort _port;

        /// <summary>
        /// data timeout (how long to wait to receive any data before restting the connection)
        /// </summary>
        private uint _dataTimeout;

        /// <summary>
        /// symbol list associated with this connection
        /// </summary>
        private ISymbolList _symbols;

        /// <summary>
		/// Active connector object.
		/// </summary>
        private FeedConnector _connector;

        /// <summary>
		/// Whether or not the feed connection was intentionally terminated 
		/// by the client. If this is true, we don't attempt to 
		/// reconnect.
		/// </summary>
        protected bool _expectedDisconnection;

        /// <summary>
        /// whether or not changes were made to the connection, used to update ClientStub object
        /// </summary>
        protected bool _changed;

        /// <summary>
        /// holds all active clients using this extension
        /// </summary>
        private List<IFeedClientEx> _clients = new List<IFeedClientEx>();
		#region Constructors

		/// <summary>
		/// Constructor for standard client connections
		/// </summary>
		/// <exceptions>
		/// <exception cref="System.Exception">
		/// <paramref name="username"/> and/or <paramref name="password"/> were not set.
		/// </exception>
		/// <param name="username">Username</param>
		/// <param name="password">Password</param>
		internal ConnectionEx(string id, string username, string password)
		{
			// Rejects a null or empty username or password before any field is set, so a standard
			// connection is never built without credentials.
			if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
			{
				throw new Exception("Connection extension ID is required");
			}

            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                throw new Exception("Username and password are both required");
            }

            _id = id;
            _username = username;
            _password = password;
            // A new connection starts out marked changed so the first sync with the client stub
            // picks it up.
            _changed = true;
		}

		/// <summary>
		/// Constructor for Listen feed mode. This client will not log in or 
		/// request any data. It is expected that a feed proxy program is 
		/// acting as a server for this client. The client will accept a 
		/// single feed proxy connection request and use that socket for 
		/// reading data.
		/// </summary>
		/// <param name="port">Port of listening server.</param>
		internal ConnectionEx(string id, ushort port)
		{
            // Port 0 is refused, so a Listen-mode connection always holds a nonzero port; username
            // and password stay null in this mode.
            if (port == 0)
            {
                throw new Exception("A valid listening port is required");
            }

            _id = id;
            _port = port;
            // Marked changed for the same reason as the credential constructor.
            _changed = true;
		}
		#endregion

        #region Properties

        /// <summary>
        /// Extension ID.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Username.
        /// </summary>
        public string Username
        {
            get
            {
                return _username;
            }
        }

        /// <summary>
        /// Password, specified by client.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// Listening port, used in Listen feed mode.
        /// </summary>
        public ushort Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// flag indicating whether or not the connection was changed since the last
        /// sync with the client stub
        /// </summary>
        internal bool Changed
        {
            get
            {
                return _changed;
            }

            set
            {
                _changed = value;
            }
        }

        /// <summary>
        /// Current client list
        /// </summary>
        internal IEnumerable<IFeedClientEx> Clients
        {
            get
            {
                // Returns the live list, not a copy, so callers see later registrations and
                // removals.
                return _clients;
            }
        }

        /// <summary>
        /// count of all clients using this extension
        /// </summary>
        internal int ClientCount
        {
            get
            {
                return _clients.Count;
            }
        }

        /// <summary>
        /// symbols defined for this extension
        /// </summary>
        internal ISymbolList Symbols
        {
            get
            {
                return _symbols;
            }
            set
            {
                _symbols = value;
            }
        }

        /// <summary>
        /// connector object to use on connection
        /// </summary>
        internal FeedConnector Connector
        {
            get
            {
                return _connector;
            }

            set
            {
                _connector = value;
                // A null connector is stored without subscribing; a non-null one has its status
                // changes re-raised by this object with the connection as sender.
                if (_connector != null)
                {
                    _connector.StatusChange += new Net.Connector.StatusChangeEventHandler(connector_StatusChange);
                }
            }
        }

        /// <summary>
        /// flag indicating whether or not we want feed connection to stay active
        /// </summary>
        internal bool ExpectedDisconnection
        {
            get
            {
                return _expectedDisconnection;
            }
            set
            {
                _expectedDisconnection = value;
            }
        }
        #endregion

        #region StatusChange
        public event Connection.StatusChangeEventHandler StatusChange;

        /// <summary>
        /// This event is fired whenever a change in the connection status occurs. The actual status is
        /// contained in the connection parameter sent when the event is fired.
        /// 
        /// C#
        ///    public void OnStatusChange(ConnectionEx connection, StatusChangeArgs e)
        ///    {
        ///        switch (e.NewStatus)
        ///        {
        ///            case velroria.Status.CONNECTING:
        ///                Console.WriteLine("Initiating connection to feed");
        ///                break;
        ///            case velroria.Status.CONN_READY:
        ///                Console.WriteLine("Connection to feed established");
        ///                break;
        ///            case velroria.Status.AUTH:
        ///                Console.WriteLine("Logging in to the feed as '{0}'", this.Connection.UserName);
        ///                break;
        ///            case velroria.Status.READY:
        ///                Console.WriteLine("Successfully logged in");
        ///                break;
        ///            case velroria.Status.CONN_CLOSED:
        ///                Console.WriteLine("The feed connection has been lost");
        ///                break;
        ///            default:
        ///                Console.WriteLine("Connection status changed from {0} to {1}", e.PreviousStatus.ToString(), e.NewStatus.ToString());
        ///                break;
        ///        }
        ///    }
        /// VB.Net
        /// Public Sub OnStatusChange(ByVal Connection As velroria.Connection, ByVal e As StatusChangeArgs)
        ///        Select Case (e.NewStatus)
        ///            Case Status.CONNECTING
        ///                Console.WriteLine("Connecting")
        ///            Case Status.CONN_READY
        ///                Console.WriteLine("Connected")
        ///            Case Status.AUTH
        ///                Console.WriteLine("Logging in as '{0}'", Connection.UserName)
        ///            Case Status.READY
        ///                Console.WriteLine("Logged in")
        ///            Case Status.CONN_CLOSED
        ///                Console.WriteLine("Connection lost")
        ///            Case Else
        ///                Console.WriteLine("Connection status changed from {0} to {1}", e.PreviousStatus.ToString(), e.NewStatus.ToString())
        ///        End Select
        ///    End Sub
        /// 
        /// </summary>
        /// <param name="oldStatus">Previous Status.</param>
        /// <param name="newStatus">New Status.</param>
        private void OnStatusChange(Net.Status oldStatus, Net.Status newStatus)
        {
            // With no subscribers the status change is dropped silently.
            if (StatusChange != null)
            {
                StatusChange(this, new StatusChangeEventArgs(oldStatus, newStatus));
            }
        }

        private void connector_StatusChange(object sender, StatusChangeEventArgs e)
        {
            // Forwards only the two status values; the connector sender is replaced by this
            // connection.
            OnStatusChange(e.PreviousStatus, e.NewStatus);
        }

		#endregion

        #region Client Management
        /// <summary>
        /// Function for encapsulating client management.
        /// 
        /// Used internally to contain client management.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        internal bool IsRegisteredClient(IFeedClientEx client)
        {
            return _clients.Contains(client);
        }

        /// <summary>
        /// Function for encapsulating client management.
        /// 
        /// Used internally.
        /// </summary>
        /// <param name="client">FeedEx object</param>
        internal void RegisterClient(IFeedClientEx client)
        {
            // Registering a client that is already present does nothing, so the list never holds
            // duplicates and ClientCount counts distinct clients.
            if (!_clients.Contains(client))
            {
                _clients.Add(client);
            }
        }

        /// <summary>
        /// Function for encapsulating client management.
        /// 
        /// Used internally.
        /// </summary>
        /// <param name="client">FeedEx object</param>
        internal void UnregisterClient(IFeedClientEx client)
        {
            // Unregistering a client that is not registered does nothing.
            if (_clients.Contains(client))
            {
                _clients.Remove(client);
            }
        }

        /// <summary>
        /// Function for encapsulating client management.
        /// 
        /// Used internally.
        /// </summary>
        internal void UnregisterAllClients()
        {
            // Empties the list without notifying the clients.
            _clients.Clear();
        }
        #endregion
    }
}
