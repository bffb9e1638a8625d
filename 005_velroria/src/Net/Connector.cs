namespace velroria.Net
{
    /// <summary>
    /// Base class for connecting to the feed.
    /// </summary>
    abstract class Connector
    {
        /// <summary>
        /// Overall connection status. 
        /// 
        /// Used internally.
        /// 
        /// </summary>
        protected Status _status;

        /// <summary>
        /// num secs without data before attempting reconnect
        /// </summary>
        protected uint _dataTimeout;

        /// <summary>
        /// timer for data timeout
        /// </summary>
        protected System.Timers.Timer _dataTimer;

        /// <summary>
        /// keeping track of client requests so we can limit server level actions to user level
        /// </summary>
        protected bool _lockout;

        /// <summary>
        /// size of buffer to use in receiving data (should be MTU)
        /// </summary>
        protected int _receiveBufferSize;

        public delegate void StatusChangeEventHandler(object sender, StatusChangeEventArgs e);

        public event StatusChangeEventHandler StatusChange;

        public delegate void ReceiveEventHandler(object sender, ReceiveEventArgs e);

        public event ReceiveEventHandler Receive;

        public abstract void Connect();

        public abstract void Disconnect();

        /// <summary>
        /// Sets the connection status and raises the status change event if it differs.
        /// </summary>
        /// <param name="status">New status.</param>
        protected virtual void SetStatus(Status status)
        {
            // Setting the same status again raises no event, so listeners only see real
            // transitions.
            if (_status != status)
            {
                Status previousStatus = _status;
                _status = status;
                OnStatusChange(new StatusChangeEventArgs(previousStatus, status));
            }
        }

        #region Properties
        /// <summary>
        /// Gets the connection status.
        /// 
        /// By default, the following events are triggered:
        /// 
        /// Connection starts:   Status.CONNECTING
        /// Connection success:  Status.CONN_READY, Status.AUTH
        /// Connection success:  Status.CONN_READY, Status.READY
        ///                      (for Station Management connections only)
        /// Connection failure:  Status.CONN_READY, Status.CONN_CLOSED
        /// 
        /// Note: There are messages received from the server after the initial
        /// connection that give further status, however they should not affect the
        /// status reported here, except in the case of a connection loss. Other 
        /// messages should be used to determine status after a successful connection.
        /// </summary>
        public virtual Status Status
        {
            get
            {
                return _status;
            }
        }

        /// <summary>
        /// Data contains comma-delimited list of symbols
        /// </summary>
        protected string _symbols = "";
        public virtual string Symbols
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
        /// Already in a request, blocking additional requests
        /// </summary>
        public virtual bool ClientLockout
        {
            get
            {
                return _lockout;
            }
        }

        /// <summary>
        /// how many seconds of inactivity to wait until defining that as a stale feed
        /// </summary>
        public virtual uint DataTimeout
        {
            get
            {
                return _dataTimeout;
            }
            set
            {
                _dataTimeout = value;
            }
        }

        /// <summary>
        /// size of the receive buffer
        /// </summary>
        public virtual int ReceiveBufferSize
        {
            get
            {
                return _receiveBufferSize;
            }
            set
            {
                _receiveBufferSize = value;
            }
        }
        #endregion

        #region Event Triggers
        protected virtual void OnStatusChange(StatusChangeEventArgs e)
        {
            if (StatusChange != null)
            {
                StatusChange(this, e);
            }
        }

        protected virtual void OnReceive(ReceiveEventArgs e)
        {
            if (Receive != null)
            {
                Receive(this, e);
            }
        }
        #endregion

        /// <summary>
        /// fires when data timeout threshold is reached
        /// override for feed type specific reconnect handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDataTimeout(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// initializes data timer, used for detecting when data was last received from
        /// the feed socket
        /// </summary>
        protected virtual void InitializeDataTimer()
        {
            _dataTimer = new System.Timers.Timer();
            // Fires once per start; the countdown has to be restarted to detect the next silent
            // period.
            _dataTimer.AutoReset = false;
            _dataTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDataTimeout);
        }

        protected virtual void StartDataTimer()
        {
            StartDataTimer(_dataTimeout);
        }
        protected virtual void StartDataTimer(uint timeout)
        {
            // Stopping first makes each call restart the full countdown instead of keeping the old
            // one.
            _dataTimer.Stop();
            // A timeout of 0 leaves the timer stopped, which turns off stale-feed detection.
            if (timeout > 0)
            {
                // Seconds to milliseconds, e.g. 30 becomes 30000.
                _dataTimer.Interval = timeout * 1000; // control in milliseconds
                _dataTimer.Start();
            }
        }

        protected virtual void StopDataTimer()
        {
            _dataTimer.Stop();
        }
    }
}
