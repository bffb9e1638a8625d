using System;
using System.IO;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.TordeLin
{
    /// <summary>
    /// The TordeLin connection. The broker's libraries run in the wrapper program
    /// (ValbeZa.TordeLin.Wrapper.exe, beside this assembly): Connect starts it through ExtDfServer and
    /// logs in over its pipe; the wrapper's connection status and errors come back as messages.
    /// </summary>
    internal sealed class TordeLinDatafeed : DatafeedBase, ICallbackProcessor
    {
        public const string LoginParameter = "Login";
        public const string PasswordParameter = "Password";
        public const string WrapperFileName = "ValbeZa.TordeLin.Wrapper.exe";

        private ExtDfServer _server;

        public TordeLinDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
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

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            // CodeBase: where this assembly was loaded from, even when the loader runs a shadow copy of it.
            var folder = Path.GetDirectoryName(new Uri(typeof(TordeLinDatafeed).Assembly.CodeBase).LocalPath);
            _server = new ExtDfServer(this);
            _server.Start(Path.Combine(folder, WrapperFileName), AccountConnection?.ConnectionName ?? string.Empty);
            _server.SendMessage(new LoginMsg
            {
                Login = GetParameter(LoginParameter),
                Password = GetParameter(PasswordParameter)
            });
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
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #region ICallbackProcessor

        public void ProcessMessage(IMessage msg)
        {
            switch ((MessageType)msg.Type)
            {
                case MessageType.DfConnectionStatus:
                    SetConnectionStatus(((DfConnectionStatusMsg)msg).ConnectionStatus);
                    break;
                case MessageType.Exception:
                    LogError(((ExceptionMsg)msg).Message);
                    break;
            }
        }

        public void OnConnected()
        {
        }

        /// <summary>
        /// The wrapper ended while connected: the connection is lost.
        /// </summary>
        public void OnDisconnected()
        {
            if (_server != null && ConnectionStatus == DatafeedConnectionStatus.Connected)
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
