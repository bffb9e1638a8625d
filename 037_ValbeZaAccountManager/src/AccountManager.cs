using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.AccountManager
{
    /// <summary>
    /// The account manager the core exposes as ICore.AccountManager: the account connections, kept by
    /// AccountConnectionsSaver in the user directory and connected through the realtime manager at the start, and
    /// the dialog that creates a new one.
    /// </summary>
    public class AccountManager : PluginBaseImpl, IAccountManager
    {
        private readonly List<AccountConnection> _connections = new List<AccountConnection>();
        private AccountConnectionsSaver _saver;

        public override Guid Id
        {
            get { return new Guid("B1E2A7C4-6D3F-4F8A-9C51-3A7E0D2B8F64"); }
        }

        public override string Name
        {
            get { return "Account Manager"; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            _saver = new AccountConnectionsSaver(core);
        }

        public override void Loaded()
        {
            base.Loaded();
            ReloadAccountConnections();
            foreach (var connection in AccountConnections.Where(c => c.IsActiveBroker || c.IsActiveDataFeedProvider))
                Connect(connection);
        }

        private void Connect(AccountConnection connection)
        {
            Core.RealtimeManager?.ConnectDatafeedAsync(connection, false, false)
                .ContinueWith(t => AT.Error(t.Exception), System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
        }

        public IEnumerable<AccountConnection> AccountConnections
        {
            get { lock (_connections) return _connections.ToList(); }
        }

        public IEnumerable<IDatafeedManager> AvailableDatafeedProviders
        {
            get { return Core.DatafeedManagers.Where(m => m.IsBroker || m.IsDatafeedProvider).ToList(); }
        }

        public IEnumerable<IDatafeedManager> ActiveDatafeedProviders
        {
            get
            {
                var realtimeManager = Core.RealtimeManager;
                return AccountConnections.Where(c => realtimeManager != null && realtimeManager.IsAccountConnectionConnected(c))
                                         .Select(c => c.DatafeedManager).Distinct().ToList();
            }
        }

        public AccountConnection GetAccountConnection(string connectionName, InstrumentType instrumentType)
        {
            return AccountConnections.FirstOrDefault(c => c.ConnectionName == connectionName);
        }

        public IEnumerable<IAccount> GetAllAccounts(IEnumerable<AccountConnection> accountConnections, bool isConnectedOnly, bool isActiveBrokers)
        {
            return (accountConnections ?? AccountConnections)
                .Where(c => !isActiveBrokers || c.IsActiveBroker)
                .SelectMany(c => GetAccounts(c, isConnectedOnly))
                .ToList();
        }

        /// <summary>
        /// The accounts of the connection: those the trading manager has from its broker, or else, unless only the
        /// connected ones are asked for, the ones saved for it.
        /// </summary>
        public IEnumerable<IAccount> GetAccounts(AccountConnection accountConnection, bool recentOnly)
        {
            var accounts = (Core.TradingManager?.Accounts ?? Enumerable.Empty<IAccount>())
                .Where(a => Equals(a.AccountConnection, accountConnection)).ToList();
            return accounts.Count > 0 || recentOnly ? accounts : _saver.GetAccountsFromDb(accountConnection);
        }

        public IAccount GetAccount(IInstrument instrument, bool any, bool connectedOnly)
        {
            return Core.TradingManager?.GetAccount(instrument) ?? (any ? GetAllAccounts(null, connectedOnly, false).FirstOrDefault() : null);
        }

        public IAccount GetAccount(string accountName)
        {
            return Core.TradingManager?.GetAccount(accountName);
        }

        public void ShowAccountConnectionsWindow()
        {
            ShowConnectionCreateDialog();
        }

        public AccountConnection ShowConnectionCreateDialog(bool autoImportMappings = false, CreateWindowSettings windowSettings = null)
        {
            return ShowConnectionCreateDialog(null, null, autoImportMappings, windowSettings);
        }

        public AccountConnection ShowConnectionCreateDialog(IDatafeedManager dfManager, string name, bool autoImportMappings = false, CreateWindowSettings windowSettings = null)
        {
            using (var dialog = new FrmAccountConnectionCreate(Core, AvailableDatafeedProviders, dfManager, name))
            {
                if (dialog.ShowDialog(Core.GuiManager?.MainWindow) != DialogResult.OK)
                    return null;
                SaveNewConnection(dialog.AccountConnection);
                return dialog.AccountConnection;
            }
        }

        public void ReloadAccountConnections()
        {
            var connections = _saver.Load();
            lock (_connections)
            {
                _connections.Clear();
                _connections.AddRange(connections);
            }
            AccountConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Save(AccountConnection accountConnection)
        {
            _saver.Save(new[] { accountConnection }, null);
            AccountConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Numbers the new connection after the others, keeps it and connects it.
        /// </summary>
        public void SaveNewConnection(AccountConnection accountConnection)
        {
            lock (_connections)
            {
                accountConnection.Id = _connections.Count == 0 ? 1 : _connections.Max(c => c.Id) + 1;
                _connections.Add(accountConnection);
            }
            Save(accountConnection);
            Connect(accountConnection);
        }

        public void Remove(AccountConnection connectionToRemove)
        {
            Core.RealtimeManager?.DisconnectDatafeed(connectionToRemove, true);
            lock (_connections)
                _connections.Remove(connectionToRemove);
            _saver.Save(null, new[] { connectionToRemove });
            AccountConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> AccountConnectionsChanged;

        /// <summary>
        /// No broker here takes requests for demo accounts.
        /// </summary>
        public IControlHost CreateRequestDemoAccountControlHost()
        {
            return null;
        }
    }
}
