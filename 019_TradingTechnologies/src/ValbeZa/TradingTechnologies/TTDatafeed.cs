using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.TradingTechnologies
{
    /// <summary>
    /// The Trading Technologies connection. The vendor's API runs in the wrapper program
    /// (ValbeZa.TradingTechnologies.Wrapper.exe, beside this assembly): Connect starts it through
    /// ExtDfServer, sends the client ID and secret as its login and waits for the wrapper's answer,
    /// the connected status or the error it reports; level 1 quotes come back as messages.
    /// </summary>
    internal sealed class TTDatafeed : DatafeedBase, IDatafeedLevel1, ICallbackProcessor
    {
        public const string ClientIdParameter = "ClientID";
        public const string ClientSecretParameter = "ClientSecret";
        public const string UseLiveAccountParameter = "UseLiveAccount";
        public const string UsePaperTradeParameter = "UsePaperTrade";
        public const string WrapperFileName = "ValbeZa.TradingTechnologies.Wrapper.exe";

        /// <summary>How long Connect waits for the wrapper's login answer.</summary>
        internal static int LoginTimeout = 60000;

        private ExtDfServer _server;
        private string _loginError;
        private readonly ManualResetEvent _loginAnswered = new ManualResetEvent(false);
        private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>();

        public TTDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        /// <summary>
        /// Starts the wrapper and logs in; a login the wrapper reports as failed (or no answer in
        /// time) throws with its text, and the feed stays disconnected.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            _loginError = null;
            _loginAnswered.Reset();
            // CodeBase: where this assembly was loaded from, even when the loader runs a shadow copy of it.
            var folder = Path.GetDirectoryName(new Uri(typeof(TTDatafeed).Assembly.CodeBase).LocalPath);
            try
            {
                _server = new ExtDfServer(this);
                _server.Start(Path.Combine(folder, WrapperFileName), AccountConnection?.ConnectionName ?? string.Empty);
                var login = new LoginMsg { Login = GetParameter(ClientIdParameter), Password = GetParameter(ClientSecretParameter) };
                // The wrapper appends the errors it can't send over the pipe to this file.
                login["LogFile"] = Path.Combine(Path.GetTempPath(), "ValbeZa.TradingTechnologies.Wrapper.log");
                _server.SendMessage(login);
            }
            catch (Exception ex)
            {
                Disconnect(false);
                throw new InvalidOperationException(ex.Message, ex);
            }
            if (!_loginAnswered.WaitOne(LoginTimeout))
                _loginError = "The Trading Technologies wrapper gave no answer to the login.";
            if (_loginError != null)
            {
                Disconnect(false);
                throw new InvalidOperationException(_loginError);
            }
        }

        private string GetParameter(string key)
        {
            object value = null;
            ConnectParameters?.TryGetValue(key, out value);
            return value as string;
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            var server = _server;
            _server = null;
            if (server != null)
            {
                SetConnectionStatus(DatafeedConnectionStatus.Disconnecting);
                // Closing the pipes ends the wrapper (it exits when its link closes).
                server.Stop(5000);
                server.Dispose();
            }
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            if (ConnectionStatus == status)
            {
                return;
            }
            ConnectionStatus = status;
            if (status == DatafeedConnectionStatus.Connected)
            {
                _loginAnswered.Set();
                // Symbols subscribed before the login are subscribed now.
                lock (_subscribed)
                    foreach (var symbol in _subscribed.Keys)
                        _server?.SendMessage(new SubscribeMsg(symbol, SubscribeMsg.SubscribeType.Level1));
            }
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IDatafeedLevel1

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public void Subscribe(Instrument instrument)
        {
            lock (_subscribed)
                _subscribed[instrument.Symbol] = instrument;
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                _server?.SendMessage(new SubscribeMsg(instrument.Symbol, SubscribeMsg.SubscribeType.Level1));
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            lock (_subscribed)
                _subscribed.Remove(instrument.Symbol);
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                _server?.SendMessage(new UnSubscribeMsg(instrument.Symbol, SubscribeMsg.SubscribeType.Level1));
            return SubscribeType.Level1;
        }

        private void ProcessLevel1Quote(Level1QuoteMsg msg)
        {
            Instrument instrument;
            lock (_subscribed)
                if (!_subscribed.TryGetValue(msg.Symbol, out instrument))
                    return;
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(new PersistentLevel1Quote(instrument, msg.AskPrice, msg.BidPrice, msg.LastPrice,
                msg.AskSize, msg.BidSize, msg.Volume, msg.Timestamp, msg.Exchange, msg.Update, true)));
        }

        #endregion

        #region ICallbackProcessor

        public void ProcessMessage(IMessage msg)
        {
            switch ((MessageType)msg.Type)
            {
                case MessageType.DfConnectionStatus:
                    SetConnectionStatus(((DfConnectionStatusMsg)msg).ConnectionStatus);
                    break;
                case MessageType.Level1Quote:
                    ProcessLevel1Quote((Level1QuoteMsg)msg);
                    break;
                case MessageType.Exception:
                    var text = ((ExceptionMsg)msg).Message;
                    LogError(text);
                    // An error before the wrapper is connected is the login's answer.
                    if (ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        _loginError = text;
                        _loginAnswered.Set();
                    }
                    break;
            }
        }

        public void OnConnected()
        {
        }

        /// <summary>
        /// The wrapper ended: during the login that is its answer, once connected the connection is lost.
        /// </summary>
        public void OnDisconnected()
        {
            if (_server == null)
                return;
            if (ConnectionStatus == DatafeedConnectionStatus.Connecting)
            {
                if (_loginError == null)
                    _loginError = "The Trading Technologies wrapper ended during the login.";
                _loginAnswered.Set();
            }
            else if (ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
            }
        }

        public void OnError(Exception ex)
        {
            LogException(ex);
        }

        #endregion
    }
}
