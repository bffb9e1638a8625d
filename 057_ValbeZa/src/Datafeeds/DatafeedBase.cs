using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using FeedEvents;
using SocketTransport;

namespace Datafeeds
{
    /// <summary>
    /// Base for socket-driven feeds. It holds the stop signal, a per-session log and the status,
    /// connection-status and error events that subclasses raise.
    /// </summary>
    internal abstract class DatafeedBase
    {
        protected readonly ManualResetEvent stopSignal;
        protected SocketClient logger;
        private int connectionAttempts;
        private readonly StringBuilder sessionLog;
        private readonly StringBuilder received = new StringBuilder();
        private int attempt;
        /// <summary>The Level 1 quote handlers, raised by the Level 1 channel.</summary>
        protected EventHandler<Level1QuoteEventArgs> level1QuoteHandlers;
        /// <summary>The quotes of the symbols waiting for their daily bar, by symbol.</summary>
        protected readonly ConcurrentDictionary<string, Level1Quote> quotesAwaitingDailyBar = new ConcurrentDictionary<string, Level1Quote>();
        /// <summary>Where a quote completed with its daily bar goes.</summary>
        protected IDayPriceUpdater dayPriceUpdater;
        private EventHandler statusChanged;
        private EventHandler<DatafeedConnectionStatusEventArgs> connectionStatusChanged;
        private EventHandler<FeedErrorEventArgs> errorOccurred;

        protected abstract char[] GetMessageDelimiters();
        protected abstract string Name { get; }

        /// <summary>The local client's host and the port of this channel.</summary>
        public string Host { get; set; }

        public int Port { get; set; }

        public void SetDayPriceUpdater(IDayPriceUpdater updater) => dayPriceUpdater = updater;

        /// <summary>
        /// How many times the connect loop in Start tries before it gives up.
        /// </summary>
        public int GetConnectionAttempts() => connectionAttempts;

        public void SetConnectionAttempts(int attempts) => connectionAttempts = attempts;

        public void AddStatusChanged(EventHandler handler) => statusChanged += handler;

        public void RemoveStatusChanged(EventHandler handler) => statusChanged -= handler;

        public void AddConnectionStatusChanged(
	        EventHandler<DatafeedConnectionStatusEventArgs> handler) => connectionStatusChanged += handler;

        public void RemoveConnectionStatusChanged(
	        EventHandler<DatafeedConnectionStatusEventArgs> handler) => connectionStatusChanged -= handler;

        public void AddErrorOccurred(EventHandler<FeedErrorEventArgs> handler) => errorOccurred += handler;

        public void RemoveErrorOccurred(
	        EventHandler<FeedErrorEventArgs> handler) => errorOccurred -= handler;

        protected bool IsRunning() => attempt++ < connectionAttempts && !this.stopSignal.WaitOne(0);

        protected DatafeedBase(int connectionAttempts)
        {
            this.sessionLog = new StringBuilder();
            this.connectionAttempts = connectionAttempts;
            this.stopSignal = new ManualResetEvent(false);
        }

        /// <summary>
        /// Registers Disconnect on the token first, so cancelling sets the stop signal even while
        /// the loop is still trying to connect.
        /// </summary>
        public void Start(AlroniaCancellationToken token)
        {
            token.Canceled += (s, e) => Disconnect();
            DateTime t = DateTime.MinValue;
            // Reset before looping so a stop left over from an earlier session does not end this
            // one at once.
            this.stopSignal.Reset();
            attempt = 0;

            while (IsRunning())
            {
                bool flag = false;
                try
                {
                    this.logger = new SocketClient(new byte[32768]);
                    this.logger.Connect(Host, Port);
                    var receive = new SocketAsyncEventArgs();
                    receive.Completed += OnSocketOperationCompleted;
                    if (!this.logger.ReceiveAsync(receive))
                        ThreadPool.QueueUserWorkItem(_ => OnSocketOperationCompleted(this.logger, receive));
                    this.OnStatusChanged(this, EventArgs.Empty);
                    this.sessionLog.Clear();
                    // A successful connect leaves the loop after raising StatusChanged and
                    // clearing the session log.
                    break;
                }
                catch (SocketException ex)
                {
                    string str;
                    // With Extended session logging and a non-empty session log, the wrapped
                    // exception carries the whole log instead of the socket message.
                    if ((flag = this.sessionLog.Length > 0) && User.SessionLogHandling == SessionLogMode.Extended)
                        str = this.sessionLog.ToString();
                    else
                        str = ex.Message;
                    if (ex.ErrorCode ==
                        10048 && t.Add(
	                        TimeSpan.FromSeconds(3.0)) >=
                        DateTime.Now)
                        break;
                    // No inner exception is attached when the message has three characters or
                    // fewer.
                    LogError("# Socket exception: (" + ex.ErrorCode + ") " + ex.Message + flag,
	                         ex.Message.Length > 3 ? new AgenaCommandException(str, ex) : null);
                }
                catch (ThreadInterruptedException ex)
                {
                    if (Handler.Singleton.LogManager.ErrorLogger.IsDebugEnabled)
                        Handler.Singleton.LogManager.ErrorLogger.Debug(
                            "# AgenaCommandBase stopped via ThreadInterrupt Exception");
                    // A thread interrupt is a deliberate stop, so it is only logged at debug level
                    // and ends the loop.
                    break;
                }
                catch (Exception ex)
                {
                    string str;
                    if ((flag = this.sessionLog.Length > 0) && User.SessionLogHandling == SessionLogMode.Extended)
                        str = this.sessionLog.ToString();
                    else
                        str = ex.Message;
                    LogError("# Socket exception: (" + 0 + ") " + ex.Message + flag,
	                         ex.Message.Length > 3 ? new AgenaCommandException(str, ex) : null);
                }
                finally
                {
                    // Runs after every attempt, whether it succeeded or failed.
                    this.OnConnected();
                }
            }
        }

