// The preference manager of ValmeTor.PreferenceManager (046), the core's IPreferenceManager: the user's
// preferences, kept as XML in <user directory>/Config/Preferences.xml, with the mobile notifiers' and the community's settings. A
// preference no one set has its type's default. The analyzer sessions, setups, escorts and risk parameters it would also hold stand nowhere in the
// repository; those members throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValmeTor.PreferenceManager
{
    public sealed class ValmeTorPreferenceManager : PluginBaseImpl, IPreferenceManager
    {
        private string _configFilePath;
        private string _userDirectory;
        private string _passwordHash;
        private readonly SoundsSettings _sounds = new SoundsSettings();
        private readonly MobileNotifierPreferences.NotifiersSettings _mobileNotifiers = new MobileNotifierPreferences.NotifiersSettings();
        private readonly ZendaRiaSettings _zendaRia = new ZendaRiaSettings();
        private Currencies _displayCurrency = Currencies.USD;

        public override Guid Id => new Guid("5B0C3E1A-7F24-4B8E-9D61-2A9E4C7F1D35");

        public override string Name => "PreferenceManager";

        public override string Description => "Preferences";

        public override IFeature[] GetRequiredFeatures() => null;

        public override void Init(ICore core)
        {
            base.Init(core);
            _userDirectory = core.GetUserDirectory();
            _configFilePath = Path.Combine(_userDirectory, "Config", "Preferences.xml");
            LoadPreferences();
        }

        public override void Unload()
        {
            Save();
        }

        /// <summary>
        /// The preferences kept in the file: the settable ones of a plain type.
        /// </summary>
        private static bool IsKept(PropertyInfo property)
        {
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            return property.CanWrite && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0
                && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(TimeSpan) || type == typeof(Color));
        }

        private static IEnumerable<string> Split(string list)
        {
            return (list ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }

        private static NotSupportedException NoStore(string member)
        {
            return new NotSupportedException(member + ": the analyzer sessions, setups, escorts and risk parameters stand nowhere.");
        }

        public event EventHandler<UpdateEventArgs<Currencies>> DisplayCurrencyChanged;

        public event EventHandler PreferencesUpdated;

        public Currencies DisplayCurrency
        {
            get { return _displayCurrency; }
            set
            {
                if (_displayCurrency == value)
                    return;
                var old = _displayCurrency;
                _displayCurrency = value;
                DisplayCurrencyChanged?.Invoke(this, new UpdateEventArgs<Currencies>(old, value));
            }
        }
        public string ConfigFilePath => _configFilePath;
        public int ValmeTorCategoryId => default(int);
        public string DefaultAtPlusPlusStrategyName => default(string);
        public string EscortsDirectory => Path.Combine(_userDirectory, "Escorts");
        public bool UseVisualStudio { get; set; }
        public bool IsAutoUpdateServerInstrumentsLists { get; set; }
        public IEnumerable<FinancialCalendarItem> FinancialCalendarItems => Enumerable.Empty<FinancialCalendarItem>();
        public int ShowBarsforNewChart => default(int);
        public int ReplayHistSecondsDays { get; set; }
        public int ReplayHistMinutesDays { get; set; }
        public int ReplayHistHoursDays { get; set; }
        public int ReplayAccountCashValue { get; set; }
        public int ReplayAccountBuyingPower => (int)(ReplayAccountCashValue * ReplayAccountBuyingPowerFactor);
        public decimal ReplayAccountBuyingPowerFactor { get; set; }
        public bool TabChartGroupAutoSync => default(bool);
        public bool TabChartGroupAutoSyncTimeFrame => default(bool);
        public bool TabChartGroupLoadChartOnClick => default(bool);
        public bool AutoScalePricePanel { get; set; }
        public bool ShowChartInfo { get; set; }
        public bool ShowChartDataType { get; set; }
        public bool ShowLinesOnQuickTrader { get; set; }
        public bool ShowRiskPopup { get; set; }
        public bool RememberChartPriceScale { get; set; }
        public bool ChartAntiAliasing { get; set; }
        public bool MoveChartOnClick { get; set; }
        public bool UseDigitGrouping { get; set; }
        public bool UpdateNtbInRealtime => default(bool);
        public bool ShowChartOrderBarEditorTooltip => default(bool);
        public bool AlignChartOrderBarsToLeft => default(bool);
        public ISet<Currencies> AllowedDisplayCurrencies => new HashSet<Currencies>((Currencies[])Enum.GetValues(typeof(Currencies)));
        public bool StartStrategiesAutomatically { get; set; }
        public StrategiesRecoverMode StrategiesRecoverMode { get; set; }
        public bool ATppKeepStrategyRunningOnFlat { get; set; }
        public bool StartDatafeedAutomatically { get; set; }
        public bool StartBrokerAutomatically { get; set; }
        public bool Countertrading { get; set; }
        public TimeSpan IndicatorsIntradayBarsUpdateDelayThreshold { get; set; }
        public string ChartInstrumentLists { get; set; }
        public System.Collections.Generic.IEnumerable<string> ChartInstrumentListsEx { get; set; }
        public IEnumerable<ChartBuySellEntrySignalDesc> ChartEntryEscorts { get; set; }
        public int RightMarginPercent { get; set; }
        public int MaxVisibleBarsCount { get; set; }
        public int UpperLowerMarginPercent { get; set; }
        public IEnumerable<TimeFrame> ChartTimeFrames { get; set; }
        public string DefaultPriceTypes { get; set; }
        public System.Collections.Generic.IEnumerable<string> DefaultPriceTypesEx => Split(DefaultPriceTypes);
        public System.Collections.Generic.IEnumerable<string> DefaultOrderTemplatesEx => Enumerable.Empty<string>();
        public bool LazyLoadListChartGroups { get; set; }
        public IEnumerable<ActionBarChartDrawingDesc> ActionBarChartDrawings => Enumerable.Empty<ActionBarChartDrawingDesc>();
        public string LastFAProfile { get; set; }
        public string UserFolderPath { get; set; }
        public string FileFolderPath => Path.Combine(_userDirectory, "Files");
        public string StrategyFolderPath => Path.Combine(_userDirectory, "Strategies");
        public double[] RiskPercentArray => new double[0];
        public double[] MaxInvestedAmountPercentArray => new double[0];
        public string[] RiskAddReduce => new string[0];
        public string ReversalAccountRisk { get; set; }
        public bool LoginOnStart { get; set; }
        public bool AutoAdjustTickSizes { get; set; }
        public Color TradeFreeHoursBackColor { get; set; }
        public bool ShowCounterSignals { get; set; }
        public bool ThrowStrategyAlerts { get; set; }
        public ProfitLossOption ProfitLossOption { get; set; }
        public int EntryTickSizeDistance { get; set; }
        public bool IsAtrEntryDistance { get; set; }
        public double AtrEntryDistanceFactor { get; set; }
        public int CancelOrderAfterBars { get; set; }
        public bool AutoCancelOrders { get; set; }
        public int MaxAddReduceCounter { get; set; }
        public int AddRiskFactor { get; set; }
        public bool ResizeOnEntryOrder { get; set; }
        public int AlertReversalsPercent { get; set; }
        public int NumberStopsToShow { get; set; }
        public int StopTickSizeDistance { get; set; }
        public bool IsAtrStopDistance { get; set; }
        public double AtrStopDistanceFactor { get; set; }
        public int TargetTickSizeDistance { get; set; }
        public bool IsAtrTargetDistance { get; set; }
        public double AtrTargetDistanceFactor { get; set; }
        public bool MoveConfirmedOrderBarsWithoutCanceling { get; set; }
        public bool ShowIndicatorInfo { get; set; }
        public bool UseChartTraderBarBoxes { get; set; }
        public bool ShowChartTraderBarsOnAllCharts { get; set; }
        public bool AutoScaleChartTraderBars { get; set; }
        public bool AutoScaleChartTradeMarkers { get; set; }
        public ExcludeWeekendsDescription GlobalWeekendsDescription { get; set; }
        public bool UseSyntheticOrdersOnEntryStopDistance { get; set; }
        public bool UseSyntheticOrdersOnStopStopDistance { get; set; }
        public bool AtppCleanBracketProposalOnSend2Background { get; set; }
        public SyntheticOrdersProcessMode SyntheticOrdersProcessMode { get; set; }
        public bool Is2SendPriceAlertEMail { get; set; }
        public bool Is2SendTimeAlertEMail { get; set; }
        public bool Is2SendIndicatorAlertEMail { get; set; }
        public bool Is2SendDisconnectAlertEMail { get; set; }
        public TimeSpan DisconnectAlertEMailAggregationTimeout { get; set; }
        public string DefaultEmailAddress { get; set; }
        public bool Is2ShowPriceAlertPopup { get; set; }
        public bool Is2ShowIndicatorAlertPopup { get; set; }
        public bool Is2ShowTimeAlertPopup { get; set; }
        public bool Is2ShowDisconnectAlertPopup { get; set; }
        public bool IsPriceAlertSoundEnabled { get; set; }
        public bool IsTimeAlertSoundEnabled { get; set; }
        public bool IsIndicatorAlertSoundEnabled { get; set; }
        public bool IsDisconnectAlertSoundEnabled { get; set; }
        public bool KeepModelessPopupsInFront { get; set; }
        public AlertPopupDisplayStyle AlertPopupDisplayStyle { get; set; }
        public bool OpenDialogOnMousePosition { get; set; }
        public ChartActionBarVisibility ChartActionBarVisibility { get; set; }
        public bool ShowTFSlider { get; set; }
        public bool ShowTradingPadsActionBarPanel { get; set; }
        public bool ShowSocialTradingButtons { get; set; }
        public bool ShowSpreadMarkers { get; set; }
        public bool LinkChartGroupsToInstrumentLists { get; set; }
        public bool PrintWhiteChartBackground { get; set; }
        public int RoundShareSizeBelowThreshold { get; set; }
        public int RoundShareSizeAboveThreshold { get; set; }
        public int RoundShareSizeThreshold { get; set; }
        public int OrderPackageSizeShares { get; set; }
        public int DefaultOrderSizeShares { get; set; }
        public int BidAskInDistanceShares { get; set; }
        public double BidAskInATRAreaShares { get; set; }
        public bool RiskManagementOffShares { get; set; }
        public string ReferenceMarket { get; set; }
        public int RoundFutureSizeBelowThreshold { get; set; }
        public int RoundFutureSizeAboveThreshold { get; set; }
        public int RoundFutureSizeThreshold { get; set; }
        public int OrderPackageSizeFutures { get; set; }
        public int DefaultOrderSizeFutures { get; set; }
        public int ShowFuturesExpiryInAdavance { get; set; }
        public bool ShowFuturesExpiry { get; set; }
        public bool ShowAllFutures { get; set; }
        public int BidAskInDistanceFutures { get; set; }
        public bool RiskManagementOffFutures { get; set; }
        public double BidAskInATRAreaFutures { get; set; }
        public int RoundForexSizeBelowThreshold { get; set; }
        public int RoundForexSizeAboveThreshold { get; set; }
        public int RoundForexSizeThreshold { get; set; }
        public int OrderPackageSizeForex { get; set; }
        public int DefaultOrderSizeForex { get; set; }
        public int BidAskInDistanceForex { get; set; }
        public bool RiskManagementOffForex { get; set; }
        public double BidAskInATRAreaForex { get; set; }
        public int RoundCFDSizeBelowThreshold { get; set; }
        public int RoundCFDSizeAboveThreshold { get; set; }
        public int RoundCFDSizeThreshold { get; set; }
        public int OrderPackageSizeCFD { get; set; }
        public int DefaultOrderSizeCFD { get; set; }
        public int BidAskInDistanceCFD { get; set; }
        public bool RiskManagementOffCFD { get; set; }
        public double BidAskInATRAreaCFD { get; set; }
        public int SimulationExchangeDelay { get; set; }
        public string FavoriteLists { get; set; }
        public string ImportedMarkets { get; set; }
        public object ResolveSetupList { get; set; }
        public bool IsSimulationMode { get; set; }
        public string ReferenceMarketData { get; set; }
        public Color ReversalTimeBackColor { get; set; }
        public bool ShowBrokerDatafeedIndicator { get; set; }
        public int PivotSensibilityFactorFast { get; set; }
        public int PivotSensibilityFactorMedium { get; set; }
        public int PivotSensibilityFactorSlow { get; set; }
        public int LookBackReversalAccountRisk => default(int);
        public string AnalyzerSessionNames { get; set; }
        public bool IsFullAutomatedMode { get; set; }
        public int EscortAtrSpan { get; set; }
        public double ResistanceDistanceAtrFactor { get; set; }
        public bool TermsAndConditionsAccepted { get; set; }
        public TradeChartsSnapshotSettings TradeChartsSnapshotSettings { get; set; }
        public ChartComparedSerieStartingPoint ComparedSerieStartingPoint { get; set; }
        public Color PLProfitBarColor { get; set; }
        public Color PLLossBarColor { get; set; }
        public Color PLBackgroundColor { get; set; }
        public IEnumerable<ChartQuickIndicator> ChartQuickIndicators => Enumerable.Empty<ChartQuickIndicator>();
        public int InstrumentListCategory { get; set; }
        public int QuickIndicatorsCategory { get; set; }
        public int TimeFramesCategory { get; set; }
        public ISoundsSettings Sounds => _sounds;
        public IMobileNotifiersSettings MobileNotifiers => _mobileNotifiers;
        public IZendaRiaSettings ZendaRia => _zendaRia;
        public int AskBidHistoryHoursToLoad { get; set; }
        public int HistMinBarsCount2Load { get; set; }
        public int HistMinNtbBarsCount2Load { get; set; }
        public int HistNtbMaxDays2Load { get; set; }
        public int HistMaxBarsInChart { get; set; }
        public bool IsAutoReloadAllHistoriesEnabled { get; set; }
        public TimeSpan? AutoReloadAllHistoriesTime { get; set; }
        public int BarsToLoad { get; set; }
        public int BarsToLoadNTB { get; set; }
        public bool IsPasswordExists => _passwordHash != null;
        public bool IsEducationModeOn { get; set; }
        public bool ShowTYLogin { get; set; }
        public bool PlaceSyntheticOrdersOnMarginViolation { get; set; }
        public double RiskFreeRate { get; set; }
        public double DividendYield { get; set; }
        public int DaysInYear { get; set; }
        public bool IsFractionalOrderSizeEnabled { get; set; }
        public int TradingInfoFilterLookbackPeriod { get; set; }

        public void LoadPreferences()
        {
            if (_configFilePath == null || !File.Exists(_configFilePath))
                return;
            foreach (var element in XDocument.Load(_configFilePath).Root.Elements())
            {
                if (element.Name.LocalName == nameof(MobileNotifiers) || element.Name.LocalName == nameof(ZendaRia))
                {
                    var doc = new System.Xml.XmlDocument();
                    doc.LoadXml(element.ToString());
                    if (element.Name.LocalName == nameof(ZendaRia))
                        _zendaRia.Restore(doc.DocumentElement);
                    else
                        _mobileNotifiers.LoadSettings(doc, doc.DocumentElement);
                    continue;
                }
                var property = GetType().GetProperty(element.Name.LocalName);
                if (property != null && IsKept(property))
                    property.SetValue(this, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(element.Value));
            }
        }

        public string ShowDlgAnlayzerSessionName()
        {
            throw NoStore(nameof(ShowDlgAnlayzerSessionName));
        }

        public string GetDateFolderName(DateTime now)
        {
            return now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string[] GetAnalyzerSessionNames()
        {
            throw NoStore(nameof(GetAnalyzerSessionNames));
        }

        public string GetStandartAnalyzerSessionName()
        {
            throw NoStore(nameof(GetStandartAnalyzerSessionName));
        }

        public int GetDateAsInt(DateTime time)
        {
            return time.Year * 10000 + time.Month * 100 + time.Day;
        }

        public string[] GetTargetTypes()
        {
            throw NoStore(nameof(GetTargetTypes));
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_configFilePath));
            var mobileNotifiers = new System.Xml.XmlDocument().CreateElement(nameof(MobileNotifiers));
            _mobileNotifiers.SaveSettings(mobileNotifiers);
            // The community (ZendaRia) settings are kept beside the plain preferences, as their own element.
            var zendaRia = new System.Xml.XmlDocument();
            _zendaRia.Save(zendaRia);
            new XDocument(new XElement("Preferences", GetType().GetProperties().Where(IsKept)
                    .Where(p => p.GetValue(this) != null)
                    .Select(p => new XElement(p.Name, TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(p.GetValue(this)))),
                    XElement.Parse(mobileNotifiers.OuterXml), XElement.Parse(zendaRia.DocumentElement.OuterXml)))
                .Save(_configFilePath);
            PreferencesUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void ReloadPreferences()
        {
            LoadPreferences();
            PreferencesUpdated?.Invoke(this, EventArgs.Empty);
        }

        public void RegisterGuiSettingsCategory(GuiSettingsCategory category, string name, int priority = -1, GuiSettingsCategory parent = GuiSettingsCategory.Default)
        {
            throw NoStore(nameof(RegisterGuiSettingsCategory));
        }

        public void RegisterGuiSettingsEditor(Func<GuiSettingsBaseControl> editorCreator, int priority = -1, GuiSettingsCategory category = GuiSettingsCategory.Default)
        {
            throw NoStore(nameof(RegisterGuiSettingsEditor));
        }

        public StrategyConfiguration SaveSetup(string setupName, string techSetupName, string initialStop, string hardStop, string softStop, string target, string targetstop, string analyzerSession, SetupType setupType, bool autoSave = true)
        {
            throw NoStore(nameof(SaveSetup));
        }

        public void RemoveManualSetup(string setupName, string analyzerSessionName)
        {
            throw NoStore(nameof(RemoveManualSetup));
        }

        public AnalyzerSession GetAnalyzerSessionObject(string analyzerSession)
        {
            throw NoStore(nameof(GetAnalyzerSessionObject));
        }

        public bool HasAnalyzerSession(string analyzerSession)
        {
            throw NoStore(nameof(HasAnalyzerSession));
        }

        public List<string> GetStrategies(EscortMode escortMode, object setupManager, string analyzerSession, bool validation)
        {
            throw NoStore(nameof(GetStrategies));
        }

        public StrategyParameterContainer GetStrategyParameterContainer(string analyzerSession)
        {
            throw NoStore(nameof(GetStrategyParameterContainer));
        }

        public AnalyzerSession AddAnalyzerSessionObject(string analyzerSession)
        {
            throw NoStore(nameof(AddAnalyzerSessionObject));
        }

        public AnalyzerSession CopyAnalyzerSession(string analyzerSession, string cloneName)
        {
            throw NoStore(nameof(CopyAnalyzerSession));
        }

        public void RemoveAnalyzerSessionObject(string analyzerSession)
        {
            throw NoStore(nameof(RemoveAnalyzerSessionObject));
        }

        public double GetStopTickSizeDistance(IStopBase stop, IInstrument instrument, double escortATRDistanceValue)
        {
            throw NoStore(nameof(GetStopTickSizeDistance));
        }

        public double GetStopTickSizeDistance(IInstrument instrument, double escortATRDistanceValue)
        {
            throw NoStore(nameof(GetStopTickSizeDistance));
        }

        public void SaveCoordinates(string formId, int left, int top)
        {
            throw NoStore(nameof(SaveCoordinates));
        }

        public double GetReversalCountPercentageLong(int lookBackPeriods)
        {
            throw NoStore(nameof(GetReversalCountPercentageLong));
        }

        public double GetReversalCountPercentageShort(int lookBackPeriods)
        {
            throw NoStore(nameof(GetReversalCountPercentageShort));
        }

        public double GetTargetTickSizeDistance(IInstrument instrument, double escortATRDistanceValue)
        {
            throw NoStore(nameof(GetTargetTickSizeDistance));
        }

        public string GetChartImageFolderName(DateTime now)
        {
            return Path.Combine(_userDirectory, "ChartImages", GetDateFolderName(now));
        }

        public string GetAnalyzerSession(IInstrument instrument, ITimeFrame timeFrame)
        {
            throw NoStore(nameof(GetAnalyzerSession));
        }

        public IEnumerable<string> GetInitialStops(string analyzerSession)
        {
            throw NoStore(nameof(GetInitialStops));
        }

        public IEnumerable<string> GetTrailStops(string analyzerSession)
        {
            throw NoStore(nameof(GetTrailStops));
        }

        public int GetInstrumentCount()
        {
            throw NoStore(nameof(GetInstrumentCount));
        }

        public int GetReversalCountLong(int lookBackPeriods)
        {
            throw NoStore(nameof(GetReversalCountLong));
        }

        public int GetReversalCountShort(int lookBackPeriods)
        {
            throw NoStore(nameof(GetReversalCountShort));
        }

        public object GetStrategyParameterValue(string analyzerSession, string strategyName, string addon)
        {
            throw NoStore(nameof(GetStrategyParameterValue));
        }

        public StrategyParameter GetStrategyParameter(string analyzerSession, string strategyName, string addon)
        {
            throw NoStore(nameof(GetStrategyParameter));
        }

        public void RegisterInstrumentInfo(string instrumentName, ITimeFrame tf, string analyzerSession, IEntryBase entryEscort, double dailyBarPerformance, int gapSize, DateTime dt)
        {
            throw NoStore(nameof(RegisterInstrumentInfo));
        }

        public void DeRegisterInstrumentInfo(string instrumentName, ITimeFrame tf, string analyzerSession)
        {
            throw NoStore(nameof(DeRegisterInstrumentInfo));
        }

        public IEntryBase GetEntryEscort(string analyzerSession, string instrumentName, ITimeFrame tf, DateTime dt)
        {
            throw NoStore(nameof(GetEntryEscort));
        }

        public double GetEntryTickSizeDistance(IInstrument instrument, double atrValue)
        {
            throw NoStore(nameof(GetEntryTickSizeDistance));
        }

        public void CountReversalLong(DateTime dt, bool isToCount)
        {
            throw NoStore(nameof(CountReversalLong));
        }

        public void CountReversalShort(DateTime dt, bool isToCount)
        {
            throw NoStore(nameof(CountReversalShort));
        }

        public int GetDefaultOrderSize(InstrumentType instrumentType)
        {
            throw NoStore(nameof(GetDefaultOrderSize));
        }

        public void SetAverageOrderAmount(InstrumentType instrumentType, double newOrderAmount)
        {
            throw NoStore(nameof(SetAverageOrderAmount));
        }

        public double GetAverageOrderAmount(InstrumentType instrumentType)
        {
            throw NoStore(nameof(GetAverageOrderAmount));
        }

        public AccountRiskParams GetAccountRiskParms(string connectionName, InstrumentType instrumentType)
        {
            throw NoStore(nameof(GetAccountRiskParms));
        }

        public ConnectionRiskParams GetConnectionRiskParams(string connectionName)
        {
            throw NoStore(nameof(GetConnectionRiskParams));
        }

        public void UpdateConnectionNameRiskParams(string oldName, string connectionName)
        {
            throw NoStore(nameof(UpdateConnectionNameRiskParams));
        }

        public void UpdateHotKeys()
        {
            throw NoStore(nameof(UpdateHotKeys));
        }

        public void ShowPreferences(GuiSettingsCategory root = GuiSettingsCategory.Default, GuiSettingsCategory selectedItem = GuiSettingsCategory.Default, object data = null)
        {
            throw NoStore(nameof(ShowPreferences));
        }

        public List<string> GetAvailableStrategies()
        {
            throw NoStore(nameof(GetAvailableStrategies));
        }

        public List<string> GetAvailableStrategies(string analyzerSession)
        {
            throw NoStore(nameof(GetAvailableStrategies));
        }

        public void ApplyActionBarSettings(object settings)
        {
            throw NoStore(nameof(ApplyActionBarSettings));
        }

        public bool ComparePassword(string password)
        {
            return _passwordHash == null ? string.IsNullOrEmpty(password) : _passwordHash == Hash(password ?? "");
        }

        public void SetPassword(string password)
        {
            _passwordHash = string.IsNullOrEmpty(password) ? null : Hash(password);
        }

        public void SaveConfigSnapshot(string filePath)
        {
            Save();
            File.Copy(_configFilePath, filePath, true);
        }

    }
}
