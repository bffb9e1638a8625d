using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Core.Plugins;
using ValbeZa.Core.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Archivators;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Dispatchers;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;
using ValbeZa.Plugins.StartupTasksScheduler;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TimeFrames;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.Core
{
    /// <summary>
    /// The core handed to every plug-in as ICore: it runs the start (command line, configuration, settings,
    /// licence, system time, main plug-ins, personal plug-ins, start-up tasks and packages), exposes the
    /// built-in managers found among the loaded plug-ins and runs the GUI until it closes.
    /// </summary>
    public partial class ACore : ICore, ITracer, IApplication
    {
        /// <summary>
        /// Main plug-ins are the ValbeZa.*.dll files of the installation directory.
        /// </summary>
        private const string MainPluginsFilesPattern = "ValbeZa.*.dll";

        /// <summary>
        /// The ValmeTor strategy add-on beside them holds a main plug-in too, which offers the add-on's chart pad.
        /// </summary>
        private const string ValmeTorStrategyPluginFile = "ValmeTor.Silver.dll";

        /// <summary>
        /// A clock further than this from the time server's is warned of at the start.
        /// </summary>
        private static readonly TimeSpan MaxSystemTimeBias = TimeSpan.FromSeconds(10);

        private readonly List<IPlugin> _plugins = new List<IPlugin>();
        private readonly CancellationTokenSource _applicationClose = new CancellationTokenSource();
        private readonly int _mainThreadId;
        private readonly uint _mainNativeThreadId;
        private readonly SynchronizationContext _mainContext;
        private readonly CommandLineArgs _commandLineArgs = new CommandLineArgs();
        private readonly CoreUnhandledExceptionHandler _exceptionHandler;
        private readonly AlroniaMainService.Service _session;
        private readonly ApplicationOneRunningCloudProvider _cloudLock;
        private readonly ApplicationOneRunningInstanceProvider _oneInstance = new ApplicationOneRunningInstanceProvider();
        private LocalIPC _localIpc;
        private readonly ConfigurationManager _configurationManager;
        private EnvironmentDescription.EnvironmentDescription _envDesc;
        private string _userDirectory;
        private string _dataDirectory;
        private bool _isFirstRun;
        private bool _isLoaded;
        private readonly SystemResourcesWarningHandler _systemResourcesWarningHandler;
        private readonly DNS.ValbeZaDnsResolver _dnsResolver = new DNS.ValbeZaDnsResolver();
        private readonly StatisticHandler.Handler _usageStatistics;

        public ACore()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
            _mainNativeThreadId = (uint)AppDomain.GetCurrentThreadId();
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            _mainContext = SynchronizationContext.Current;

            Core.Singleton = this;
            CoreInstanse.SetCore(this);

            _exceptionHandler = new CoreUnhandledExceptionHandler(this);
            _session = new AlroniaMainService.Service(this);
            _cloudLock = new ApplicationOneRunningCloudProvider(this);
            ConnectionManager = new ConnectionManager(_session);
            _configurationManager = new ConfigurationManager(this);
            SystemRegistry = new SystemRegistry();
            StartupTasksScheduler = new StartupTasksScheduler.Scheduler(this);
            JobsScheduler = new JobsScheduler();
            HttpRequestDispatchers = new HttpRequestDispatchers(this);
            InstallationDescription = new InstallationDescription(this);
            TimerService = new Timers.TimerService(this);
            Time = new Time(this);
            StringTemplater = new StringTemplater();
            Cache = new PermanentCache(this);
            WebResources = new WebResourcesProvider(this);
            WhiteLabelManager = new WhiteLabel.WhiteLabelManager(this);
            AssembliesProcessor = new AssembliesProcessor(this);
            FileSystem = new FileSystem();
            EmailSender = new EmailSender(this);
            _systemResourcesWarningHandler = new SystemResourcesWarningHandler(this);
            _usageStatistics = new StatisticHandler.Handler(this);
        }

        #region Start

        /// <summary>
        /// Runs the start in the order of the Str_Core_Loading_* steps.
        /// </summary>
        public virtual void Load(string[] args)
        {
            StartTime = DateTime.UtcNow;
            Progress(Resources.Str_Core_Initialization);
            _commandLineArgs.Parse(args ?? new string[0]);
            _exceptionHandler.Init();
            var userDirectory = _commandLineArgs.UserDirectory ?? InstallationHelper.GetUserDirectory();
            _isFirstRun = string.IsNullOrEmpty(userDirectory) || !Directory.Exists(userDirectory);
            _userDirectory = AppendSeparator(string.IsNullOrEmpty(userDirectory) ? DefaultDirectory("User") : userDirectory);
            _dataDirectory = AppendSeparator(_commandLineArgs.DataDirectory ?? InstallationHelper.GetDataDirectory() ?? DefaultDirectory("Data"));

            // One start per user directory (and user): a second one hands its command line to the first and ends.
            var instanceKey = Path.GetFullPath(_userDirectory);
            try
            {
                _oneInstance.SetUp(instanceKey);
            }
            catch (ApplicationOneRunningInstanceProvider.InstanceExistsException e)
            {
                if (_oneInstance.ShowExistingInstance())
                    throw new CloseApplicationException(e.Message);
            }

            if (!_cloudLock.CheckRunningOnCloud())
            {
                _oneInstance.Dispose();
                throw new CloseApplicationException(Resources.Str_MultiRunWarning);
            }

            Directory.CreateDirectory(_userDirectory);
            Directory.CreateDirectory(_dataDirectory);
            Directory.CreateDirectory(GetLogsDirectory());
            _localIpc = new LocalIPC(this, instanceKey);
            _localIpc.Init();
            ((IInitable)Cache).Init();
            _envDesc = new EnvironmentDescription.EnvironmentDescription(this);

            Progress(Resources.Str_Core_Loading_Configuration);
            LoadConfiguration();

            Progress(Resources.Str_Core_Loading_InitSettings);
            var mainPlugins = CreateMainPlugins();
            InitMainPlugin<ILog>(mainPlugins);
            InitMainPlugin<ILogManager>(mainPlugins);
            InitMainPlugin<ISettings>(mainPlugins);

            _usageStatistics.Init();
            Progress(Resources.Str_Core_Loading_LicenseValidation1);
            InitMainPlugin<ILicenseValidator>(mainPlugins);
            Progress(Resources.Str_Core_Loading_LicenseValidation2);
            CheckLicenseAsync().Wait();
            Session.RaiseFinalStatus();

            Progress(Resources.Str_Core_Loading_SystemTimeValidation);
            ValidateSystemTime();

            foreach (var plugin in mainPlugins.ToList())
            {
                Progress(string.Format(Resources.Str_Core_Loading_InitingMainPlugins_Format, plugin.Name));
                InitPlugin(plugin, mainPlugins);
            }

            CheckDuplicatedIds();
            GlobalFeatures.GlobalFreeFeaturesHolder.Register(this).ToList();

            foreach (var plugin in _plugins.ToList())
            {
                Progress(string.Format(Resources.Str_Core_Loading_LoadingMainPlugins_Format, plugin.Name));
                RunPluginStep(plugin, p => p.PreLoad());
            }

            foreach (var plugin in _plugins.ToList())
                RunPluginStep(plugin, p => p.Load());

            foreach (var plugin in _plugins.ToList())
            {
                Progress(string.Format(Resources.Str_Core_Loading_LoadedMainPlugins_Format, plugin.Name));
                RunPluginStep(plugin, p => p.Loaded());
            }

            LoadPersonalPlugins();

            Progress(Resources.Str_Core_Finishing);
            ((StartupTasksScheduler.Scheduler)StartupTasksScheduler).Load();
            _systemResourcesWarningHandler.Init();
            _dnsResolver.Init(this);
            Datafeeds.Attach(TradingManager);
            TimerService.StartTicking(TimerService.DefaultNonGuiNormalUpdateTimeout, CheckSystemResources);

            _isLoaded = true;
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the GUI; returns when its main window has closed, then unloads the plug-ins.
        /// </summary>
        public virtual void Run()
        {
            var guiManager = GuiManager;
            if (guiManager == null)
                throw new InvalidOperationException("No GUI manager plug-in has been loaded.");

            try
            {
                guiManager.Run();
            }
            finally
            {
                Unload();
            }
        }

        private void Unload()
        {
            // The single-instance guard goes first: the session's disconnect below can block for a minute,
            // and a start made meanwhile would hand its command line to this closing instance.
            _localIpc?.Dispose();
            _oneInstance.Dispose();
            Session.RaiseDisconnectRequest();
            _applicationClose.Cancel();
            ClosingComponents?.Invoke(this, new ClosingEventArgs());

            foreach (var plugin in _plugins.AsEnumerable().Reverse().ToList())
                RunPluginStep(plugin, p => p.PreUnload(), false);

            foreach (var plugin in _plugins.AsEnumerable().Reverse().ToList())
                RunPluginStep(plugin, p => p.Unload(), false);

            TimerService.StopTicking(TimerService.DefaultNonGuiNormalUpdateTimeout, CheckSystemResources);
            _systemResourcesWarningHandler.Dispose();
            _dnsResolver.Unload();
            _configurationManager.Dispose();
            _session.Disconnect();
            ((IDisposable)_envDesc?.NetworkStatus)?.Dispose();
            _envDesc?.Dispose();
            _cloudLock.Dispose();
            JobsScheduler.Dispose();
            ((IDisposable)TimerService).Dispose();
            if (_restartAfterUnload)
                RestartProcess();
        }

        private void CheckSystemResources(ITimerService scheduler, int timeout, object state)
        {
            SystemResourcesManager.CheckMemory(this);
        }

        private void LoadConfiguration()
        {
            Directory.CreateDirectory(Core.CurrentDataDirectory + Core.ConfigPath);
            _configurationManager.Init();
        }

        private List<IPlugin> CreateMainPlugins()
        {
            var plugins = new List<IPlugin>();

            foreach (var file in Directory.GetFiles(InstallDir, MainPluginsFilesPattern).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Concat(Directory.GetFiles(InstallDir, ValmeTorStrategyPluginFile)))
            {
                Progress(string.Format(Resources.Str_Core_Loading_LoadingMainPluginsFile_Format, Path.GetFileName(file)));
                try
                {
                    foreach (var plugin in GlobalHelper.GetObjectsByInterface<IPlugin>(this, file))
                    {
                        Progress(string.Format(Resources.Str_Core_Loading_PreLoadingMainPlugins_Format, plugin.Name));
                        plugin.PreInit();
                        plugins.Add(plugin);
                    }
                }
                catch (Exception e)
                {
                    ReportPluginError(Path.GetFileName(file), e);
                }
            }

            return plugins;
        }

        /// <summary>
        /// Inits the main plug-in implementing T ahead of the others, so the services it gives are
        /// there for them.
        /// </summary>
        private void InitMainPlugin<T>(List<IPlugin> mainPlugins)
        {
            foreach (var plugin in mainPlugins.Where(p => p is T).ToList())
                InitPlugin(plugin, mainPlugins);
        }

        private void InitPlugin(IPlugin plugin, List<IPlugin> mainPlugins)
        {
            mainPlugins.Remove(plugin);
            try
            {
                plugin.Init(this);
                _plugins.Add(plugin);
            }
            catch (Exception e)
            {
                ReportPluginError(plugin.Name ?? plugin.GetType().FullName, e);
            }
        }

        /// <summary>
        /// A plug-in failing a step is reported and, while loading, dropped.
        /// </summary>
        private void RunPluginStep(IPlugin plugin, Action<IPlugin> step, bool dropOnError = true)
        {
            try
            {
                step(plugin);
            }
            catch (Exception e)
            {
                ReportPluginError(plugin.Name ?? plugin.GetType().FullName, e);
                if (dropOnError)
                    _plugins.Remove(plugin);
            }
        }

        private void CheckDuplicatedIds()
        {
            if (_plugins.GroupBy(p => p.Id).Any(g => g.Count() > 1))
                throw new CloseApplicationException(Resources.Core_Two_or_more_plugins_with_the_same_Id_exists__Reinstallation_of_application_should_resolve_the_problem__If_not_please_write_to_support_);
        }

        private void LoadPersonalPlugins()
        {
            IEnumerable<Exception> exceptions;
            var plugins = new PluginManager(this).GetPlugins(
                (displayName, shortName) => Progress(string.Format(Resources.Str_Core_Loading_LoadingAddtPluginsFiles_Format, displayName, shortName)),
                out exceptions);

            foreach (var plugin in plugins)
            {
                _plugins.Add(plugin);
                RunPluginStep(plugin, p => p.PreLoad());
                RunPluginStep(plugin, p => p.Load());
                RunPluginStep(plugin, p => p.Loaded());
            }
        }

        /// <summary>
        /// The clock is checked against the time of the last start; a clock set back is warned of.
        /// </summary>
        private void ValidateSystemTime()
        {
            const string lastStartValueName = "LastStartUtc";
            var now = DateTime.UtcNow;
            var saved = SystemRegistry.GetValueInDefaultDir(lastStartValueName, null) as string;
            DateTime lastStart;

            if (saved != null && DateTime.TryParse(saved, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out lastStart) && lastStart > now)
                Log?.Info(InfoLogLevel.Warning, "Core", Resources.Str_Core_SystemClockChangedWarning ?? "System clock changed");

            SystemRegistry.SetValueInDefaultDir(lastStartValueName, now.ToString("o"));

            // The clock against the time server its NtpServer setting names: a bias past the limit
            // is warned of, with the time-bias window unless the error prompts are off.
            NtpAccessor.NetworkTime networkTime;
            try
            {
                networkTime = NtpAccessor.GetNetworkTime();
            }
            catch (Exception e)
            {
                Log?.Info(InfoLogLevel.Warning, "Core", "The time server can't be asked ({0})", e.Message);
                return;
            }

            SystemTimeBias = DateTime.UtcNow - networkTime.GetUtcNow();
            if (SystemTimeBias.Value.Duration() < MaxSystemTimeBias)
                return;

            Log?.Info(InfoLogLevel.Warning, "Core", "{0}", Controls.FrmTimeBias.FormatTimeSpan((int)SystemTimeBias.Value.TotalMilliseconds));
            if (!_commandLineArgs.NoErrors)
                using (var form = new Controls.FrmTimeBias(networkTime))
                    form.ShowDialog();
        }

        /// <summary>
        /// The clock's offset from the time server found by the system-time validation step (positive:
        /// ahead); null when the server could not be asked.
        /// </summary>
        public TimeSpan? SystemTimeBias { get; private set; }

        private void ReportPluginError(string name, Exception e)
        {
            Trace.WriteLine("Plug-in " + name + ": " + e);
            Log?.InfoException("Core", name, e);
        }

        private void Progress(string text)
        {
            Trace.WriteLine(text);
            Log?.Info(InfoLogLevel.Info, "Core", "{0}", text);
            SplashWindow?.UpdateLoadingStatus(SplashWindow.LoadingProgress, text);
        }

        private static string DefaultDirectory(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), InstallationHelper.ValbeZaName, name);
        }

        private static string AppendSeparator(string directory)
        {
            return directory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? directory : directory + Path.DirectorySeparatorChar;
        }

        #endregion

        #region Services

        public ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentDescription EnvDesc { get { return _envDesc; } }

        public IInstallationDescription InstallationDescription { get; private set; }

        /// <summary>
        /// None until the licence has been validated; Free while it is refused or can't be checked.
        /// </summary>
        public CoreType CoreType { get; private set; } = CoreType.None;

        public string Description
        {
            get { return InstallationHelper.ValbeZaName + " " + typeof(ACore).Assembly.GetName().Version; }
        }

        public string InstallDir
        {
            // The code base, not the location, so a shadow-copied core still finds the installation.
            get { return Path.GetDirectoryName(new Uri(typeof(ACore).Assembly.CodeBase).LocalPath); }
        }

        public CancellationToken ApplicationCloseToken { get { return _applicationClose.Token; } }

        public IMessageHandler MessageHandler { get { return _session; } }

        public ILog Log { get { return GetPlugin<ILog>(); } }

        public void LogException(string message, Exception ex, ValbeZa.Plugins.User.ExceptionType type)
        {
            Log?.InfoException("Core", message, ex);
        }

        public DateTime StartTime { get; private set; }

        public long GetUsedMemory()
        {
            using (var process = Process.GetCurrentProcess())
                return process.WorkingSet64;
        }

        public ILogManager LogManager { get { return GetPlugin<ILogManager>(); } }

        public ISettings Settings { get { return GetPlugin<ISettings>(); } }

        public IWatchManager WatchManager { get { return GetPlugin<IWatchManager>(); } }

        public IChartManager ChartManager { get { return GetPlugin<IChartManager>(); } }

        public IGuiManager GuiManager { get { return GetPlugin<IGuiManager>(); } }

        public IAccountManager AccountManager { get { return GetPlugin<IAccountManager>(); } }

        public IRealtimeManager RealtimeManager { get { return GetPlugin<IRealtimeManager>(); } }

        public INewsManager NewsManager { get { return GetPlugin<INewsManager>(); } }

        public IEnumerable<ITimeFrame> TimeFrames { get { return PreferenceManager?.ChartTimeFrames ?? Enumerable.Empty<TimeFrame>(); } }

        public TimeFrame DefaultTimeFrame { get { return PreferenceManager?.ChartTimeFrames?.FirstOrDefault() ?? (TimeFrame)ValbeZa.Plugins.TimeFrame.Day1; } }

        public IEnumerable<IDatafeedManager> DatafeedManagers { get { return _plugins.OfType<IDatafeedManager>().ToList(); } }

        public IDatafeedManager GetDatafeedManagerById(Guid id)
        {
            return DatafeedManagers.FirstOrDefault(m => m.Id == id);
        }

        public IAsyncOperationsManager AsyncOperationsManager { get { return GetPlugin<IAsyncOperationsManager>(); } }

        public IHistoryManager HistoryManager { get { return GetPlugin<IHistoryManager>(); } }

        public IBarsCache BarsCache { get { return GetPlugin<IBarsCache>(); } }

        public IWebTabManager WebTab { get { return GetPlugin<IWebTabManager>(); } }

        public ITradingManager TradingManager { get { return GetPlugin<ITradingManager>(); } }

        public IInstrumentManager InstrumentManager { get { return GetPlugin<IInstrumentManager>(); } }

        public IMarketplaceManager MarketplaceManager { get { return GetPlugin<IMarketplaceManager>(); } }

        public IPreferenceManager PreferenceManager { get { return GetPlugin<IPreferenceManager>(); } }

        public IApiManager ApiManager { get { return GetPlugin<IApiManager>(); } }

        public ITemplateManager TemplateManager { get { return GetPlugin<ITemplateManager>(); } }

        private MainMenuToolBar _toolBarManager;

        public MainMenuToolBar ToolBarManager { get { return _toolBarManager ?? (_toolBarManager = new MainMenuToolBar(this)); } }

        /// <summary>
        /// The program keeps one workspace, the main window's Default workspace.
        /// </summary>
        public WorkspaceContextManager ContextManager { get; } = new WorkspaceContextManager("Default");

        public IStrategyManager StrategyManager { get { return GetPlugin<IStrategyManager>(); } }

        public IKeyboardManager KeyboardManager { get { return GetPlugin<IKeyboardManager>(); } }

        public IAlertManager AlertManager { get { return GetPlugin<IAlertManager>(); } }

        public IEODScreener EODScreener { get { return GetPlugin<IEODScreener>(); } }

        public IHedgeEscortManager HedgeEscortManager { get { return GetPlugin<IHedgeEscortManager>(); } }

        public void OnFeatureAvailabilityChanged(object sender, FeatureAvailabilityEventArgs e)
        {
            Log?.Info(InfoLogLevel.Info, "Core", "{0}: feature {1} {2}", (sender as IPlugin)?.Name, e.FeatureId, e.IsAvailable ? "available" : "not available");
        }

        public ILicenseValidator LicenseValidator { get { return GetPlugin<ILicenseValidator>(); } }

        /// <summary>
        /// The user's licence key file lies in his user directory.
        /// </summary>
        public IUserHandler UserHandler { get { return new UserHandler(GetUserDirectory()); } }

        public bool IsFeatureSupported(string featureKey)
        {
            var validator = LicenseValidator;
            return validator != null && validator.IsToolAvailable(featureKey);
        }

        public IPackageManager PackageManager { get { return GetPlugin<IPackageManager>(); } }

        public IAlroniaMainService TelteNor { get { return _session; } }

        public ISocialNetworksManager SnManager { get { return GetPlugin<ISocialNetworksManager>(); } }

        public ILanguageManager LanguageManager { get { return GetPlugin<ILanguageManager>(); } }

        public IGuiComponentsGroupsManager GuiComponentsGroupsManager { get { return GetPlugin<IGuiComponentsGroupsManager>(); } }

        public ISoundsManager SoundsManager { get { return GetPlugin<ISoundsManager>(); } }

        public IWhiteLabelManager WhiteLabelManager { get; private set; }

        public IFeatureManager FeatureManager { get { return GetPlugin<IFeatureManager>(); } }

        public IMobileNotificationsManager MobileNotificationsManager { get { return GetPlugin<IMobileNotificationsManager>(); } }

        public IZendaRiaManager ZendaRiaManager { get { return GetPlugin<IZendaRiaManager>(); } }

        private ValbeZa.Plugins.ZendaRia.ZendaRiaDataService _zendaRiaDataService;

        public ValbeZa.Plugins.ZendaRia.ZendaRiaDataService ZendaRiaDataService { get { return _zendaRiaDataService ?? (_zendaRiaDataService = new ValbeZa.Plugins.ZendaRia.ZendaRiaDataService(this)); } }

        public IBackupManager BackupManager { get { return GetPlugin<IBackupManager>(); } }

        public IEducationManager EducationManager { get { return GetPlugin<IEducationManager>(); } }
        public IEducation Education { get { return GetPlugin<IEducation>(); } }

        public IVersionChecker VersionChecker { get { return GetPlugin<IVersionChecker>(); } }

        public IAssembliesProcessor AssembliesProcessor { get; private set; }

        public ITimerService TimerService { get; private set; }

        public IHttpRequestDispatchers HttpRequestDispatchers { get; private set; }

        public IStartupTasksScheduler StartupTasksScheduler { get; private set; }

        public ICoreFactory Factory { get; } = new Factory();

        public ICurrenciesFactorProvider CurrenciesFactorsProvider { get { return GetPlugin<ICurrenciesFactorProvider>(); } }

        public ITime Time { get; private set; }

        public IEmailSender EmailSender { get; private set; }

        public IFileSystem FileSystem { get; private set; }

        public ISystemRegistry SystemRegistry { get; private set; }

        public IStringTemplater StringTemplater { get; private set; }

        public bool IsLoaded { get { return _isLoaded; } }

        public IPermanentCache Cache { get; private set; }

        public IAdsManager AdsManager { get { return GetPlugin<IAdsManager>(); } }

        public IWebResourcesProvider WebResources { get; private set; }

        public ITimeFrameFactory TimeFrameFactory { get { return GetPlugin<ITimeFrameFactory>(); } }

        public IConfigurationManager ConfigurationManager { get { return _configurationManager; } }

        /// <summary>
        /// The connection to the main service, with the content requests of the core's own services.
        /// </summary>
        public ConnectionManager ConnectionManager { get; private set; }

        IConnectionManager ICore.ConnectionManager { get { return ConnectionManager; } }

        public ITracer Tracer { get { return this; } }

        public LicenseInfo LicenseInfo { get; set; }

        void ITracer.TraceException(Exception exception, string context)
        {
            Log?.InfoException("Core", context ?? exception.Message, exception);
        }

        public IJobsScheduler JobsScheduler { get; private set; }

        public ILocalIPC LocalIPC { get { return _localIpc; } }

        public IUsageStatistics UsageStatistics { get { return _usageStatistics; } }

        internal CoreDatafeeds Datafeeds { get; } = new CoreDatafeeds();

        public IxYardsManager zalveTroManager { get { return GetPlugin<IxYardsManager>(); } }

        public IBrowserComponentManager BrowserManager { get { return GetPlugin<IBrowserComponentManager>(); } }

        public event EventHandler Loaded;

        public event EventHandler<ClosingEventArgs> ClosingComponents;

        #endregion

        #region Plug-ins

        public IEnumerable<IPlugin> Plugins { get { return new CorePluginList(_plugins, new object[] { TimerService, _dnsResolver }); } }

        public T GetPluginByType<T>() where T : IPlugin
        {
            return _plugins.OfType<T>().FirstOrDefault();
        }

        public IPlugin GetPluginById(Guid id)
        {
            return _plugins.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// The types of the plug-in assemblies that are loaded.
        /// </summary>
        public IEnumerable<Type> GetDefinedTypes()
        {
            return _plugins.Select(p => p.GetType().Assembly).Distinct().SelectMany(GetLoadableTypes).ToList();
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private T GetPlugin<T>() where T : class
        {
            return _plugins.OfType<T>().FirstOrDefault();
        }

        public string GeneratePluginResourceUniqueId()
        {
            return Guid.NewGuid().ToString("N");
        }

        #endregion

        #region Command line, splash, restart and close

        public ICommandLineArgs CommandLineArgs { get { return _commandLineArgs; } }

        /// <summary>
        /// No splash window ships with the program: the start's progress goes to the trace.
        /// </summary>
        public void ShowSplash(SplashScreenParams @params)
        {
        }

        public void CloseSplashRequestWithWait()
        {
        }

        public void CloseSplash()
        {
        }

        public ISplashWindow SplashWindow { get { return null; } }

        public void RestartProcess()
        {
            var entry = Assembly.GetEntryAssembly();
            if (entry != null)
                Process.Start(entry.Location, string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\"")));
        }

        public void Restart(bool silent = false)
        {
            if (!silent && GuiManager != null && !GuiManager.RestartRequest())
                return;

            // The next start is made once this one has let go of its user directory (the end of Unload):
            // made while this one still closes, it would hand its command line over to this one and end.
            _restartAfterUnload = Close(CoreCloseMode.Default);
        }

        private bool _restartAfterUnload;

        public CommonUserSettings Common { get; } = new CommonUserSettings();

        public long GetCurrentMilliseconds()
        {
            return (long)(DateTime.UtcNow - StartTime).TotalMilliseconds;
        }

        public System.Windows.Forms.Form GetUiTopParent
        {
            get { return GuiManager?.MainWindow; }
        }

        public bool Close(CoreCloseMode mode)
        {
            if (mode == CoreCloseMode.Immediate)
                Environment.Exit(0);

            var mainWindow = GuiManager?.MainWindow;
            if (mainWindow == null || mainWindow.IsDisposed)
                return true;

            ExecuteInMainThread(() => { mainWindow.Close(); return 0; });

            return mainWindow.IsDisposed || !mainWindow.Visible;
        }

        #endregion

        #region Licence and servers

        /// <summary>
        /// Logs the main-service session in with the licence validator's activation key and this
        /// computer's id. The validator takes the licence of an accepted login; a login the service
        /// refuses, or a service that can't be reached, leaves the core Free.
        /// </summary>
        public Task CheckLicenseAsync(bool isCheckPackages = false)
        {
            return Task.Run(() =>
            {
                var validator = LicenseValidator;
                _session.Connect(validator?.ActivationKey, ComputerId);

                CoreType = _session.ConnectionStatus == TelteNorConnectionStatus.Connected && validator != null && validator.IsLicenseOnlineActivated
                    ? GetEdition(validator)
                    : CoreType.Free;
            });
        }

        private static CoreType GetEdition(ILicenseValidator validator)
        {
            if (validator.IsUniverse) return CoreType.Universe;
            if (validator.IsGalaxy) return CoreType.Galaxy;
            if (validator.IsAndromeda) return CoreType.Andromeda;
            if (validator.IsCentaurus) return CoreType.Centaurus;
            if (validator.IsDiscovery) return CoreType.Discovery;
            if (validator.IsMercury) return CoreType.Mercury;
            if (validator.IsMTLite) return CoreType.MTLite;
            return validator.IsBase ? CoreType.Base : CoreType.Free;
        }

        /// <summary>
        /// A server location is set per server type as a command line parameter (-p License=http://...).
        /// </summary>
        public string GetServerLocation(ValbeZaServerType type)
        {
            return _commandLineArgs.GetParameter(type.ToString());
        }

        public void SendEmailToSupport(string subject, string body, IEnumerable<Attachment> attachment = null, SupportEmailType supportType = SupportEmailType.Typical, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {
            var sender = EmailSender;
            if (sender == null)
            {
                completeCallback?.Invoke(new InvalidOperationException("No e-mail sender"));
                return;
            }

            sender.SendEmail(subject, body, attachment, null, null, new[] { Settings.GetSupportEmail(supportType) }, null, completeCallback, cancellationToken);
        }

        #endregion

        #region Directories and registry

        public string GetUserDirectory()
        {
            return _userDirectory;
        }

        public void SetUserDirectory(string dir)
        {
            InstallationHelper.SetUserDirectory(dir);
            _userDirectory = AppendSeparator(dir);
        }

        public string ApplicationDataPath { get { return GetDataDirectory(); } }

        public string Password { get { return ComputerId; } }

        private string ComputerId { get { return SystemRegistry.GetValueInDefaultDir(InstallationHelper.InstallIdValueName, null) as string ?? Environment.MachineName; } }

        public string GetDataDirectory()
        {
            return _dataDirectory;
        }

        public void SetDataDirectory(string dir)
        {
            InstallationHelper.SetDataDirectory(dir);
            _dataDirectory = AppendSeparator(dir);
        }

        public string GetLogsDirectory()
        {
            return Path.Combine(_userDirectory, "Logs");
        }

        public string RegistryUserBaseSettingsKeyName { get { return InstallationHelper.UserBaseSettingsKeyName; } }

        public string RegistryUserBaseSettingsKeyName4Wow64 { get { return InstallationHelper.UserBaseSettingsKeyName4Wow64; } }

        public string RegistryGlobalBaseSettingsKeyName { get { return InstallationHelper.GlobalBaseSettingsKeyName; } }

        public string RegistryGlobalBaseSettingsKeyNameWow64 { get { return InstallationHelper.GlobalBaseSettingsKeyNameWow64; } }

        public string RegistryBaseSettingsKeyPath { get { return InstallationHelper.BaseSettingsKeyPath; } }

        public string RegistryBaseSettingsKeyPath4Wow64 { get { return InstallationHelper.BaseSettingsKeyPath4Wow64; } }

        public bool IsMeetingClient { get { return false; } }

        public bool IsFirstRun()
        {
            return _isFirstRun;
        }

        public bool IsFirstRunEver()
        {
            return _isFirstRun && SystemRegistry.GetValueInDefaultDir(InstallationHelper.InstallIdValueName, null) == null;
        }

        #endregion

        #region Memory, exceptions and threads

        public void CollectMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public bool IsUnexpectedException(Exception ex)
        {
            return _exceptionHandler.IsUnexpectedException(ex);
        }

        public bool IsIgnoredException(Exception ex)
        {
            return _exceptionHandler.IsIgnoredException(ex);
        }

        public bool IsCurrentThreadMain()
        {
            return IsMainThread(Thread.CurrentThread.ManagedThreadId);
        }

        public bool IsMainThread(int managedId)
        {
            return managedId == _mainThreadId;
        }

        public bool IsMainThread(uint nativeId)
        {
            return nativeId == _mainNativeThreadId;
        }

        public T ExecuteInMainThread<T>(Func<T> func)
        {
            if (IsCurrentThreadMain())
                return func();

            var result = default(T);
            Exception error = null;
            _mainContext.Send(_ =>
            {
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }, null);

            if (error != null)
                throw error;

            return result;
        }

        #endregion
    }
}
