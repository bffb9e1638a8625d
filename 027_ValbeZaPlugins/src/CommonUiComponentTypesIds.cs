/*
 * Holds the fixed string ids for user interface component types, grouped by feature area, so other
 * code can name a component type by a shared constant instead of a literal. Each member is a
 * public const string, so C# copies its value into every assembly that compiles against it, and an
 * edited value reaches such callers only after they are rebuilt. No two constants share a value,
 * so each id leads back to exactly one name. Names and values do not always match, and the value,
 * not the name, is what callers receive.
 */
namespace ValbeZa.Plugins
{
    /// <summary>
    /// Static and stateless, so there is nothing to create or set up. A new id is one more const
    /// field whose value no other field uses.
    /// </summary>
    public static class CommonUiComponentTypesIds
    {
        /// <summary>
        /// The value "ChartManager_Chart" is also the start of the toolbar value
        /// "ChartManager_Chart_Toolbar", so only a whole-string comparison tells these two ids
        /// apart.
        /// </summary>
        public const string ChartManagerSingleChart = "ChartManager_Chart";
        public const string ChartManagerSingleChartGroup = "ChartManager_SingleChartGroup";
        public const string ChartManagerListChartGroup = "ChartManager_ListChartGroup";
        public const string ChartManagerTabChartGroup = "ChartManager_TabChartGroup";

        /// <summary>
        /// The gallery ids follow the single, list and tab pattern of the group ids above, plus a
        /// ForInstrumentList variant; each value repeats its name after the "ChartManager_" prefix.
        /// </summary>
        public const string ChartManagerSingleChartGalery = "ChartManager_SingleChartGalery";
        public const string ChartManagerListChartGalery = "ChartManager_ListChartGalery";
        public const string ChartManagerTabChartGalery = "ChartManager_TabChartGalery";
        public const string ChartManagerSingleChartGaleryForInstrumentList = "ChartManager_SingleChartGaleryForInstrumentList";

        /// <summary>
        /// These two names carry the ChartManager prefix but their values do not, unlike every
        /// other id in the chart group.
        /// </summary>
        public const string ChartManagerDynamicScanner = "DynamicScanner";
        public const string ChartManagerSocialTradingParameters = "SocialTradingParameters";


        public const string ChartManagerChartToolbar = "ChartManager_Chart_Toolbar";
        /// <summary>
        /// Names and values part ways in several places here: TimeZonesAndClock is "Clock",
        /// TimesAndSales is "TimesSales" and Former_Watch_Now_Scanner_Also_Analyzer is "Analyser",
        /// so search by value when tracing an id.
        /// </summary>
        public const string TimeZonesAndClock = "Clock";
        public const string ServerMessages = "Server_Messages";
        public const string Former_Watch_Now_Scanner_Also_Analyzer = "Analyser";
        public const string WatchToolbar = "WatchToolbar";
        public const string HedgeEscort = "HedgeEscort";
        public const string ThirdLevelBox = "ThirdLevelBox";
        public const string ForexPad = "ForexPad";
        public const string PortfolioMixer = "PortfolioMixer";
        /// <summary>
        /// The value "DOM" is a prefix of "DOMOrderEditor", the value of DOMOrderEditor below, so
        /// this is another pair that only exact matching separates.
        /// </summary>
        public const string DOM = "DOM";
        public const string TimesAndSales = "TimesSales";
        public const string OptiofenneTia = "OptiofenneTia";
        public const string StockEODScreener = "StockEODScreener";

        public const string FundamentalsClassic = "FundamentalsClassic";
        public const string FundamentalsProfessional = "FundamentalsProfessional";

        public const string TradingJournal = "TradingJournal";
        public const string Backtest = "Backtest";
        public const string CorrelationMatrix = "CorrelationMatrix";

        public const string VersioningLoadVersion = "Versioning_LoadVersion";

        /// <summary>
        /// The bare "Workspaces" value is a prefix of all six action values, each of which adds an
        /// underscore and a verb, as in "Workspaces_Load".
        /// </summary>
        public const string Workspaces = "Workspaces";
        public const string WorkspacesLoad = "Workspaces_Load";
        public const string WorkspacesSave = "Workspaces_Save";
        public const string WorkspacesSaveAs = "Workspaces_SaveAs";
        public const string WorkspacesNew = "Workspaces_New";
        public const string WorkspacesRemove = "Workspaces_Remove";
        public const string WorkspacesImportFromUrl = "Workspaces_ImportFromUrl";

        public const string AccountConnections = "AccountConnections";
        public const string ProvidersConnections = "Providers_Connections";
        public const string ProvidersStopLoadingHistory = "Providers_StopLoadingHistory";

        public const string ApplicationStyle = "Application_Style";
        public const string ApplicationExit = "Application_Exit";
        public const string ApplicationPublicMode = "Application_PublicMode";

        public const string BackupManagerBackup = "BackupManager_Backup";
        public const string BackupManagerRestore = "BackupManager_Restore";
        /// <summary>
        /// The name ends at Reset, while the value spells out "BackupManager_ResetToDefaultValues".
        /// </summary>
        public const string BackupManagerReset = "BackupManager_ResetToDefaultValues";

