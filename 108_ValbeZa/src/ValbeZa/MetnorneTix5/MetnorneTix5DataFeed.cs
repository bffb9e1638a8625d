/*
 * Connects the plugin to a local or remote MT5 terminal, reports chart-limit overflows and sets up
 * a broker workspace. Initialize must run before Connect, because the port and host properties and
 * the terminal settings all read _connectParams. Connect may check, prepare and start a terminal
 * first. It then connects the connector-service client and after that the MtApi5 expert client,
 * each with retries, and attaches event handlers once each client is connected. On success it
 * starts a one-second UpdateSubscriptions timer; every failure ends in Disconnect.
 * LoadWorkspaceAsync downloads a broker workspace once and, if the user agrees, builds Forex chart
 * groups in it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.Alert;
using ValbeZa.Helper.Configuration;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Helper.Handlers;
using ValbeZa.Helper.Misc;
using ValbeZa.Helpers;
using ValbeZa.MarketData.Helpers;
using ValbeZa.MetnorneTix5.Alert;
using ValbeZa.MetnorneTix5.Helpers;
using ValbeZa.MetnorneTix5.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Datafeed;
using ValbeZa.Plugins.ExceptionHandling.Dump;
using ValbeZa.Plugins.Extensions;
using ValbeZa.Plugins.Globals;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.Template.Opj;
using ValbeZa.Plugins.WorkspaceItems.Windows;
using MtApi5;
using MtApi5.Requests;
using IAlertService = ValbeZa.MetnorneTix5.Alert.IAlertService;

#endregion

namespace ValbeZa.MetnorneTix5
{
    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2, IDatafeedConnection, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedPositions
    {
        private DatafeedConnectParameters _connectParams;
        private DatafeedConnectionStatus _connectionStatus;
        private readonly AccountConnection _accountConnection;
        private readonly MetnorneTix5DatafeedManager _datafeedManager;
        /// <summary>
        /// Created anew by each call to ConnectToExperts; its handlers are attached only after
        /// CheckExpertClientConnection passes.
        /// </summary>
        private MtApi5Client _mtApiClient;
        /// <summary>
        /// Created anew by each call to ConnectToTelteNor; its connection state alone decides
        /// whether Connect continues to the expert stage.
        /// </summary>
        private Mt5ConnectorServiceClient _mtAlroniaClient;

        /// <summary>
        /// Built in the constructor with two no-op callbacks, so subscribing or unsubscribing
        /// through it triggers no extra work here.
        /// </summary>
        private readonly OneDfSymbolSubscribe4DifferentSubscriptionsHandler<RealtimeData> _subscriptionsHandler;
        private readonly RequestDispatcher _requestDispatcher;
        private readonly Dictionary<string, int> _historicalRequests;

        private Guid _dfManagerId;

        private InstrumentResolver _instrumentResolver;

        private MT5Converter _converter;

        private MT5CurrenciesFactorsUpdateStrategy _currencyRatesStrategy;

        private readonly HashSet<string> _processedNewOrders;
        private readonly HashSet<string> _processedUnknownOrders;
        private readonly HashSet<ulong> _pendingResubmitOrders;
        private readonly HashSet<ulong> _resubmittedOrders;

        private readonly HashSet<string> _subscribedSymbols;
        private readonly HashSet<string> _symbolsToUnsubscribe;
        
        private Dictionary<string, MqlPosition> _positions;
        private Dictionary<ulong, MqlOrder> _activeOrders;
        private MqlAccount _account;
        private bool _isHedgedAccount;
        /// <summary>
        /// Assigned only when Connect needs a local terminal; otherwise it stays null, and the
        /// retry loop in ConnectToTelteNor then skips waiting for the terminal to respond.
        /// </summary>
        private MT5TerminalWorker _terminal;
        /// <summary>
        /// Read from the parameters only on the local launch path, so a connect without launching
        /// keeps the value from an earlier connect.
        /// </summary>
        private bool _closeOnDisconnect;
        private bool _restartMT5Required;
        private int _isReconnectRequested;
        private CancellationTokenSource _connectionTokenSource;

        /// <summary>
        /// Holds the UTC ticks of the last overflow check as a long so that OnLimitsOverflow can
        /// swap it atomically with Interlocked.
        /// </summary>
        private long _lastLimitsOverflowOccurredDt;
        /// <summary>
        /// 0 until the first overflow is reported and 1 afterwards; OnLimitsOverflow uses it to let
        /// the first report through without a time check.
        /// </summary>
        private int _limitsOverflowOccurred;

        private bool _isManuallyDisconnected;

        private readonly ApiLog _apiLog;
        private readonly ApiLog _marketDataLog;
        private readonly ApiLog _tradingLog;

        private ICore Core
        {
            get { return _datafeedManager.Core; }
        }

        private ILog Log
        {
            get { return _datafeedManager.Core.Log; }
        }

        private ITradingManager TradingManager
        {
            get { return _datafeedManager.Core.TradingManager; }
        }

        /// <summary>
        /// A missing, zero or negative parameter falls back to 8228; for example, -1 gives 8228 and
        /// 9000 stays 9000.
        /// </summary>
        private int MT5ConnectorPort
        {
            get
            {
                int serverPort = _connectParams.GetAsInt32(MT5Constants.ExpertPortParamKey);
                return serverPort <= 0 ? 8228 : serverPort;
            }
        }

        /// <summary>
        /// Same fallback rule as MT5ConnectorPort, with 8222 as the default.
        /// </summary>
        private int MTAlroniaConnectorPort
        {
            get
            {
                int serverPort = _connectParams.GetAsInt32(MT5Constants.TelteNorPortParamKey);
                return serverPort <= 0 ? 8222 : serverPort;
            }
        }

        private string MTAlroniaConnectorHost
        {
            get
            {
                var serverHost = _connectParams.GetAsString(MT5Constants.HostParamKey);
                return string.IsNullOrWhiteSpace(serverHost) ? "127.0.0.1" : serverHost;
            }
        }

        private int _lastExpertCloseReason = -1;

        /// <summary>
        /// Only creates empty collections and the logs; nothing connects until Initialize and
        /// Connect are called.
        /// </summary>
        public MetnorneTix5DataFeed(AccountConnection accountConnection, MetnorneTix5DatafeedManager datafeedManager)
        {
            _processedNewOrders = new HashSet<string>();
            _pendingResubmitOrders = new HashSet<ulong>();
            _resubmittedOrders = new HashSet<ulong>();
            _processedUnknownOrders = new HashSet<string>();
            _subscribedSymbols = new HashSet<string>();
            _symbolsToUnsubscribe = new HashSet<string>();
            _accountConnection = accountConnection;
            _datafeedManager = datafeedManager;

            _subscriptionsHandler = new OneDfSymbolSubscribe4DifferentSubscriptionsHandler<RealtimeData>(
                (inst, customData) => { },
                (inst, customData) => { }
                );
            _historicalRequests = new Dictionary<string, int>();
            _requestDispatcher = new RequestDispatcher(100);
            // Historical requests queued on the dispatcher are handed back to this class through
            // OnProcessHistoricalRequest.
            _requestDispatcher.ProcessRequest += OnProcessHistoricalRequest;
            _apiLog = new ApiLog(this);
            // The market data and trading logs are created here but are switched on or off only in
            // Initialize.
            _marketDataLog = new ApiLog(this, "MarketData");
            _tradingLog = new ApiLog(this, "Trading");
        }

        public string Name
        {
            get
            {
                // Falls back to the manager's name when there is no account connection.
                return AccountConnection?.ConnectionName ?? _datafeedManager.Name;
            }
        }

        public IDatafeedManager DatafeedManager
        {
            get { return _datafeedManager; }
        }

        public AccountConnection AccountConnection
        {
            get { return _accountConnection; }
        }

        public string Id { get; set; }

        public DatafeedConnectParameters ConnectParameters
        {
            get { return _connectParams; }
        }

        public DatafeedConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
        }

        public event EventHandler<EventArgs> ConnectionStatusChanged;
        public event EventHandler<EventArgs> ReconnectRequested;
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public void Initialize(DatafeedConnectParameters connectParams)
        {
            _connectParams = connectParams;

            // API logging defaults to on when the parameter is absent, and both other logs can
            // only be enabled when it is on.
            _apiLog.Enabled = ConnectParameters.GetAsBool(MT5Constants.ParamApiLog, true);
            
            // MarketDataLog should be enabled only if MarketDataLog configuration parameter is true, ApiLog is enabled and the broker is set as the datafeed provider.
            if (GlobalHelper.IsDebug() && ConnectParameters.Get(MT5Constants.ParamMarketDataLog, false))
            {
                // This block runs only in debug builds, so release builds never change the market
                // data log here.
                _marketDataLog.Enabled = _apiLog.Enabled
                    ? AccountConnection.IsActiveDataFeedProvider
                    : false;
                
                if (_marketDataLog.Enabled)
                    _apiLog.Trace("Market Data logging enabled.");
            }

            // TradingLog should be enabled only if TradingLog configuration parameter is true, ApiLog is enabled and the broker is set as the broker feed.
            _tradingLog.Enabled = _apiLog.Enabled
                ? ConnectParameters.Get(MT5Constants.ParamTradingLog, true) && AccountConnection.IsActiveBroker
                : false;

            if (_tradingLog.Enabled)
                _apiLog.Trace("Trading logging enabled.");

            _apiLog.Trace("Datafeed initialized.");
        }

        /// <summary>
        /// Being async void, the caller cannot await this method or see its exceptions. Every
        /// failure is therefore caught here and turned into a Disconnect, and the outcome shows
        /// only through ConnectionStatus and its event.
        /// </summary>
        public async void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            _apiLog.Trace("Connecting [isManual={0}]...", isManualConnection);
            // The status changes before any work starts, so listeners see the attempt even when it
            // fails at once.
            OnConnectionStatusChanged(DatafeedConnectionStatus.Connecting);

            try
            {
                bool newInstanceRunned = false;
                bool isLocalHost = MTAlroniaConnectorHost == "127.0.0.1";
                string terminalPath = _connectParams.GetAsString(MT5Constants.TerminalLocationParamKey);

                bool terminalPathSet = !string.IsNullOrWhiteSpace(terminalPath);
                // For example, a remote host with no terminal path skips straight to the service
                // connection. A local host without a path still gets MtApi5 installed or updated
                // but starts no terminal.
                bool launchingRequired = terminalPathSet || isLocalHost;

                if (launchingRequired)
                {
                    _closeOnDisconnect = _connectParams.GetAsBool(MT5Constants.CloseOnDisconnectParamKey);
                    if (_closeOnDisconnect)
                        _apiLog.Trace("MT5 terminal will be closed on disconnect.");

                    _terminal = new MT5TerminalWorker(DatafeedManager.Core, terminalPath, _connectParams.GetAsString(MT5Constants.DataFolderLocationParamKey));
                    _terminal.Logger = _apiLog;

                    if (terminalPathSet)
                    {
                        _apiLog.Trace("Checking MT5 terminal installation...");

                        if (!_terminal.CheckTerminalInstallation())
                        {
                            _apiLog.Trace("MT5 terminal is NOT found on the system.");
                            // Caught by the general handler below, which logs it and disconnects.
                            throw new ConnectionSystemFailureException(Resources.Str_MetnorneTix5_Is_Not_Installed);
                        }

                        _apiLog.Trace("MT5 terminal is found on the system.");
                    }

                    _apiLog.Trace("Installing or updating MtApi5...");
                    // Runs on both launch paths and always before the terminal is started, so the
                    // terminal starts with the current MtApi5 files.
                    _terminal.EnsureMtApi5Installation();

                    if (terminalPathSet)
                    {
                        string login = _connectParams.GetAsString(MT5Constants.LoginParamKey);
                        string password = _connectParams.GetAsString(MT5Constants.PasswordParamKey);
                        string server = InstrumentResolver.GetServerByDisplayName(_connectParams.GetAsString(MT5Constants.TradeServerParamKey));

                        _apiLog.Trace("Starting of MT5 terminal [terminalPath={0}, server={1}, login={2}]...", terminalPath, server, login);
                        // The result says whether a new terminal process was opened; when true,
                        // both connect loops below wait before their first attempt as well.
                        newInstanceRunned = _terminal.StartTerminal(login, password, server);

                        if (newInstanceRunned)
                            _apiLog.Trace("Opened new instance of MT5.");
                    }
                }

                _apiLog.Trace("Connecting to MT5 ConnectionService [maxAttempts={0}]...", 5);
                // With 5 passed in, the loop makes up to six attempts, because the counter runs
                // down from 5 to 0 inclusive.
                await ConnectToTelteNor(cancellationToken, newInstanceRunned, 5).ConfigureAwait(false);

                // ConnectToTelteNor does not throw when its attempts run out, so the state
                // has to be checked here.
                if (_mtAlroniaClient.ConnectionState == Mt5ConnectionState.Connected)
                {
                    _apiLog.Trace("Connected to ConnectionService [host={0}, port={1}].", MTAlroniaConnectorHost, MTAlroniaConnectorPort);

                    _connectionTokenSource = new CancellationTokenSource();
                    // Service handlers are attached only after a successful connection, so failed
                    // attempts never raise them.
                    _mtAlroniaClient.ConnectionStateChanged += OnMtAlroniaClientConnectionStateChanged;
                    _mtAlroniaClient.StartEAError += MtAlroniaClientOnStartEAError;
                    _mtAlroniaClient.QuoteUpdate += OnMtApiClientQuoteUpdate;

                    _apiLog.Trace("Performing actions on connect...");
                    // Awaited before the expert connection starts, so these steps are finished by
                    // the time expert events arrive.
                    await PerformActionsOnConnect(cancellationToken).ConfigureAwait(false);

                    _apiLog.Trace("Connecting to MT5 expert [maxAttempts={0}]...", 5);
                    await ConnectToExperts(cancellationToken, newInstanceRunned, 5).ConfigureAwait(false);

                    if (CheckExpertClientConnection())
                    { 
                        _apiLog.Trace("Connected to MtApi5 experts.");

                        // The timer is started on the UI thread and calls UpdateSubscriptions
                        // every 1000 ms. The return skips the Disconnect below, so that call is
                        // reached only when a connection stage fails.
                        ControlsHelper.InvokeOnUiIfRequired(Core, () => Core.TimerService.StartTicking(1000, UpdateSubscriptions));
                        return;
                    }
                    else
                        _apiLog.Trace("Connection failed to MtApi5 experts.");

                }
                else
                {
                    _apiLog.Trace("Connection failed to ConnectionService [host={0}, port={1}].", MTAlroniaConnectorHost, MTAlroniaConnectorPort);
                }

                // Stage failures end with reconnect disallowed, while cancellation and exceptions
                // below use the plain Disconnect(false).
                Disconnect(false, false, allowReconnect: false);
            }
            catch (OperationCanceledException)
            {
                Disconnect(false);
            }
            catch (Exception ex)
            {
                Core.Log.InfoException(Name, ex);
                Disconnect(false);
            }
        }

        /// <summary>
        /// Runs its work once per broker. If the workspace file for the broker already exists, or
        /// no workspace location is configured for this plugin, it returns without changing
        /// anything.
        /// </summary>
        private async Task LoadWorkspaceAsync(Dictionary<string, IInstrumentsList> instLists, string uniqueBrokerName)
        {
            var gm = Core.GuiManager;
            var workspaceManager = gm.WorkspaceManager;

            // For example, broker name "Demo" gives "MT5_Demo", which is then combined with the
            // feed name into the workspace's relative path.
            string customizeName = "MT5_" + uniqueBrokerName;
            string workspaceNameFull = FileSystemHelper.CombineWorkspacePath(customizeName, MT5Constants.FeedName);

            string expectedWorkspacePath = workspaceManager.GetWorkspacePath(workspaceNameFull);
            bool workspaceExists = Core.FileSystem.IsFileExists(expectedWorkspacePath);

            if (workspaceExists)
            {
                _apiLog.Trace("Workspace for broker {0} already exists.", uniqueBrokerName);
                return;
            }

            var brokerConfigs = Core.ConfigurationManager.GetConfiguration().ValbeZa.Brokers.Brokers;
            // Takes the first broker configuration whose ProviderId equals this plugin's id; if
            // none is found, the null checks below end the method.
            var brokerConfig = brokerConfigs.Find(b => b.ProviderId == MT5Constants.PluginId);
            var workspaceSettings = brokerConfig?.Workspace;

            if (string.IsNullOrWhiteSpace(workspaceSettings?.Location))
            {
                _apiLog.Trace("No workspace.");
                return;
            }

            _apiLog.Trace("Downloading workspace...", uniqueBrokerName);
            await workspaceManager.DownloadWorkspaceAsync(workspaceNameFull, workspaceSettings.Location, setDefault: false);

            bool workspaceChange = false;
            string question = Resources.Str_SwitchTo_BrokerSpecific_Workspace;
            string previewData = workspaceSettings.Preview;
            // Only Yes switches the workspace; No and Cancel both leave the current workspace in
            // place.
            if (string.IsNullOrEmpty(previewData))
                workspaceChange = GUIHelper.ShowConfirmationDialog(gm.MainWindow, question, MessageBoxButtons.YesNoCancel) == DialogResult.Yes;
            else
            {
                using (var wsPreview = new CtrWorkspacePreview(question, previewData))
                {
                    var previewWindow = Core.GuiManager.HostManager.CreateWindow(wsPreview, Resources.Str_WorkspacePreview);
                    previewWindow.FormBorderStyle = FormBorderStyle.Sizable;
                    previewWindow.Sizable = true;
                    previewWindow.MaximizeBox = false;
                    bool? confirmation = previewWindow.ShowModal();
                    // A null result, such as a window closed without a choice, counts as a
                    // refusal.
                    workspaceChange = confirmation.HasValue && confirmation.Value;
                }
            }

            if (!workspaceChange)
            {
                _apiLog.Trace("User cancelled switching workspace.");
                return;
            }

            _apiLog.Trace("Converting workspace...");

            var host = gm.HostManager;
            var ws = workspaceManager.GetWorkspaceByRelativePath(workspaceNameFull);
            host.LoadWorkspace(ws, true, true);

            // The position passed to AddControl for every newly created group.
            const int index = 9;
            var charts = host.RootControls.OfType<IListChartGroup>().ToList();
            // The first chart group of the loaded workspace serves as the model. Its watch
            // template, the history requests of all its charts and the first chart's template are
            // copied into every new group.
            var forexFirst = charts.FirstOrDefault();

            TemplateItem watchTemplate = null;
            TemplateItem chartTemplate = null;
            DatafeedHistoryRequest[] historyRequests;

            if (forexFirst != null)
            {
                watchTemplate = forexFirst.Watch.GetTemplate();
                historyRequests = forexFirst.Charts.Select(c => c.HistoryRequest).ToArray();
                chartTemplate = forexFirst.Charts.FirstOrDefault()?.GetTemplate();
            }
            else
            {
                // With no chart group to copy from, the new groups get one default history request
                // and no templates.
                historyRequests = new DatafeedHistoryRequest[]
                    {
                        DatafeedHistoryRequest.CreateDefault(Core)
                    };
            }

            // Paired with EndBatchOperation below, so all groups are added in one batch.
            host.BeginBatchOperation();
            // The name test is a case-sensitive Contains, so only lists whose name contains
            // "Forex" with that exact casing get a group.
            foreach (var instrumentsList in instLists.Values.Where(x => x.Name.Contains("Forex")))
            {
                // A group whose title already matches the list name is kept as it is. Removing it
                // from charts marks it as matched, so it is not closed later.
                var forexFind = charts.Find(g => g.ControlHost.Text == instrumentsList.Name);
                if (forexFind != null)
                {
                    charts.Remove(forexFind);
                    continue;
                }

                var forexGroup = gm.CreateListChartGroup(instrumentsList, historyRequests);
                if (chartTemplate != null)
                {
                    foreach (var child in forexGroup.Charts.ToArray())
                        child.ApplyTemplate(chartTemplate);
                }

                if (watchTemplate != null)
                    forexGroup.Watch.ApplyTemplate(watchTemplate);

                // Selects the list's first instrument, or null when the list is empty, and the
                // group is then set to that instrument.
                forexGroup.Watch.SelectedInstrument = instrumentsList.FirstOrDefault();
                forexGroup.SetInstrument(forexGroup.Watch.SelectedInstrument, forexGroup.Watch);

                host.AddControl(forexGroup, instrumentsList.Name, instrumentsList.Name, index);
            }

            // After the loop, charts holds only the groups that matched no Forex list; those are
            // the ones closed below.
            host.EndBatchOperation();

            //CLOSE REMAINING
            for (int x = 0; x < charts.Count; x--, x++)
            {
                charts[x].ControlHost.Close();
                charts.RemoveAt(x);
            }

            _apiLog.Trace("Saving new workspace state for broker...");
            // The result of saving the host is passed with the feed name to Save2Stream, which
            // stores it under the full workspace name.
            var type = workspaceManager.Save(host);
            var feedName = MT5Constants.FeedName;
            workspaceManager.Save2Stream(type, feedName, workspaceNameFull);
            _apiLog.Trace("Workspace state saved.");
        }

        /// <summary>
        /// Sends the expert start failure through the throttled OnLimitsOverflow instead of showing
        /// a dialog directly.
        /// </summary>
        private void MtAlroniaClientOnStartEAError(object sender, EventArgs e)
        {
            _apiLog.Trace("Cannot start expert. Maximum number of open charts in MT5 exceeded.");
            OnLimitsOverflow();
        }

        /// <summary>
        /// The first call always reports, because the flag is still 0. Each later call swaps in the
        /// current time and reports only if at least LimitsOverflowMinPeriodicity milliseconds have
        /// passed since the previously stored time. For example, with a 5000 ms period and calls at
        /// 0 s, 3 s and 7 s, the calls at 0 s and 7 s report, since 7 - 3 = 4 s is under the
        /// period.
        /// </summary>
        private void OnLimitsOverflow()
        {
            var nowTime = DateTime.UtcNow;
            if (Interlocked.Exchange(ref _limitsOverflowOccurred, 1) == 1
                && (nowTime - new DateTime(Interlocked.Exchange(ref _lastLimitsOverflowOccurredDt, nowTime.Ticks))).TotalMilliseconds < Core.Settings.LimitsOverflowMinPeriodicity)
                return;

            Interlocked.Exchange(ref _lastLimitsOverflowOccurredDt, nowTime.Ticks);
            ShowLimitsOverflow(string.Empty);
        }

        public void ShowLimitsOverflow(string details)
        {
            // Overflows are dropped unless the feed is Connected, although OnLimitsOverflow has
            // already updated its timestamp by then.
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
                return;

            string message = GetLimitsOverflowMessage(details);

            // Newlines are replaced with spaces so the message fits on one log line, while the
            // dialog keeps its line breaks.
            Core.Log.Info(InfoLogLevel.Error, Name, message.Replace(Environment.NewLine, " "));
            ControlsHelper.InvokeOnUiIfRequired(Core.GuiManager, gm => GUIHelper.ShowWarningDialog(gm.MainWindow, message));
        }

        private string GetLimitsOverflowMessage(string details)
        {
            string message = string.Format(Resources.Str_RealTimeOverflow, AccountConnection.ConnectionName);
            // Details go after a blank line; for example, message "M" with details "D" becomes
            // "M", two newlines, then "D".
            if (!string.IsNullOrEmpty(details))
                message = string.Format("{0}{1}{1}{2}", message, Environment.NewLine, details);

            return message;
        }

        /// <summary>
        /// Retries the service connection until it is connected or the counter passes zero, which
        /// means maxAttemts + 1 tries in all. It returns normally in both cases, so callers must
        /// check ConnectionState themselves.
        /// </summary>
        private async Task ConnectToTelteNor(AlroniaCancellationToken cancellationToken, bool newInstanceRunned, int maxAttemts)
        {
            /*for connection to mt5 terminal we are using ConnectAsync but here we don't have starter that exits
            when connection be done, so we should try connect to terminal until successful response or until 
            number of attempts exhaust*/
            int attempts = maxAttemts;
            if (newInstanceRunned)
            {
                _apiLog.Trace("New instance of MT5 opened, so waiting for about 10 secs.");
                await Task.Delay(10000).ConfigureAwait(false);
            }

            _mtAlroniaClient = new Mt5ConnectorServiceClient();
            do
            {
                // The first try runs at once unless a new terminal was just started. Every later
                // try waits 2 s, then for the terminal to respond if one is tracked, then on the
                // cancellation token for up to 500 ms.
                if (attempts < maxAttemts || newInstanceRunned)
                {
                    await Task.Delay(2000).ConfigureAwait(false);

                    if (_terminal != null)
                    {
                        _apiLog.Trace("Waiting for MT5 terminal to respond...");
                        _terminal.WaitForRespond();
                    }

                    cancellationToken.WaitOne(500);
                }

                try
                {
                    _apiLog.Trace("Connecting to ConnectionService [host={0}, port={1}]...", MTAlroniaConnectorHost, MTAlroniaConnectorPort);
                    await _mtAlroniaClient.ConnectAsync(MTAlroniaConnectorHost, MTAlroniaConnectorPort).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // The counter in the message counts up from 0; with 5 attempts, the first
                    // failure logs "0/5" and the sixth logs "5/5".
                    _apiLog.TraceWithDumper($"Connect to ConnectionService {maxAttemts - attempts}/{maxAttemts} failed {{0}}.", ex);
                }

                if (_mtAlroniaClient.ConnectionState == Mt5ConnectionState.Connected)
                    break;
            } while (--attempts >= 0);
        }

        /// <summary>
        /// Uses the same retry pattern as ConnectToTelteNor, with a 1 s pause between tries and up
        /// to maxAttemts + 1 tries. It attaches the expert handlers only when the final connection
        /// check passes.
        /// </summary>
        private async Task ConnectToExperts(AlroniaCancellationToken cancellationToken, bool newInstanceRunned, int maxAttemts)
        {
            _mtApiClient = new MtApi5Client();

            int attempts = maxAttemts;
            do
            {
                if (attempts < maxAttemts || newInstanceRunned)
                {
                    await Task.Delay(1000).ConfigureAwait(false);
                    cancellationToken.WaitOne(500);
                }

                try
                {
                    _apiLog.Trace("Connecting to MtApi5 expert [host={0}, port={1}]...", MTAlroniaConnectorHost, MT5ConnectorPort);
                    await _mtApiClient.ConnectAsync(MTAlroniaConnectorHost, MT5ConnectorPort).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    _apiLog.TraceWithDumper($"Connect to MtApi5 expert {maxAttemts - attempts}/{maxAttemts} failed {{0}}.", ex);
                }

                if (_mtApiClient == null || _mtApiClient.ConnectionState == Mt5ConnectionState.Connected)
                    break;
            } while (--attempts >= 0);

            if (CheckExpertClientConnection())
            { 
                _mtApiClient.ConnectionStateChanged += OnMtApiClientConnectionStateChanged;
                _mtApiClient.ExpertClosed += OnMtApiClientExpertClosed;

                _mtApiClient.QuoteAdded += OnMtApiClientQuoteAdded;
                _mtApiClient.QuoteRemoved += OnMtApiClientQuoteRemoved;
                _mtApiClient.QuoteUpdate += OnMtApiClientQuoteUpdate;

                // Account, position, execution and order events are wired only for the active
                // broker connection; a connection used just as a data feed gets quotes, book and
                // history events only.
                if (AccountConnection.IsActiveBroker)
                {
                    _mtApiClient.OnAccountChanged += OnMtApiClientOnAccountChanged;
                    _mtApiClient.OnPositionChanged += OnMtApiClientOnPositionChanged;
                    _mtApiClient.OnExecution += OnMtApiClientOnExecution;

                    _mtApiClient.OnOrderChanged += OnMtApiClientOnOrderChanged;
                    _mtApiClient.SendOrderResult += OnMtApiClientSendOrderResult;
                }

                _mtApiClient.OnBookEvent += OnMtApiClientOnBookEvent;

                _mtApiClient.CopyRatesResult += OnMtApiClientCopyRatesResult;
                _mtApiClient.CopyTicksResult += OnMtApiClientCopyTicksResult;
                _mtApiClient.CopyRatesResultEvent += OnMtApiClientCopyRatesResultEvent;

                // Raised once by hand so the current connected state is handled as if the event
                // had fired: the service handler turns the feed Connected, then the expert handler
                // runs its connect steps.
                OnMtAlroniaClientConnectionStateChanged(_mtApiClient, new Mt5ConnectionEventArgs(_mtApiClient.ConnectionState, string.Empty));
                OnMtApiClientConnectionStateChanged(_mtApiClient, new Mt5ConnectionEventArgs(_mtApiClient.ConnectionState, string.Empty));
            }
        }
    }
}
