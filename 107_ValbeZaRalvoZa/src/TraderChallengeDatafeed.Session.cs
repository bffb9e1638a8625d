namespace ValbeZa.RalvoZa
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using ValbeZa.Helper.CommonModels;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia.Models;
    using ValbeZa.RalvoZa.Helper;
    using ValbeZa.UserSettings;

    using Newtonsoft.Json.Linq;

    /// <summary>
    ///     The challenge datafeed's session: its settings, login, Socket.IO channel and accounts.
    /// </summary>
    public sealed partial class TraderChallengeDatafeed
    {
        private readonly object LockInitialize = new object();
        private readonly object LockConnect = new object();
        private readonly object LockAccounts = new object();
        private readonly SettingsParseHelper ParseHelper;
        private readonly TokenStore tokenStore = new TokenStore();
        private readonly LoginHelper loginHelper;
        private readonly InstrumentsUpdater instrumentsUpdater;
        private DatafeedConnectParameters connectParams;
        private SignalRHelper signalrHelper;

        public TraderChallengeDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            this.ParseHelper = new SettingsParseHelper(() => accountConnection?.DatafeedParameters);
            this.loginHelper = new LoginHelper(this.tokenStore);
            this.instrumentsUpdater = new InstrumentsUpdater(this);
            UserSettingsManager.Load(this.Core?.GetUserDirectory());
        }

        private bool IsInitialized { get; set; }

        private bool IsConnecting { get; set; }

        private bool IsConnected => this.ConnectionStatus == DatafeedConnectionStatus.Connected;

        private bool IsManualConnection { get; set; }

        /// <summary>
        ///     Sets the status; a message (an error's reason) goes to the log.
        /// </summary>
        private void SetConnectionStatus(DatafeedConnectionStatus status, string message = null)
        {
            if (message != null)
            {
                this.LogError("{0}", message);
            }
            this.IsConnecting = status == DatafeedConnectionStatus.Connecting || status == DatafeedConnectionStatus.WaitingLogin;
            this.ConnectionStatus = status;
        }

        /// <summary>
        ///     Reads the logged-in trader's accounts; the first of the connection's account group is the challenge
        ///     account. Gives the reason when the session can't trade, else null.
        /// </summary>
        private string GetConnectIssueAccount(TyTokens tokens, string environment)
        {
            if (tokens?.accessToken == null)
            {
                return "Not logged in";
            }
            var accounts = this.loginHelper.GetAccounts();
            this.tokenStore.AccountGroup = environment;
            var challenge = accounts.FirstOrDefault(a => environment == null || (a.result?.name ?? string.Empty).StartsWith(environment + ":"));
            if (challenge == null)
            {
                return $"No challenge account in {environment}";
            }
            lock (this.LockAccounts)
            {
                this.tokenStore.CurrentAccounts = accounts;
                this.tokenStore.ChallengeTraderId = challenge.result.id;
                this.tokenStore.CurrentAccountId = challenge.result.id;
            }
            return null;
        }

        private async void SocketIOConnectedAsync(object sender, EventArgs e)
        {
            this.SetConnectionStatus(DatafeedConnectionStatus.Connected);
            await this.GetAccountAndFireAccountChangedAsync();
        }

        private void SignalrHelperConnectionError(object sender, string error)
        {
            this.SetConnectionStatus(DatafeedConnectionStatus.Error, error);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            this.signalrHelper?.Dispose();
            this.signalrHelper = null;
            this.SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        /// <summary>
        ///     Whether the account is one of the logged-in trader's.
        /// </summary>
        private bool IsKeyValid(IAccount account)
        {
            lock (this.LockAccounts)
            {
                return account != null && this.tokenStore.CurrentAccounts.Any(a => Convert.ToString(a.result.id) == account.Name);
            }
        }

        private static bool JsonValidity(string response)
        {
            try
            {
                return JToken.Parse(response) is JObject;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return false;
            }
        }

        /// <summary>
        ///     Reads the challenge account again and tells its balance.
        /// </summary>
        private async Task GetAccountAndFireAccountChangedAsync()
        {
            var account = await this.loginHelper.GetAccountAsync(this.tokenStore.CurrentAccountId);
            if (account?.result?.account != null)
            {
                this.FireAccountChanged(new DatafeedAccountChangedEventArgs(Convert.ToString(account.result.id),
                    AccountItem.CashValue, account.result.account.balance));
            }
        }

        private void TyAccountChallengeInfo(string accountKey, out TyAccountInfo subAccount, out TyAccountInfo challengeAccount)
        {
            subAccount = this.loginHelper.GetAccountDetailByIdAsync(accountKey).GetAwaiter().GetResult();
            challengeAccount = this.loginHelper.GetAccountAsync(this.tokenStore.CurrentAccountId).GetAwaiter().GetResult()
                               ?? new TyAccountInfo { result = new TyAccountResult() };
        }

        private Instrument GetInstrument(string ticker)
        {
            return new TraderChallengeInstrument(ticker, this.connectParams?.SymbolExtension);
        }

        /// <summary>
        ///     The instruments whose updates are asked for; clearing the cache tells each of them as changed.
        /// </summary>
        private sealed class InstrumentsUpdater
        {
            private readonly TraderChallengeDatafeed feed;
            private readonly System.Collections.Generic.HashSet<IInstrument> instruments = new System.Collections.Generic.HashSet<IInstrument>();

            public InstrumentsUpdater(TraderChallengeDatafeed feed)
            {
                this.feed = feed;
            }

            public void SubscribeInstrumentUpdates(IInstrument instrument)
            {
                lock (this.instruments) this.instruments.Add(instrument);
            }

            public void UnsubscribeInstrumentUpdates(IInstrument instrument)
            {
                lock (this.instruments) this.instruments.Remove(instrument);
            }

            public void ClearInstrumentsCache()
            {
                IInstrument[] subscribed;
                lock (this.instruments) subscribed = this.instruments.ToArray();
                foreach (var instrument in subscribed)
                {
                    this.feed.FireInstrumentChanged(instrument);
                }
            }
        }
    }

    /// <summary>
    ///     A challenge account as the datafeed reports it: its number, name, description and balance.
    /// </summary>
    public sealed class TraderChallengeDatafeedAccount : DatafeedAccount
    {
        public TraderChallengeDatafeedAccount(int id, string accountNumber, string description, string name,
                                              double balance, double buyingPower, double cashValue, string introducerId,
                                              IDatafeed datafeed, DateTime created, string brokerId)
        {
            this.AccountNumber = accountNumber;
            this.Currency = Currencies.USD;
            this.IntroducerId = introducerId;
            this.BrokerId = brokerId;
            this.Tags = new System.Collections.Generic.Dictionary<string, string> { { "Name", name }, { "Description", description } };
            this.AccountValues[AccountItem.TotalCashBalance] = balance;
            this.AccountValues[AccountItem.BuyingPower] = buyingPower;
            this.AccountValues[AccountItem.CashValue] = cashValue;
        }
    }
}
