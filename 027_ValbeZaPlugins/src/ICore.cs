namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Net.Mail;
    using System.Threading;
    using System.Threading.Tasks;

    using ValbeZa.Plugins.TelteNor;
    using ValbeZa.Plugins.ValbeZaEnvironment;
    using ValbeZa.Plugins.Archivators;
    using ValbeZa.Plugins.Configuration;
    using ValbeZa.Plugins.Dispatchers;
    using ValbeZa.Plugins.Features;
    using ValbeZa.Plugins.JobsScheduling;
    using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;
    using ValbeZa.Plugins.StartupTasksScheduler;
    using ValbeZa.Plugins.TimeFrames;
    using ValbeZa.Plugins.Tasks;
    using ValbeZa.Plugins.ZendaRia;

    #endregion

    /// <summary>
    /// Root service locator handed to plug-ins; each property exposes one host subsystem, and the
    /// members below cover plug-in lookup, splash screen, restart, directories, registry keys and
    /// threading.
    /// </summary>
    public interface ICore
    {
        #region Public Properties

        /// <summary>
        /// EnvDesc.
        /// </summary>
        ValbeZaEnvironment.IEnvironmentDescription EnvDesc { get; }

        /// <summary>
        /// Gets the installation description.
        /// </summary>
        /// <value>The installation description.</value>
        IInstallationDescription InstallationDescription { get; }

        /// <summary>
        /// Describes core type and requirements to app.
        /// </summary>
        /// <value>The type of the core.</value>
        CoreType CoreType { get; }

        /// <summary>
        /// Describes core like application user w/ version and build number to it. 
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Path to installation directory where is applicaton situated.
        /// </summary>
        string InstallDir { get; }

        /// <summary>
        /// Cancellation source using for cancel any long winded task.
        /// When token signaled it means that need to prepare application for close
        /// </summary>
        CancellationToken ApplicationCloseToken { get; }

        /// <summary>
        /// Gets the log.
        /// </summary>
        ILog Log { get; }

        /// <summary>
        /// Writes an exception with its message to the log.
        /// </summary>
        void LogException(string message, Exception ex, User.ExceptionType type);

        /// <summary>
        /// The memory the program's process uses, in bytes.
        /// </summary>
        long GetUsedMemory();

        /// <summary>
        /// When the core started (UTC).
        /// </summary>
        DateTime StartTime { get; }

        /// <summary>
        /// Gets the log manager.
        /// </summary>
        ILogManager LogManager { get; }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        ISettings Settings { get; }

        /// <summary>
        /// Gets the watch manager.
        /// </summary>
        IWatchManager WatchManager { get; }

        /// <summary>
        /// Gets the chart manager.
        /// </summary>
        IChartManager ChartManager { get; }

        /// <summary>
        /// Gets the gui manager.
        /// </summary>
        IGuiManager GuiManager { get; }

        /// <summary>
        /// Gets the account manager.
        /// </summary>
        IAccountManager AccountManager { get; }

        /// <summary>
        /// Gets the realtime manager.
        /// </summary>
        IRealtimeManager RealtimeManager { get; }

        /// <summary>
        /// News manager; datafeeds supply individual news through IDatafeedNews.
        /// </summary>
        INewsManager NewsManager { get; }

        /// <summary>
        /// The time frames offered to the user (the chart time frames of the preferences).
        /// </summary>
        IEnumerable<ITimeFrame> TimeFrames { get; }

        /// <summary>
        /// Gets the datafeed managers.
        /// </summary>
        IEnumerable<IDatafeedManager> DatafeedManagers { get; }

        /// <summary>
        /// Looks up one datafeed manager among DatafeedManagers by id.
        /// </summary>
        IDatafeedManager GetDatafeedManagerById(Guid id);

        /// <summary>
        /// Gets the async update manager.
        /// </summary>
        IAsyncOperationsManager AsyncOperationsManager { get; }

        IHistoryManager HistoryManager { get; }

        /// <summary>
        /// The bars of the chart in front, or null when no chart is open.
        /// </summary>
        IBarsData BarsData { get; }

        /// <summary>
        /// The data series of BarsData that new requests and tools attach to.
        /// </summary>
        int DataSeriesToAttach { get; }

        /// <summary>
        /// The time of the bar at the index of the chart in front's main series; the current bar's
        /// time when there is no such bar.
        /// </summary>
        DateTime GetBarTime(ITimeFrame timeFrame, int barIndex);

        /// <summary>
        /// Instrument, time frame and bar type of the chart in front (null when none is open).
        /// </summary>
        IInstrument Instrument { get; }

        ITimeFrame TimeFrame { get; }

        /// <summary>
        /// The time frame editors start with: the first of the preferences' chart time frames, else one day.
        /// </summary>
        TimeFrame DefaultTimeFrame { get; }

        string BarType { get; }

        IBarsCache BarsCache { get; }

        /// <summary>
        /// Gets the web tab.
        /// </summary>
        IWebTabManager WebTab { get; }

        /// <summary>
        /// Gets the trading manager.
        /// </summary>
        ITradingManager TradingManager { get; }

        /// <summary>
        /// Gets the instrument manager.
        /// </summary>
        IInstrumentManager InstrumentManager { get; }

        /// <summary>
        /// Gets the marketplace manager.
        /// </summary>
        IMarketplaceManager MarketplaceManager { get; }

        /// <summary>
        /// Gets the preference manager.
        /// </summary>
        IPreferenceManager PreferenceManager { get; }

        /// <summary>
        /// Gets the API manager.
        /// </summary>
        IApiManager ApiManager { get; }

        /// <summary>
        /// Gets the template manager.
        /// </summary>
        ITemplateManager TemplateManager { get; }

        /// <summary>
        /// The main window's menus, where plug-ins add their tool entries.
        /// </summary>
        MainMenuToolBar ToolBarManager { get; }

        /// <summary>
        /// The active workspace, which new windows are bound to.
        /// </summary>
        WorkspaceContextManager ContextManager { get; }

        /// <summary>
        /// Strategy manager.
        /// </summary>
        IStrategyManager StrategyManager { get; }

        /// <summary>
        /// Gets the keyboard manager.
        /// </summary>
        IKeyboardManager KeyboardManager { get; }

        /// <summary>
        /// Gets the alert manager.
        /// </summary>
        IAlertManager AlertManager { get; }

        /// <summary>
        /// Gets the EOD screener.
        /// </summary>
        IEODScreener EODScreener { get; }

        /// <summary>
        /// Gets the hedge machine.
        /// </summary>
        IHedgeEscortManager HedgeEscortManager { get; }

        /// <summary>
        /// A plug-in tells the core that one of its features became available or not.
        /// </summary>
        void OnFeatureAvailabilityChanged(object sender, ValbeZa.Plugins.Features.FeatureAvailabilityEventArgs e);

        ILicenseValidator LicenseValidator { get; }

        /// <summary>
        /// Gets the user handler (the current user's key file).
        /// </summary>
        IUserHandler UserHandler { get; }

        IPackageManager PackageManager { get; }

        /// <summary>
        /// Gets the web service.
        /// </summary>
        IAlroniaMainService TelteNor { get; }

        /// <summary>
        /// The server's messages (the main-service session keeps them).
        /// </summary>
        IMessageHandler MessageHandler { get; }

        ISocialNetworksManager SnManager { get; }

        ILanguageManager LanguageManager { get; }

        IGuiComponentsGroupsManager GuiComponentsGroupsManager { get; }

        ISoundsManager SoundsManager { get; }

        IWhiteLabelManager WhiteLabelManager { get; }

        IFeatureManager FeatureManager { get; }

        /// <summary>
        /// Whether the licence offers the feature of the key (one of the licence's available tools).
        /// </summary>
        bool IsFeatureSupported(string featureKey);

        IMobileNotificationsManager MobileNotificationsManager { get; }

        IZendaRiaManager ZendaRiaManager { get; }

        /// <summary>
        /// The community's data on the trading shared into it: how shared orders changed since.
        /// </summary>
        ValbeZa.Plugins.ZendaRia.ZendaRiaDataService ZendaRiaDataService { get; }

        IBackupManager BackupManager { get; }

        IEducationManager EducationManager { get; }

        /// <summary>
        /// The plug-in that shows each window's education guide; null when none is loaded.
        /// </summary>
        IEducation Education { get; }

        IVersionChecker VersionChecker { get; }

        IAssembliesProcessor AssembliesProcessor { get; }

        ITimerService TimerService { get; }

        /// <summary>
        /// The main window's toolbar, periodic jobs registered by name, installed services, the toolkit's current
        /// workspace, time-zone look-ups and logged alerts.
        /// </summary>
        IToolbarManager ToolbarManager { get; }
        IThreadsManager ThreadsManager { get; }
        ICoreServices Services { get; }
        IToolkitLoader ToolkitLoader { get; }
        ILegacy Legacy { get; }
        IOkAlerts OkAlerts { get; }
        IPlatformEventHandler PlatformEventHandler { get; }

        /// <summary>
        /// Logs the message at its weight; with showIt the main window also shows it.
        /// </summary>
        void Message(CoreMessage message, bool showIt);

        /// <summary>
        /// Used when client need to send http(s) request through proxy\security-provider\etc.
        /// </summary>
        IHttpRequestDispatchers HttpRequestDispatchers { get; }

        IStartupTasksScheduler StartupTasksScheduler { get; }

        /// <summary>
        /// Factory for new helper objects such as archivators.
        /// </summary>
        ICoreFactory Factory { get; }

        /// <summary>
        /// Converting price to main currency
        /// </summary>
        ICurrenciesFactorProvider CurrenciesFactorsProvider { get; }

        /// <summary>
        /// Time source for the application; prefer it to reading the system clock directly.
        /// </summary>
        ITime Time { get; }

        IEmailSender EmailSender { get; }

        IFileSystem FileSystem { get; }

        ISystemRegistry SystemRegistry { get; }

        IStringTemplater StringTemplater { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is loaded.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is loaded; otherwise, <c>false</c>.
        /// </value>
        bool IsLoaded { get; }

        /// <summary>
        /// user plugin cache
        /// </summary>
        IPermanentCache Cache { get; }

        IAdsManager AdsManager { get; }

        IWebResourcesProvider WebResources { get; }

        /// <summary>
        /// Time frame factory to create <see cref="TimeFrame"/>
        /// Using it better than call <see cref="TimeFrame.Create"/>
        /// because:
        /// 1. << Save to Cache implementation
        /// 2. << Fault tolerant expcetion approach
        /// </summary>
        ITimeFrameFactory TimeFrameFactory { get; }

        /// <summary>
        /// Same configuration service described by IConfigurationManager.
        /// </summary>
        IConfigurationManager ConfigurationManager { get; }

        /// <summary>
        /// The connection to the main service that the configuration is fetched through.
        /// </summary>
        IConnectionManager ConnectionManager { get; }

        ITracer Tracer { get; }

        /// <summary>
        /// The licences on offer, as the last client configuration gave them.
        /// </summary>
        LicenseInfo LicenseInfo { get; set; }

        IJobsScheduler JobsScheduler { get; }

        ILocalIPC LocalIPC { get; }

        IUsageStatistics UsageStatistics { get; }

        IxYardsManager zalveTroManager { get; }

        IBrowserComponentManager BrowserManager { get; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [loaded].
        /// </summary>
        event EventHandler Loaded;

        /// <summary>
        /// Occurs when the core starts closing, before its plug-ins unload, so open components can stop their work.
        /// </summary>
        event EventHandler<ClosingEventArgs> ClosingComponents;

        #endregion

        /// <summary>
        /// Gets all the custom plugins.
        /// </summary>
        IEnumerable<IPlugin> Plugins { get; }

        /// <summary>
        /// Gets a plugin of the specified type. Only used by the main application
        /// </summary>
        /// <typeparam name="T">Type of the plugin to get.</typeparam>
        /// <returns>Plugin instance of the specified type.</returns>
        T GetPluginByType<T>()
            where T : IPlugin;

        /// <summary>
        /// Gets a plugin by id. Only use by main application.s
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        IPlugin GetPluginById(Guid id);

        /// <summary>
        /// Types the host has registered for plug-in use.
        /// </summary>
        IEnumerable<Type> GetDefinedTypes();

        ICommandLineArgs CommandLineArgs { get; }

        /// <summary>
        /// The splash screen is driven through ShowSplash, CloseSplashRequestWithWait and
        /// CloseSplash, and can be reached while open through SplashWindow.
        /// </summary>
        void ShowSplash(SplashScreenParams @params);

        /// <summary>
        /// Closes the splash request with wait.
        /// </summary>
        void CloseSplashRequestWithWait();

        void CloseSplash();

        ISplashWindow SplashWindow { get; }

        void RestartProcess();

        /// <summary>
        /// With silent set to true, the restart runs without asking the user.
        /// </summary>
        void Restart(bool silent = false);

        /// <summary>
        /// Returns false when the close did not take place.
        /// </summary>
        bool Close(CoreCloseMode mode);

        /// <summary>
        /// Set isCheckPackages to true to validate installed packages as well as the license.
        /// </summary>
        Task CheckLicenseAsync(bool isCheckPackages = false);

        string GeneratePluginResourceUniqueId();

        /// <summary>
        /// Only subject and body are required; completeCallback receives the exception on failure.
        /// </summary>
        void SendEmailToSupport
            (string subject,
             string body,
             IEnumerable<Attachment> attachment = null,
             SupportEmailType supportType = SupportEmailType.Typical,
             Action<Exception> completeCallback = null,
             AlroniaCancellationToken cancellationToken = null);

        string GetServerLocation(ValbeZaServerType type);

        /// <summary>
        /// Gets a directory informaton where settings are stored based on -UserDirectory=somedir startup parameter.
        /// If it is not defined than "SomeDir\User" is returned.
        /// </summary>
        /// <returns></returns>
        string GetUserDirectory();

        /// <summary>
        /// Overrides the user directory that GetUserDirectory returns.
        /// </summary>
        void SetUserDirectory(string dir);

        string GetDataDirectory();

        void SetDataDirectory(string dir);

        /// <summary>
        /// The directory the core keeps its own data in (the data directory), e.g. the server messages' store.
        /// </summary>
        string ApplicationDataPath { get; }

        /// <summary>
        /// The password of the core's encrypted local stores: this installation's id.
        /// </summary>
        string Password { get; }

        IAuthentication Authentication { get; }

        IEventManager EventManager { get; }

        /// <summary>
        /// The program's part of the client configuration (ConfigurationManager).
        /// </summary>
        IValbeZaOptions Options { get; }

        IValbeZaInfo ValbeZaInfo { get; }

        IStorage Storage { get; }

        /// <summary>
        /// Get application log directory
        /// </summary>
        /// <returns></returns>
        string GetLogsDirectory();

        /// <summary>
        /// Registry key names and paths for settings; the Wow64 variants address the 32-bit
        /// registry view on 64-bit Windows.
        /// </summary>
        string RegistryUserBaseSettingsKeyName { get; }

        string RegistryUserBaseSettingsKeyName4Wow64 { get; }

        string RegistryGlobalBaseSettingsKeyName { get; }

        string RegistryGlobalBaseSettingsKeyNameWow64 { get; }

        string RegistryBaseSettingsKeyPath { get; }

        string RegistryBaseSettingsKeyPath4Wow64 { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is meeting client.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is meeting client; otherwise, <c>false</c>.
        /// </value>
        bool IsMeetingClient { get; }

        /// <summary>
        /// IsFirstRun is for this installation or user; IsFirstRunEver is for the machine as a
        /// whole.
        /// </summary>
        bool IsFirstRun();

        bool IsFirstRunEver();

        void CollectMemory();

        /// <summary>
        /// Is exception "unexpected" meaning it could help us evaluate the quality of our app.
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        bool IsUnexpectedException(Exception ex);


        /// <summary>
        /// Is exception "ignored" meaning can be drop
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        bool IsIgnoredException(Exception ex);

        /// <summary>
        /// Main thread means the thread on which ICore was created; the overloads take a managed
        /// thread id or a native one.
        /// </summary>
        bool IsCurrentThreadMain();

        bool IsMainThread(int managedId);

        bool IsMainThread(uint nativeId);

        /// <summary>
        /// Executes the function in main thread (where ICore itself was created)
        /// If current thread is main processing starts immediately in the same thread
        /// otherwise thread will be blocked until main thread would take execution task from and execute it on it's own (main)
        /// thread
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="func"></param>
        /// <returns></returns>
        T ExecuteInMainThread<T>(Func<T> func);

        /// <summary>
        /// Milliseconds on the core's clock, counted from the core's start.
        /// </summary>
        long GetCurrentMilliseconds();

        /// <summary>
        /// The top window of the user interface (the main window), or null before the GUI is up.
        /// </summary>
        System.Windows.Forms.Form GetUiTopParent { get; }

        /// <summary>
        /// The user's settings shared by all parts.
        /// </summary>
        CommonUserSettings Common { get; }
    }
}
