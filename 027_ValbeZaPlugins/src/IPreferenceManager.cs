/*
 * Declares the preferences plugin: it loads, saves and reloads settings, raises events when they
 * change, and exposes a large set of settings as properties. Beyond plain settings it manages
 * named analyzer sessions, manual strategy setups and their parameters, per-connection risk
 * parameters, reversal counters, and the registration of categories and editors for the settings
 * dialog. Most lookups are keyed by plain strings such as an analyzer session name, strategy name
 * or connection name. Many settings come in per-instrument-type groups for shares, futures, forex
 * and CFDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// gets all the preferences and current prefs from alronia.
	/// </summary>
	public interface IPreferenceManager : IPlugin
	{
		/// <summary>
		/// Carries the changed currency to subscribers; it pairs with the settable DisplayCurrency
		/// and the AllowedDisplayCurrencies set declared further down.
		/// </summary>
		event EventHandler<UpdateEventArgs<Currencies>> DisplayCurrencyChanged;
		/// <summary>
		/// Carries no data, so a subscriber has to read back the properties it cares about.
		/// </summary>
		event EventHandler PreferencesUpdated;

		/// <summary>
		/// Takes no arguments and returns nothing, so a failure can surface only as an exception or
		/// through the events above; Save and ReloadPreferences below have the same shape.
		/// </summary>
		void LoadPreferences();

		string ConfigFilePath { get; }

		int ValmeTorCategoryId { get; }

		string DefaultAtPlusPlusStrategyName { get; }

		string ShowDlgAnlayzerSessionName();

		/// <summary>
		/// Maps one DateTime to a folder name; the parameter is named now, but any time can be
		/// passed, as with GetChartImageFolderName and GetDateAsInt.
		/// </summary>
		string GetDateFolderName(DateTime now);
		/// <summary>
		/// Returns the session names as an array, while AnalyzerSessionNames further down exposes
		/// them as one settable string.
		/// </summary>
		string[] GetAnalyzerSessionNames();

		string GetStandartAnalyzerSessionName();

		int GetDateAsInt(DateTime time);
		string[] GetTargetTypes();

		string EscortsDirectory { get; }


		void Save();

		void ReloadPreferences();

		/// <summary>
		/// Register settings category
		/// </summary>
		/// <param name="category">Category type. Should be unique</param>
		/// <param name="name">Category name to show in settings category tree</param>
		/// <param name="priority">Category priority for root level category. Low priority categories shows first. Will be ignored for child categories. If priority not specified category will be shown only after well known category. In order in which it was registered. This parameter also ignored for preferences categories which has GuiSettingsCategory values.</param>
		/// <param name="parent">Specifies parent category. If not specified, category will be set as root.  This parameter ignored for preferences categories which has GuiSettingsCategory values.</param>
		void RegisterGuiSettingsCategory(GuiSettingsCategory category, string name, int priority = -1, GuiSettingsCategory parent = GuiSettingsCategory.Default);

		/// <summary>
		/// Registers an category editor
		/// </summary>
		/// <param name="editorCreator">A creator function: control = new EditorControl(area);</param>
		/// <param name="priority">Editor's priority to display. Low priority controls shows first. Leave empty to show in order in which it was registered.  This parameter ignored for preferences categories which has GuiSettingsCategory values.</param>
		/// <param name="category">Editor category.  This parameter ignored for preferences categories which has GuiSettingsCategory values.</param>
		void RegisterGuiSettingsEditor(Func<GuiSettingsBaseControl> editorCreator, int priority = -1, GuiSettingsCategory category = GuiSettingsCategory.Default);

		/// <summary>
		/// Every stop and target is passed as a string, the same type that GetInitialStops,
		/// GetTrailStops and GetTargetTypes return. The optional autoSave defaults to true. The
		/// result is the StrategyConfiguration built for the setup.
		/// </summary>
		StrategyConfiguration SaveSetup(string setupName,
			string techSetupName,
			string initialStop,
			string hardStop,
			string softStop,
			string target,
			string targetstop,
			string analyzerSession,
			SetupType setupType,
			bool autoSave = true);

		/// <summary>
		/// A setup is identified by both its name and its analyzer session name, so both must be
		/// given to remove it.
		/// </summary>
		void RemoveManualSetup(string setupName,
			string analyzerSessionName);

		/// <summary>
		/// Analyzer sessions are handled by name through Get, Has, Add, Copy and Remove;
		/// HasAnalyzerSession lets a caller test for a name before asking for the object.
		/// </summary>
		AnalyzerSession GetAnalyzerSessionObject(string analyzerSession);

		bool HasAnalyzerSession(string analyzerSession);

		/// <summary>
		/// setupManager is typed as object, so the compiler does not check what the caller passes.
		/// </summary>
		List<string> GetStrategies(EscortMode escortMode,
			object setupManager,
			string analyzerSession,
			bool validation);

		/// <summary>
		/// Strategy parameters are looked up per analyzer session; the two methods further down
		/// narrow this to a single strategy name and addon.
		/// </summary>
		StrategyParameterContainer GetStrategyParameterContainer(string analyzerSession);

		AnalyzerSession AddAnalyzerSessionObject(string analyzerSession);

		/// <summary>
		/// Copies the session named by the first argument under cloneName and returns the new
		/// session object.
		/// </summary>
		AnalyzerSession CopyAnalyzerSession(string analyzerSession, string cloneName);

		void RemoveAnalyzerSessionObject(string analyzerSession);

		/// <summary>
		/// Several tick-distance methods take an instrument and an ATR-based value and return a
		/// double; this overload also takes the stop it measures for.
		/// </summary>
		double GetStopTickSizeDistance(IStopBase stop, IInstrument instrument, double escortATRDistanceValue);

		double GetStopTickSizeDistance(IInstrument instrument, double escortATRDistanceValue);

		/// <summary>
		/// Stores only the left and top position of a form, keyed by a string id, and no size.
		/// </summary>
		void SaveCoordinates(string formId, int left, int top);

		/// <summary>
		/// Reversal counting is symmetric for long and short: CountReversalLong and
		/// CountReversalShort record one time each with a flag, and the Get methods report a count
		/// or a percentage over a number of look-back periods.
		/// </summary>
		double GetReversalCountPercentageLong(int lookBackPeriods);
		double GetReversalCountPercentageShort(int lookBackPeriods);

		double GetTargetTickSizeDistance(IInstrument instrument, double escortATRDistanceValue);

		string GetChartImageFolderName(DateTime now);

		/// <summary>
		/// Resolves the session name that applies to an instrument and time frame pair.
		/// </summary>
		string GetAnalyzerSession(IInstrument instrument,
			ITimeFrame timeFrame);

		IEnumerable<string> GetInitialStops(string analyzerSession);

		IEnumerable<string> GetTrailStops(string analyzerSession);

		int GetInstrumentCount();

		/// <summary>
		/// Override with [WaitForHistoricalData]...
		/// </summary>
		int GetReversalCountLong(int lookBackPeriods);
		int GetReversalCountShort(int lookBackPeriods);

		/// <summary>
		/// Returns the value as object, so callers must cast it; GetStrategyParameter below returns
		/// the StrategyParameter wrapper for the same three keys.
		/// </summary>
		object GetStrategyParameterValue(string analyzerSession,
			string strategyName,
			string addon);

		StrategyParameter GetStrategyParameter(string analyzerSession,
			string strategyName,
			string addon);

		/// <summary>
		/// Reports the update info back to preferencemanager and writes the info to file
		/// </summary>
		void RegisterInstrumentInfo(string instrumentName,
			ITimeFrame tf,
			string analyzerSession,
			IEntryBase entryEscort,
			double dailyBarPerformance,
			int gapSize,
			DateTime dt);

		/// <summary>
		/// Takes the same instrument name, time frame and session triple that
		/// RegisterInstrumentInfo takes, without the escort, performance, gap and time values.
		/// </summary>
		void DeRegisterInstrumentInfo(string instrumentName,
			ITimeFrame tf,
			string analyzerSession);

		/// <summary>
		/// Looks up by the same triple as the register and deregister calls, plus a DateTime.
		/// </summary>
		IEntryBase GetEntryEscort(string analyzerSession,
			string instrumentName,
			ITimeFrame tf,
			DateTime dt);

		double GetEntryTickSizeDistance(IInstrument instrument,
			double atrValue);

		void CountReversalLong(DateTime dt, bool isToCount);
		void CountReversalShort(DateTime dt, bool isToCount);

		/// <summary>
		/// Returns an int per instrument type; the per-type DefaultOrderSize properties further
		/// down hold separate settable values for shares, futures, forex and CFDs.
		/// </summary>
		int GetDefaultOrderSize(InstrumentType instrumentType);

		/// <summary>
		/// The setter and getter below form a pair keyed by instrument type, holding a double
		/// amount.
		/// </summary>
		void SetAverageOrderAmount(InstrumentType instrumentType,
			double newOrderAmount);

		double GetAverageOrderAmount(InstrumentType instrumentType);

		/// <summary>
		/// Risk parameters are stored per connection name; account parameters are further split by
		/// instrument type.
		/// </summary>
		AccountRiskParams GetAccountRiskParms(string connectionName,
			InstrumentType instrumentType);

		ConnectionRiskParams GetConnectionRiskParams(string connectionName);

		/// <summary>
		/// Takes the old and the new connection name, so risk parameters stored under the old name
		/// can be found by it.
		/// </summary>
		void UpdateConnectionNameRiskParams(string oldName,
			string connectionName);

		bool UseVisualStudio { get; set; }

		bool IsAutoUpdateServerInstrumentsLists { get; set; }

		/// <summary>
		/// Gets all the FinancialCalendar items which were not yet purchased
		/// </summary>
		IEnumerable<FinancialCalendarItem> FinancialCalendarItems { get; }

		/// <summary>
		/// reports how much bars shoul dbe shown for new charts without history
		/// </summary>
		int ShowBarsforNewChart { get; }

		/// <summary>
		/// Replay history depth is set separately for seconds, minutes and hours data, each as an
		/// int count of days.
		/// </summary>
		int ReplayHistSecondsDays { get; set; }

		int ReplayHistMinutesDays { get; set; }

		int ReplayHistHoursDays { get; set; }

		int ReplayAccountCashValue { get; set; }

		/// <summary>
		/// Read-only, unlike the cash value and the decimal factor beside it.
		/// </summary>
		int ReplayAccountBuyingPower { get; }

		decimal ReplayAccountBuyingPowerFactor { get; set; }

		/// <summary>
		/// These three chart group flags have getters only and cannot be changed through this
		/// interface.
		/// </summary>
		bool TabChartGroupAutoSync { get; }

		bool TabChartGroupAutoSyncTimeFrame { get; }

		bool TabChartGroupLoadChartOnClick { get; }

		bool AutoScalePricePanel { get; set; }

		bool ShowChartInfo { get; set; }
		bool ShowChartDataType { get; set; }
		bool ShowLinesOnQuickTrader { get; set; }
		bool ShowRiskPopup { get; set; }
		bool RememberChartPriceScale { get; set; }
		bool ChartAntiAliasing { get; set; }
		bool MoveChartOnClick { get; set; }
		bool UseDigitGrouping { get; set; }
		bool UpdateNtbInRealtime { get; }

		bool ShowChartOrderBarEditorTooltip { get; }

		bool AlignChartOrderBarsToLeft { get; }

		/// <summary>
		/// Being an ISet, it holds each currency at most once.
		/// </summary>
		ISet<Currencies> AllowedDisplayCurrencies { get; }

		Currencies DisplayCurrency { get; set; }

		bool StartStrategiesAutomatically { get; set; }

		StrategiesRecoverMode StrategiesRecoverMode { get; set; }

		bool ATppKeepStrategyRunningOnFlat { get; set; }

		bool StartDatafeedAutomatically { get; set; }

		bool StartBrokerAutomatically { get; set; }

		bool Countertrading { get; set; }

		TimeSpan IndicatorsIntradayBarsUpdateDelayThreshold { get; set; }

		/// <summary>
		/// The instrument lists exist both as one settable string and, in the Ex form, as a
		/// sequence of strings.
		/// </summary>
		string ChartInstrumentLists { get; set; }

		System.Collections.Generic.IEnumerable<string> ChartInstrumentListsEx { get; set; }

		IEnumerable<ChartBuySellEntrySignalDesc> ChartEntryEscorts { get; set; }

		int RightMarginPercent { get; set; }

		int MaxVisibleBarsCount { get; set; }

		int UpperLowerMarginPercent { get; set; }

		/// <summary>
		/// Get's the timeframes which will be used for new charts
		/// </summary>
		IEnumerable<TimeFrame> ChartTimeFrames { get; set; }

		/// <summary>
		/// The string form is settable, while the Ex sequence below is read-only;
		/// DefaultOrderTemplatesEx has no string counterpart.
		/// </summary>
		string DefaultPriceTypes { get; set; }

		System.Collections.Generic.IEnumerable<string> DefaultPriceTypesEx { get; }

		System.Collections.Generic.IEnumerable<string> DefaultOrderTemplatesEx { get; }

		/// <summary>
		/// automatically loads instal lists within chart groups
		/// </summary>
		bool LazyLoadListChartGroups { get; set; }

		IEnumerable<ActionBarChartDrawingDesc> ActionBarChartDrawings { get; }

		/// <summary>
		/// UserFolderPath can be set, while FileFolderPath and StrategyFolderPath have getters
		/// only.
		/// </summary>
		string LastFAProfile { get; set; }

		string UserFolderPath { get; set; }

		string FileFolderPath { get; }

		/// <summary>
		/// Bietet wenn nötig Platz, dass Strategiespezifische Daten abgelegt werden können!
		/// </summary>
		string StrategyFolderPath { get; }

		/// <summary>
		/// These arrays and the string array below have getters only; the interface offers no
		/// setter for them.
		/// </summary>
		double[] RiskPercentArray { get; }
		double[] MaxInvestedAmountPercentArray { get; }
		string[] RiskAddReduce { get; }

		string ReversalAccountRisk { get; set; }

		bool LoginOnStart { get; set; }

		bool AutoAdjustTickSizes { get; set; }

		Color TradeFreeHoursBackColor { get; set; }

		bool ShowCounterSignals { get; set; }

		bool ThrowStrategyAlerts { get; set; }

		ProfitLossOption ProfitLossOption { get; set; }

		/// <summary>
		/// Entry, stop and target distances each use the same triple: an int tick distance, a bool
		/// selecting the ATR form, and a double ATR factor.
		/// </summary>
		int EntryTickSizeDistance { get; set; }

		bool IsAtrEntryDistance { get; set; }

		double AtrEntryDistanceFactor { get; set; }

		/// <summary>
		/// The bar count is paired with the AutoCancelOrders flag below.
		/// </summary>
		int CancelOrderAfterBars { get; set; }

		bool AutoCancelOrders { get; set; }

		int MaxAddReduceCounter { get; set; }

		int AddRiskFactor { get; set; }

		bool ResizeOnEntryOrder { get; set; }

		int AlertReversalsPercent { get; set; }

		int NumberStopsToShow { get; set; }

		int StopTickSizeDistance { get; set; }

		bool IsAtrStopDistance { get; set; }

		double AtrStopDistanceFactor { get; set; }

		int TargetTickSizeDistance { get; set; }

		bool IsAtrTargetDistance { get; set; }

		double AtrTargetDistanceFactor { get; set; }

		bool MoveConfirmedOrderBarsWithoutCanceling { get; set; }

		bool ShowIndicatorInfo { get; set; }

		bool UseChartTraderBarBoxes { get; set; }

		bool ShowChartTraderBarsOnAllCharts { get; set; }

		bool AutoScaleChartTraderBars { get; set; }

		bool AutoScaleChartTradeMarkers { get; set; }

		/// <summary>
		/// gets the globals weekend preferences
		/// </summary>
		[Obsolete("Use ExchangeDescription.WeekendsDescription")]
		ExcludeWeekendsDescription GlobalWeekendsDescription { get; set; }

		bool UseSyntheticOrdersOnEntryStopDistance { get; set; }

		bool UseSyntheticOrdersOnStopStopDistance { get; set; }

		bool AtppCleanBracketProposalOnSend2Background { get; set; }

		SyntheticOrdersProcessMode SyntheticOrdersProcessMode { get; set; }

		/// <summary>
		/// These alert flags carry Obsolete without an error flag, so using them only gives a
		/// compiler warning, yet every implementation must still provide them; DefaultEmailAddress
		/// is not marked.
		/// </summary>
		[Obsolete]
		bool Is2SendPriceAlertEMail { get; set; }

		[Obsolete]
		bool Is2SendTimeAlertEMail { get; set; }

		[Obsolete]
		bool Is2SendIndicatorAlertEMail { get; set; }

		[Obsolete]
		bool Is2SendDisconnectAlertEMail { get; set; }

		[Obsolete]
		TimeSpan DisconnectAlertEMailAggregationTimeout { get; set; }

		string DefaultEmailAddress { get; set; }

		[Obsolete]
		bool Is2ShowPriceAlertPopup { get; set; }

		[Obsolete]
		bool Is2ShowIndicatorAlertPopup { get; set; }

		[Obsolete]
		bool Is2ShowTimeAlertPopup { get; set; }

		[Obsolete]
		bool Is2ShowDisconnectAlertPopup { get; set; }

		[Obsolete]
		bool IsPriceAlertSoundEnabled { get; set; }

		[Obsolete]
		bool IsTimeAlertSoundEnabled { get; set; }

		[Obsolete]
		bool IsIndicatorAlertSoundEnabled { get; set; }

		[Obsolete]
		bool IsDisconnectAlertSoundEnabled { get; set; }

		bool KeepModelessPopupsInFront { get; set; }

		AlertPopupDisplayStyle AlertPopupDisplayStyle { get; set; }

		bool OpenDialogOnMousePosition { get; set; }

		ChartActionBarVisibility ChartActionBarVisibility { get; set; }

		bool ShowTFSlider { get; set; }

		bool ShowTradingPadsActionBarPanel { get; set; }

		bool ShowSocialTradingButtons { get; set; }

		bool ShowSpreadMarkers { get; set; }

		bool LinkChartGroupsToInstrumentLists { get; set; }

		bool PrintWhiteChartBackground { get; set; }

		/// <summary>
		/// Order sizing repeats the same pattern per instrument type: rounding below and above a
		/// threshold, the threshold itself, package size, default size, a bid and ask distance, a
		/// bid and ask ATR area, and a flag that turns risk management off. This block covers
		/// shares and adds ReferenceMarket.
		/// </summary>
		int RoundShareSizeBelowThreshold { get; set; }

		int RoundShareSizeAboveThreshold { get; set; }

		int RoundShareSizeThreshold { get; set; }

		int OrderPackageSizeShares { get; set; }

		int DefaultOrderSizeShares { get; set; }

		int BidAskInDistanceShares { get; set; }

		double BidAskInATRAreaShares { get; set; }

		bool RiskManagementOffShares { get; set; }

		string ReferenceMarket { get; set; }

		/// <summary>
		/// The futures block follows the share pattern and adds the expiry display settings.
		/// </summary>
		int RoundFutureSizeBelowThreshold { get; set; }

		int RoundFutureSizeAboveThreshold { get; set; }

		int RoundFutureSizeThreshold { get; set; }

		int OrderPackageSizeFutures { get; set; }

		int DefaultOrderSizeFutures { get; set; }

		int ShowFuturesExpiryInAdavance { get; set; }

		bool ShowFuturesExpiry { get; set; }

		bool ShowAllFutures { get; set; }

		int BidAskInDistanceFutures { get; set; }

		bool RiskManagementOffFutures { get; set; }

		double BidAskInATRAreaFutures { get; set; }

		/// <summary>
		/// The forex block repeats the pattern with no extra members.
		/// </summary>
		int RoundForexSizeBelowThreshold { get; set; }

		int RoundForexSizeAboveThreshold { get; set; }

		int RoundForexSizeThreshold { get; set; }

		int OrderPackageSizeForex { get; set; }

		int DefaultOrderSizeForex { get; set; }

		int BidAskInDistanceForex { get; set; }

		bool RiskManagementOffForex { get; set; }

		double BidAskInATRAreaForex { get; set; }

		/// <summary>
		/// The CFD block repeats the same pattern.
		/// </summary>
		int RoundCFDSizeBelowThreshold { get; set; }

		int RoundCFDSizeAboveThreshold { get; set; }

		int RoundCFDSizeThreshold { get; set; }

		int OrderPackageSizeCFD { get; set; }

		int DefaultOrderSizeCFD { get; set; }

		int BidAskInDistanceCFD { get; set; }

		bool RiskManagementOffCFD { get; set; }

		double BidAskInATRAreaCFD { get; set; }

		int SimulationExchangeDelay { get; set; }

		string FavoriteLists { get; set; }

		string ImportedMarkets { get; set; }

		object ResolveSetupList { get; set; }

		bool IsSimulationMode { get; set; }

		string ReferenceMarketData { get; set; }

		Color ReversalTimeBackColor { get; set; }

		bool ShowBrokerDatafeedIndicator { get; set; }

		/// <summary>
		/// Three pivot sensitivity factors for fast, medium and slow, each a settable int.
		/// </summary>
		int PivotSensibilityFactorFast { get; set; }

		int PivotSensibilityFactorMedium { get; set; }

		int PivotSensibilityFactorSlow { get; set; }

		/// <summary>
		/// This has a getter only, unlike the reversal account risk string above.
		/// </summary>
		int LookBackReversalAccountRisk { get; }

		string AnalyzerSessionNames { get; set; }

		bool IsFullAutomatedMode { get; set; }

		int EscortAtrSpan { get; set; }

		double ResistanceDistanceAtrFactor { get; set; }

		bool TermsAndConditionsAccepted { get; set; }

		TradeChartsSnapshotSettings TradeChartsSnapshotSettings { get; set; }

		ChartComparedSerieStartingPoint ComparedSerieStartingPoint { get; set; }

		Color PLProfitBarColor { get; set; }

		Color PLLossBarColor { get; set; }

		Color PLBackgroundColor { get; set; }

		/// <summary>
		/// Read-only, while the three category ints below can be set.
		/// </summary>
		IEnumerable<ChartQuickIndicator> ChartQuickIndicators { get; }

		int InstrumentListCategory { get; set; }

		int QuickIndicatorsCategory { get; set; }

		int TimeFramesCategory { get; set; }

		/// <summary>
		/// Sounds, mobile notifiers and the ZendaRia settings are exposed as get-only sub-objects.
		/// </summary>
		ISoundsSettings Sounds { get; }

		IMobileNotifiersSettings MobileNotifiers { get; }

		IZendaRiaSettings ZendaRia { get; }

		int AskBidHistoryHoursToLoad { get; set; }

		int HistMinBarsCount2Load { get; set; }

		int HistMinNtbBarsCount2Load { get; set; }

		int HistNtbMaxDays2Load { get; set; }

		int HistMaxBarsInChart { get; set; }

		bool IsAutoReloadAllHistoriesEnabled { get; set; }

		/// <summary>
		/// Nullable, so it can hold no time at all; it sits next to the
		/// IsAutoReloadAllHistoriesEnabled flag.
		/// </summary>
		TimeSpan? AutoReloadAllHistoriesTime { get; set; }

		int BarsToLoad { get; set; }

		int BarsToLoadNTB { get; set; }

		/// <summary>
		/// Read-only; the password itself is checked with ComparePassword and changed with
		/// SetPassword, both taking a plain string.
		/// </summary>
		bool IsPasswordExists { get; }

		void UpdateHotKeys();

		/// <summary>
		/// shows the preferences dlg.
		/// </summary>
		void ShowPreferences(GuiSettingsCategory root = GuiSettingsCategory.Default, GuiSettingsCategory selectedItem = GuiSettingsCategory.Default, object data = null);

		/// <summary>
		/// called from root preferences dlg control
		/// </summary>
		List<string> GetAvailableStrategies();

		/// <summary>
		/// Overload of the parameterless GetAvailableStrategies that narrows the list to one
		/// analyzer session.
		/// </summary>
		List<string> GetAvailableStrategies(string analyzerSession);

		/// <summary>
		/// Takes the settings as object, so the compiler does not check their type.
		/// </summary>
		void ApplyActionBarSettings(object settings);

		/// <summary>
		/// Не забывать добавлять поинт meta_AdminPasswordCheck в сервисах
		/// </summary>
		bool ComparePassword(string password);

		/// <summary>
		/// Не забывать добавлять поинт meta_AdminPasswordEdit в сервисах
		/// </summary>
		void SetPassword(string password);

		bool IsEducationModeOn { get; set; }

		bool ShowTYLogin { get; set; }

		bool PlaceSyntheticOrdersOnMarginViolation { get; set; }

		double RiskFreeRate { get; set; }

		double DividendYield { get; set; }

		/// <summary>
		/// An int count of days per year, stored next to RiskFreeRate and DividendYield.
		/// </summary>
		int DaysInYear { get; set; }

		bool IsFractionalOrderSizeEnabled { get; set; }

		int TradingInfoFilterLookbackPeriod { get; set; }

		/// <summary>
		/// snapshot of config without AlroniaEdu.AtService.xml
		/// </summary>
		void SaveConfigSnapshot(string filePath);
	}
}