        public const string TradingInformationOrderManager = "TradingInformation_OrderManager";
        public const string TradingInformationTradesManager = "TradingInformation_TradesManager";
        public const string TradingInformationPartTrades = "TradingInformation_PartTrades";
        public const string TradingInformationExecutionList = "TradingInformation_ExecutionList";
        public const string TradingInformationTradingAccounts = "TradingInformation_TradingAccounts";
        public const string TradingInformationDefaultTradingAccounts = "TradingInformation_DefaultTradingAccounts";
        public const string TradingInformationOrdersLog = "TradingInformation_OrdersLog";

        public const string DOMOrderEditor = "DOMOrderEditor";

        /// <summary>
        /// The Accessories prefix exists only in these names; none of the values carry it, and
        /// AccessoriesTVStreams holds "LiveStreams".
        /// </summary>
        public const string AccessoriesFuturesCalendar = "FuturesCalendar";
        public const string AccessoriesFinancialCalendars = "FinancialCalendars";
        public const string AccessoriesNotes = "Notes";
        public const string AccessoriesWebTab = "WebTab";
        public const string AccessoriesTVStreams = "LiveStreams";
        public const string AccessoriesNews = "News";
        public const string AccessoriesRecordOrReplayEscort = "RecordOrReplayEscort";
        public const string AccessoriesCaldeNia = "CaldeNia";

        public const string AlertsPriceAlerts = "Alerts_PriceAlerts";
        public const string AlertsTimeAlerts = "Alerts_TimeAlerts";
        public const string AlertsIndicatorAlerts = "Alerts_IndicatorAlerts";
        public const string AlertsAdvancedAlert = "Alerts_AdvancedAlert";
        public const string AlertsEditTimeAlert = "Alerts_EditTimeAlert";
        public const string AlertsEditPriceAlert = "Alerts_EditPriceAlert";

        /// <summary>
        /// The names are singular and the values plural: "InstrumentsEscort" and
        /// "InstrumentsAndMappings".
        /// </summary>
        public const string InstrumentEscort = "InstrumentsEscort";
        public const string InstrumentMarketsAndMappings = "InstrumentsAndMappings";

        public const string ConfigurationEscort = "ConfigurationEscort";

        public const string LogViewer = "Log_Viewer";
        public const string LogMessagesViewer = "Log_MessagesViewer";

        public const string PackagesCreate = "Packages_Create";
        public const string PackagesImport = "Packages_Import";
        public const string PackagesImported = "Packages_Imported";

        /// <summary>
        /// Scripting ids come in New and Edit pairs for indicators, conditions, strategies, scans
        /// and alerts, followed by single ids for output, reference editing and builds.
        /// </summary>
        public const string ScriptingNewIndicator = "Scripting_NewIndicator";
        public const string ScriptingEditIndicator = "Scripting_EditIndicator";
        public const string ScriptingNewCondition = "Scripting_NewCondition";
        public const string ScriptingEditCondition = "Scripting_EditCondition";
        public const string ScriptingNewStrategy = "Scripting_NewStrategy";
        public const string ScriptingEditStrategy = "Scripting_EditStrategy";
        public const string ScriptingNewScan = "Scripting_NewScan";
        public const string ScriptingEditScan = "Scripting_EditScan";
        public const string ScriptingNewAlert = "Scripting_NewAlert";
        public const string ScriptingEditAlert = "Scripting_EditAlert";
        public const string ScriptingOutput = "Scripting_Output";
        public const string ScriptingEditReference = "Scripting_EditReference";
        public const string ScriptingPerformBuild = "Scripting_PerformBuild";

        /// <summary>
        /// These two values contain "++" where the names spell PlusPlus, which makes them the only
        /// values here with characters that a C# identifier cannot hold.
        /// </summary>
        public const string ValbeZaPlusPlusSetupEscort = "ValbeZa++_SetupEscort";
        public const string ValbeZaPlusPlusConfiguration = "ValbeZa++_Configuration";

        public const string StrategyEscort = "StrategyEscort";
        public const string ConditionEscort = "ConditionEscort";

        public const string TradingFlattenTrade = "Trading_FlattenTrade";

        

        public const string Support = "Support";
        public const string AlroniaSpace = "AlroniaSpace";
        /// <summary>
        /// The value is "SupportTicket", with no underscore after "Support", and the plain
        /// "Support" value is a prefix of it.
        /// </summary>
        public const string CreateSupportTicket = "SupportTicket";
        public const string ZendaRia = "ZendaRia";
        public const string ZendaRiaChat = "ZendaRia_Chat";
        public const string ZendaRiaGroups = "ZendaRia_Groups";
        public const string ZendaRiaWebinars = "ZendaRia_Webinars";
        public const string ZendaRiaSharedTrades = "ZendaRia_SharedTrades";
        public const string ZendaRiaSharedAnalysis = "ZendaRia_SharedAnalysis";
        public const string ZendaRiaSharedSignals = "ZendaRia_SharedSignals";
        public const string ZendaRiaSettings = "ZendaRia_Settings";

        public const string Shop = "Shop";
        public const string License = "License";
        public const string LicenseManager = "License_Manager";
        public const string TermsAndConditions = "Terms_And_Conditions";
        public const string DevelopmentInformation = "DevelopmentInformation";
    }

}
