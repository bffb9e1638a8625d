using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using RestAuthentication;
using RestSharp;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace Datafeed.WebSocket
{
    /// <summary>
    /// The BrivaLio connection: Connect logs in with the connection's user name and password through the
    /// token provider (<c>POST authenticate/password</c> on the broker's REST address: the connection's Host
    /// parameter, else the exe's appSettings key <c>BrivaLio.Host</c>) and keeps the session token.
    /// </summary>
    internal sealed class WebSocketDatafeed : DatafeedBase
    {
        public const string UserNameKey = "UserName";
        public const string PasswordKey = "Password";
        public const string QuotesMethodKey = "QuotesMethod";
        public const string HostKey = "Host";
        public const string DefaultHost = "http://localhost:8004/";

        public WebSocketDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }

        public IRestClient Client { get; private set; }

        /// <summary>The login body: the user name and password.</summary>
        public object Account { get; private set; }

        /// <summary>The headers each request carries (the session token's).</summary>
        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public string Resource { get; private set; } = "authenticate/password";

        public Method Method { get; private set; } = Method.POST;

        public string AuthenticationToken { get; private set; }

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        /// <summary>
        /// Logs in; a login the broker refuses throws with its status and text, and the feed stays disconnected.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            Client = new RestClient(ConnectParameters.GetAsString(HostKey) ?? ConfigurationManager.AppSettings["BrivaLio.Host"] ?? DefaultHost);
            Account = new { username = ConnectParameters.GetAsString(UserNameKey), password = ConnectParameters.GetAsString(PasswordKey) };
            string token = null;
            Exception error = null;
            try
            {
                // On the pool: the login's awaits must not wait for the caller's (maybe UI) thread.
                var provider = new TokenAuthenticationProvider(this);
                token = Task.Run(() => provider.GenerateAuthenticationTokenAsync(true)).Result;
            }
            catch (Exception ex)
            {
                error = ex.GetBaseException();
            }
            if (string.IsNullOrEmpty(token))
            {
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw new InvalidOperationException("BrivaLio login failed: " + (error?.Message ?? "no session token for user " + ConnectParameters.GetAsString(UserNameKey)), error);
            }
            AuthenticationToken = token;
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            AuthenticationToken = null;
            Parameters.Clear();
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
