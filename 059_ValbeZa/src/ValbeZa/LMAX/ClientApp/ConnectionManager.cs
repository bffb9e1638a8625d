using System;
using System.Configuration;
using System.Threading;
using Com.Lmax.Api;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.LMAX.ClientApp
{
    /// <summary>
    /// Logs the feed in through the client library (Com.Lmax.Api) with the connection's account and password, on the
    /// demo or live product, at the address appSettings "LMAX.Url" gives (default https://localhost:8059/); keeps the
    /// session, the order controller and the trading manager of the login.
    /// </summary>
    internal class ConnectionManager
    {
        /// <summary>How long Connect waits for the login's answer.</summary>
        private const int LoginTimeout = 30000;

        private readonly LmaxDataFeed _feed;

        public ConnectionManager(LmaxDataFeed feed)
        {
            _feed = feed;
            Controller = new OrderController(this);
        }

        public ISession Session { get; private set; }
        public OrderController Controller { get; }
        public LmaxTradingManager TradingManager { get; private set; }

        public static string Url => ConfigurationManager.AppSettings["LMAX.Url"] ?? "https://localhost:8059/";

        /// <summary>Logs in; a refused login (or no answer in time) throws with its text and leaves the feed disconnected.</summary>
        public void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            _feed.SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            var parameters = _feed.ConnectParameters;
            var product = parameters.GetAsString(DfParameterName.IsDemo) == bool.FalseString ? ProductType.CFD_LIVE : ProductType.CFD_DEMO;
            var request = new LoginRequest(_feed.AccountId, parameters.GetAsString(DfParameterName.Password), product);
            string error = null;
            using (var answered = new ManualResetEvent(false))
            {
                new LmaxApi(Url).Login(request,
                    session => { Session = session; answered.Set(); },
                    failure => { error = "LMAX login failed: " + failure.Message; answered.Set(); });
                if (!answered.WaitOne(LoginTimeout)) error = "The LMAX server gave no answer to the login.";
            }
            if (error != null || cancellationToken != null && cancellationToken.IsCancellationRequested)
            {
                Disconnect(false);
                if (error != null) throw new InvalidOperationException(error);
                return;
            }
            TradingManager = new LmaxTradingManager();
            ThreadPool.QueueUserWorkItem(_ => Session.Start());
            _feed.SetConnectionStatus(DatafeedConnectionStatus.Connected);
        }

        public void Disconnect(bool isManualDisconnect)
        {
            Session?.Stop();
            Session = null;
            TradingManager = null;
            _feed.SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        /// <summary>The logged-in session; throws when there is none.</summary>
        internal ISession RequireSession()
        {
            return Session ?? throw new InvalidOperationException("LMAX: not logged in.");
        }
    }
}
