using System;
using System.Threading;
using GF.Api;
using GF.Api.Connection;
using GFMappingUtils;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.GF
{
    /// <summary>
    /// The GF connection: Connect logs in through the GF client library (GFApi.Client) with the connection's
    /// login, password and mode, at the server GFConversions gives for the mode, and waits for the answer;
    /// GFApiReconnecter keeps the login's events and reconnects a lost link.
    /// </summary>
    internal sealed class GFDatafeed : DatafeedBase
    {
        /// <summary>How long Connect waits for the login's answer.</summary>
        private const int LoginTimeout = 30000;

        private readonly ManualResetEvent _loginAnswered = new ManualResetEvent(false);
        private GFApiReconnecter _reconnecter;
        private string _loginError;

        public GFDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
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
        /// Logs in; a login the server refuses (or no answer in time) throws with its text, and the feed stays
        /// disconnected.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            _loginError = null;
            _loginAnswered.Reset();
            GFConnectionMode mode;
            Enum.TryParse(ConnectParameters.GetAsString(GFDatafeedConnectParameters.ModeKey), out mode);
            var server = GFConversions.BuildConnectionPair(mode, false, false);
            if (_reconnecter == null)
            {
                _reconnecter = new GFApiReconnecter();
                _reconnecter.Register(GFApi.Client.Connection, GFApi.Client.Threading, OnLoginFailed);
                GFApi.Client.LoginComplete += OnLoginComplete;
            }
            _reconnecter.Connect(new ConnectionContext
            {
                UserName = ConnectParameters.GetAsString(GFDatafeedConnectParameters.LoginKey),
                Password = ConnectParameters.GetAsString(GFDatafeedConnectParameters.PasswordKey),
                Host = server.First,
                Port = server.Second,
            });
            if (!_loginAnswered.WaitOne(LoginTimeout))
                _loginError = "The GF server gave no answer to the login.";
            if (_loginError != null)
            {
                Disconnect(false);
                throw new InvalidOperationException(_loginError);
            }
        }

        private void OnLoginComplete(IGFClient sender, LoginCompleteEventArgs e)
        {
            if (e.IsLoggedIn)
                SetConnectionStatus(DatafeedConnectionStatus.Connected);
            _loginAnswered.Set();
        }

        private void OnLoginFailed(IGFClient sender, LoginFailedEventArgs e)
        {
            _loginError = "GF login failed: " + e.Message;
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
            _loginAnswered.Set();
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            if (ConnectionStatus == status)
                return;
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