        public void Disconnect()
        {
            this.stopSignal.Set();
            this.logger?.Dispose();
        }

        /// <summary>"n,&lt;symbol&gt;": the client knows no such symbol.</summary>
        protected void LogSymbolNotFound(string message)
        {
            string[] fields = message.Split(',');
            LogError("# " + Name + ": symbol " + (fields.Length > 1 ? fields[1] : string.Empty) + " not found");
        }

        /// <summary>Sends one line of the client's protocol on this channel.</summary>
        protected void Send(string line)
        {
            WriteLog("> " + line);
            this.logger.Send(line);
        }

        /// <summary>
        /// Locks the builder because log lines can come from threads other than the connect loop.
        /// </summary>
        protected void WriteLog(string message)
        {
            lock (this.sessionLog)
                this.sessionLog.AppendLine(
#if UNRESOLVED_API // ConnectionName and the obfuscated gw8lpFht5sHczkMQrKZ.fXVCBoQFem stand nowhere (not decoded)
	                string.Format("[{0:G}].[{1}]-[{2}]-[{3}]: {4}", DateTime.Now, ConnectionName.Value,
	                              GetType().Name, gw8lpFht5sHczkMQrKZ.fXVCBoQFem(), message));
#else
	                string.Format("[{0:G}].[{1}]-[{2}]-[{3}]: {4}", DateTime.Now, Name,
	                              GetType().Name, Thread.CurrentThread.ManagedThreadId, message));
#endif
        }

        protected void OnConnected() => this.OnDisconnected();

        protected void OnDisconnected()
        {
        }

        protected virtual void LogMessage(string message)
        {
        }

        protected void OnConnectionStatusChanged(DatafeedConnectionStatus status, DatafeedConnectionStatus prevStatus)
        {
	        if (connectionStatusChanged != null)
                connectionStatusChanged(this,
		            new DatafeedConnectionStatusEventArgs(status, prevStatus));
        }

        /// <summary>
        /// With any error subscriber attached, the error goes only to the subscribers;
        /// Handler.LogError is used only when nobody listens.
        /// </summary>
        protected void LogError(string message, Exception exception = null)
        {
	        if (errorOccurred != null)
                errorOccurred(this, new FeedErrorEventArgs(message, exception));
            else
                Handler.LogError(message, exception);
        }

        protected virtual void OnStatusChanged(object sender, EventArgs e)
        {
            if (statusChanged == null)
                return;
            statusChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The cast throws InvalidCastException unless e is a DatafeedConnectionStatusEventArgs.
        /// </summary>
        protected virtual void HandleReconnect(object sender, EventArgs e)
        {
            if (connectionStatusChanged == null)
                return;
            connectionStatusChanged(sender, (DatafeedConnectionStatusEventArgs) e);
        }

        /// <summary>
        /// Each receive: the text up to its last message delimiter goes to LogMessage (what follows
        /// waits for the next receive), then the next receive starts. A closed socket ends the
        /// session: unless Disconnect closed it, the connection is lost.
        /// </summary>
        private void OnSocketOperationCompleted(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                do
                {
                    if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
                        break;
                    received.Append(Encoding.ASCII.GetString(e.Buffer, 0, e.BytesTransferred));
                    var text = received.ToString();
                    var end = text.LastIndexOfAny(GetMessageDelimiters());
                    if (end >= 0)
                    {
                        received.Remove(0, end + 1);
                        LogMessage(text.Substring(0, end + 1));
                    }
                    if (this.stopSignal.WaitOne(0))
                        break;
                    if (this.logger.ReceiveAsync(e))
                        return;
                }
                while (true);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                LogError("# " + Name + ": " + ex.Message, ex);
            }
            received.Clear();
            e.Dispose();
            if (!this.stopSignal.WaitOne(0))
                OnConnectionStatusChanged(DatafeedConnectionStatus.Connected, DatafeedConnectionStatus.ConnectionLost);
        }
    }
}
