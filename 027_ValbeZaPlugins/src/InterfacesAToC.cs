/*
 * Declares the contracts for the application's plugin services and for the data objects those
 * services hand out. The data objects include ads, alerts, script objects, bars, bar stores,
 * asynchronous operations and an embedded browser. Every type is an interface without bodies. The
 * services extend IPlugin (ads, alerts, API, async operations, backup, bars cache, browser, COT
 * reports) and mostly create, look up or remove the value types beside them, announcing changes
 * through events such as IAlertManager.Alert. Script objects build up in layers: IApiBase and
 * IDataCombine lead to IApiDataCombine, which in turn leads to columns and strategies.
 */
namespace ValbeZa.Plugins
{
    /// <summary>
    /// One ad as returned by IAdsManager. Every member is a getter, so an ad cannot be changed
    /// through this interface. Holder returns a List, though, so callers can still change its
    /// contents without replacing it.
    /// </summary>
    public interface IAd
    {
        System.Collections.Generic.List<ValbeZa.Plugins.Configuration.AdHolder> Holder { get; }
        /// <summary>
        /// Nullable, so an implementation may give no preferred width; callers must test HasValue
        /// before reading Value.
        /// </summary>
        int? PreferredWidth { get; }
        System.TimeSpan Duration { get; }
        string FilePath { get; }
        System.Drawing.Color TextColor { get; }
        bool ImageOnly { get; }
        bool Active { get; }
        string Text { get; }
        System.Uri Uri { get; }

        /// <summary>
        /// ctl is optional and null by default, so callers that have no control pass only the
        /// AdHolder.
        /// </summary>
        void Visit(ValbeZa.Plugins.Configuration.AdHolder context, System.Windows.Forms.Control ctl = null);
    }

    /// <summary>
    /// Three lookups keyed by the same AdHolder: one ad, a sequence of ads, and a random ad.
    /// </summary>
    public interface IAdsManager : IPlugin
    {
        IAd GetAd(ValbeZa.Plugins.Configuration.AdHolder holder);
        System.Collections.Generic.IEnumerable<IAd> GetAds(ValbeZa.Plugins.Configuration.AdHolder holder);
        IAd GetRandomAd(ValbeZa.Plugins.Configuration.AdHolder holder);
    }

    /// <summary>
    /// Adds a single member, the Guid of the active feed, to the datafeed manager contract it
    /// extends.
    /// </summary>
    public interface IAggregatedDatafeedManager : IDatafeedManager, IPlugin
    {
        System.Guid ActiveDataFeedId { get; }
    }

    /// <summary>
    /// A common read-only view of price and time alerts. IsDataBasedAlert and IsTimeBasedAlert are
    /// separate flags, so nothing in the type forces exactly one of them to be true.
    /// </summary>
    public interface IAlert
    {
        int Id { get; }
        bool IsActive { get; }
        /// <summary>
        /// All notification settings are getters here; they are changed through IAlertManager's
        /// Edit methods, which take a fresh params object.
        /// </summary>
        bool Is2SendEMail { get; }
        string EMailAddress { get; }
        bool Is2ShowPopup { get; }
        bool IsSoundEnabled { get; }
        bool IsMobileNotification { get; }
        System.DateTime LastTriggerTime { get; }
        string Parameter { get; }
        string Sound { get; }
        /// <summary>
        /// The alert's text, as the alerts list shows it.
        /// </summary>
        string Message { get; }
        /// <summary>
        /// When the alert fired, or is due.
        /// </summary>
        System.DateTime EventDateTime { get; }
        bool Fired { get; }
        bool IsDataBasedAlert { get; }
        bool IsTimeBasedAlert { get; }
        /// <summary>
        /// Switches the alert off; its manager still holds it until it is removed there.
        /// </summary>
        void DeleteAlert();
    }

    /// <summary>
    /// Price alerts support add, edit, cancel and remove, while time alerts support add, edit and
    /// remove. Each Add builds the alert from a params object and returns it. Each Edit takes the
    /// existing alert together with new params.
    /// </summary>
    public interface IAlertManager : IPlugin
    {
        IPriceAlert AddPriceAlert(PriceAlertParams @params);
        void EditPriceAlert(IPriceAlert alert, PriceAlertParams @params);
        void CancelPriceAlert(IPriceAlert alert);
        void RemovePriceAlert(IPriceAlert alert);
        ITimeAlert AddTimeAlert(TimeAlertParams @params);
        void EditTimeAlert(ITimeAlert alert, TimeAlertParams @params);
        void RemoveTimeAlert(ITimeAlert alert);
        /// <summary>
        /// Pairs with RecentPriceAlertSounds, which reads back the file names recorded here.
        /// </summary>
        void AddRecentPriceAlertSound(string file);
        /// <summary>
        /// Takes the narrower IIndicatorAlert rather than IAlert.
        /// </summary>
        void Navigate2Instrument(IIndicatorAlert alert);
        void ShowAlert(IAlert alert, string message);
        System.Collections.Generic.IEnumerable<IPriceAlert> PriceAlerts { get; }
        System.Collections.Generic.IEnumerable<string> RecentPriceAlertSounds { get; }
        System.Collections.Generic.IEnumerable<ITimeAlert> TimeAlerts { get; }
        IAlertManagerGuiHandler GuiHandler { get; }
        /// <summary>
        /// Every alert, price and time.
        /// </summary>
        System.Collections.Generic.IEnumerable<IAlert> Alerts { get; }
        /// <summary>
        /// RemoveAlert and DeleteAllAlerts work on the combined Alerts sequence, while
        /// RemovePriceAlert and RemoveTimeAlert take a typed alert.
        /// </summary>
        void RemoveAlert(IAlert alert);
        void DeleteAllAlerts();

        event System.EventHandler<AlertEventArgs> Alert;
    }

    /// <summary>
    /// Opens the dialogs for adding and editing alerts. Both edit methods have isModal default to
    /// true, so a caller passes false to get a dialog that is not modal.
    /// </summary>
    public interface IAlertManagerGuiHandler
    {
        void ShowAddPriceAlert(System.Windows.Forms.Control parent);
        void ShowEditPriceAlert(System.Windows.Forms.Control parent, IPriceAlert priceAlert, bool isModal = true);
        void ShowAddTimeAlert(System.Windows.Forms.Control parent);
        /// <summary>
        /// Presets the initial time and a reason string. Chart options are optional and null by
        /// default.
        /// </summary>
        void ShowAddTimeAlert(System.Windows.Forms.Control parent, System.DateTime initalTm, string reason, ValbeZa.Plugins.TimeAlertChartOptionsParams options = null);
        /// <summary>
        /// The one overload that takes no parent control and returns a bool; everything it needs
        /// comes in a single TimeAlertParams.
        /// </summary>
        bool ShowAddTimeAlert(TimeAlertParams parameters);
        void ShowEditTimeAlert(System.Windows.Forms.Control parent, ITimeAlert timeAlert, bool isModal = true);
    }

    /// <summary>
    /// A column that is also a full API data combine, adding a session name and a signal direction,
    /// both settable.
    /// </summary>
    public interface IAnalyzerEscortColumn : IColumnForSignal, IColumn, IApiDataCombine, IDataCombine, IApiBase, System.ICloneable, System.IDisposable
    {
        string Session { get; set; }
        SignalType SignalDirection { get; set; }
    }

    /// <summary>
    /// Anchor n is described by BarsAgoN, XN and YN; three anchors are needed here, where IArc and
    /// IArrowLine use two.
    /// </summary>
    public interface IAndrewsPitchfork : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        int BarsAgo3 { get; set; }
        System.DateTime X1 { get; set; }
        System.DateTime X2 { get; set; }
        System.DateTime X3 { get; set; }
        double Y1 { get; set; }
        double Y2 { get; set; }
        double Y3 { get; set; }
        System.Drawing.Pen pen { get; set; }
        bool ShowString { get; set; }
    }

    /// <summary>
    /// Root of the script object hierarchy. Each object exposes Core, a calculation manager, an
    /// AlroniaCancellationToken and string tags keyed by string. It is both ICloneable and
    /// IDisposable.
    /// </summary>
    public interface IApiBase : System.ICloneable, System.IDisposable
    {
        ICore Core { get; }
        IApiCalculationManager CalculationManager { get; }
        bool Obsolete { get; }
        ValbeZa.Plugins.Tasks.AlroniaCancellationToken CancellationToken { get; }
        bool IsInInit { get; }
        bool Disposed { get; }
        string Name { get; }
        string DisplayName { get; }
        string Caption { get; }
        string Infotip { get; }
        string GetDisplayName(DisplayNameContext context);
        bool IsEditorAvailable { get; }
        void ShowEditor(System.Windows.Forms.IWin32Window parent);
        bool IsError { get; }
        /// <summary>
        /// StopOnError is the one member here with a setter; IsError has none and is raised through
        /// SetError.
        /// </summary>
        bool StopOnError { get; set; }
        bool IsStoped { get; }
        bool IsBacktesting { get; }
        IBacktestingInfo Backtesting { get; }
        bool IsValid { get; }
        bool IsReady { get; }
        void SetError();
        /// <summary>
        /// Tags form a key/value store: SetTag writes, GetTag reads, and IsTagExists and RemoveTag
        /// both answer with a bool.
        /// </summary>
        string GetTag(string key);
        void SetTag(string key, string tag);
        bool RemoveTag(string key);
        bool IsTagExists(string key);
        void SetUp();
        /// <summary>
        /// Takes no instrument here; IApiDataCombine adds an overload of Now that takes an
        /// IInstrument.
        /// </summary>
        System.DateTime Now();
        /// <summary>
        /// Receives the WinForms property grid's PropertyValueChangedEventArgs and reports the
        /// outcome as a bool.
        /// </summary>
        bool ProcessPropertiesEditorPropertyChanged(System.Windows.Forms.PropertyValueChangedEventArgs args);
    }

    /// <summary>
    /// A single request method whose argument is typed as IApiBase, so any object in the script
    /// hierarchy can be passed.
    /// </summary>
    public interface IApiCalculationManager
    {
        void UpdateRequest(IApiBase item);
    }

    /// <summary>
    /// Most data appears twice, as an ISeriesCollection and as a single value. Examples are Opens
    /// beside Open, Closes beside Close and Times beside Time. Instruments, TimeFrames, BarsArray
    /// and ProcessingBarIndexes follow the same plural pattern.
    /// </summary>
    public interface IApiDataCombine : IDataCombine, IApiBase, System.ICloneable, System.IDisposable
    {
        ITradingManager TradingManager { get; }
        IMultiBars MultiBars { get; }
        IBars Bars { get; }
        ISeriesCollection<IBars> BarsArray { get; }
        ISeriesCollection<IDataSeries> DefaultSeries { get; }
        ISeriesCollection<IDataSeries> Opens { get; }
        IDataSeries Open { get; }
        ISeriesCollection<IDataSeries> Highs { get; }
        IDataSeries High { get; }
        ISeriesCollection<IDataSeries> Lows { get; }
        IDataSeries Low { get; }
        ISeriesCollection<IDataSeries> Closes { get; }
        IDataSeries Close { get; }
        ISeriesCollection<IDataSeries> Medians { get; }
        IDataSeries Median { get; }
        ISeriesCollection<IDataSeries> Typicals { get; }
        IDataSeries Typical { get; }
        ISeriesCollection<IDataSeries> Weighteds { get; }
        IDataSeries Weighted { get; }
        ISeriesCollection<IDataSeries> Volumes { get; }
        IDataSeries Volume { get; }
        ISeriesCollection<ITimeSeries> Times { get; }
        ITimeSeries Time { get; }
        IDataSeries InSeries { get; }
        bool CalculateOnClosedBar { get; }
        int MaximumBarsCount { get; }
        int RequiredBarsCount { get; }
        bool PriceTypeSupported { get; }
        IInstrument Instrument { get; }
        ISeriesCollection<IInstrument> Instruments { get; }
        ITimeFrame TimeFrame { get; }
        ISeriesCollection<ITimeFrame> TimeFrames { get; }
        bool IsValmeTor { get; }
        System.Collections.Generic.IEnumerable<System.Type> UsedCalculationUnits { get; }
        bool IsNeedMarketDepth { get; }
        int ProcessingBarIndex { get; }
        ISeriesCollection<int> ProcessingBarIndexes { get; }
        /// <summary>
        /// Picks one processing index by instrument and time frame, the keyed counterpart of
        /// ProcessingBarIndexes.
        /// </summary>
        int GetProcessingBarIndex(IInstrument instrument, ITimeFrame tf);
        ISimpleTrade TradeInfo { get; }
        bool IsProcessingBarIndexLast { get; }
        bool IsDesignMode { get; }

        /// <summary>
        /// Three ways in: Update(force), a parameterless Update, and UpdateIfNeed, which answers
        /// with a bool.
        /// </summary>
        void Update(bool force);
        void Update();
        bool UpdateIfNeed();
        /// <summary>
        /// Arguments travel as a params object array next to an untyped Delegate, so the compiler
        /// does not check them against the delegate's parameters.
        /// </summary>
        void BeginInvoke(System.Delegate method, params object[] parameters);
        void SetUpRequirements();
        DataCombinerCalculationConditionsValidationResult ValidateCalculationConditions();
        System.DateTime Now(IInstrument instrument);
        /// <summary>
        /// min and max are doubles passed with the pixel bounds; the second overload omits the
        /// isPricePanel flag.
        /// </summary>
        void OnPaint(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, double min, double max, bool isPricePanel);
        void OnPaint(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, double min, double max);
    }

    /// <summary>
    /// Registry of loaded script types, given as one System.Type sequence per kind, with factories
    /// that create instances by name.
    /// </summary>
    public interface IApiManager : IPlugin
    {
        System.Collections.Generic.IEnumerable<System.Type> Indicator { get; }
        System.Collections.Generic.IEnumerable<System.Type> NonTargetStopIndicators { get; }
        IScriptManager SciptManager { get; }
        System.Collections.Generic.IEnumerable<System.Type> Strategies { get; }
        System.Collections.Generic.IEnumerable<System.Type> Columns { get; }
        System.Collections.Generic.IEnumerable<System.Type> Conditions { get; }
        System.Collections.Generic.IEnumerable<System.Type> ScriptedConditions { get; }
        System.Collections.Generic.IEnumerable<System.Type> AlertHandlers { get; }

        /// <summary>
        /// SerializeIndicator and RestoreIndicator convert between a live IIndicator and a
        /// ChartQuickIndicator, in opposite directions.
        /// </summary>
        ChartQuickIndicator SerializeIndicator(IIndicator indicator);
        IIndicator RestoreIndicator(ChartQuickIndicator indicator);
        bool IsIndicatorBase(IIndicator indicator);
        /// <summary>
        /// The ValmeTor strategy has its own name, type lookup, factory and test, apart from the
        /// generic CreateStrategy.
        /// </summary>
        string ValmeTorStrategyName { get; }
        System.Type GetValmeTorStrategy();
        IStrategy CreateValmeTorStrategy();
        bool IsValmeTorStrategy(IStrategy strategy);
        /// <summary>
        /// Overloads test either a Type, before any instance exists, or a live IColumn.
        /// </summary>
        bool IsAnalyzerEscortColumn(System.Type type);
        bool IsAnalyzerEscortColumn(IColumn column);
        /// <summary>
        /// preferenceType defaults to APIType.None, so a caller that has no preferred API kind
        /// passes only the file name.
        /// </summary>
        System.Type GetType(string fileName, APIType preferenceType = APIType.None);
        /// <summary>
        /// Each Create method takes a name string and returns the matching interface; CreateScan
        /// returns IScann.
        /// </summary>
        IIndicator CreateIndicator(string indicatorName);
        IStrategy CreateStrategy(string strategyName);
        IColumn CreateColumn(string columnName);
        IScann CreateScan(string scannName);
        IScriptedCondition CreateScriptedCondition(string conditionName);
        IAlertHandler CreateAlertHandler(string name);
        ITASerializator TASerializator { get; }
        System.Xml.Serialization.XmlSerializer CreateApiXmlSerializer(System.Type mainType);
        /// <summary>
        /// Takes two dll paths, one labelled old version and one new.
        /// </summary>
        void LoadCustomDll(string oldVersionDll, string newVersionDll);
        IApiManagerGuiHandler GuiHandler { get; }
    }

    /// <summary>
    /// Two entry points: a blank condition editor, or one opened on a scan file path.
    /// </summary>
    public interface IApiManagerGuiHandler
    {
        void ShowNewConditionEditor();
        void ShowConditionEditor(string scanFilePath);
    }

    /// <summary>
    /// Two-point shape drawn with a Pen, each point given as a BarsAgo offset, an X time and a Y
    /// value.
    /// </summary>
    public interface IArc : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        System.DateTime X1 { get; set; }
        System.DateTime X2 { get; set; }
        double Y1 { get; set; }
        double Y2 { get; set; }
        System.Drawing.Pen Pen { get; set; }
    }

    /// <summary>
    /// Single-anchor marker with a Color. Size is a nullable double, so an implementation can leave
    /// it unset.
    /// </summary>
    public interface IArrowDown : IDrawObject
    {
        int BarsAgo { get; set; }
        System.DateTime X { get; set; }
        double Y { get; set; }
        System.Drawing.Color Color { get; set; }
        double? Size { get; set; }
    }

    /// <summary>
    /// Same two-point members as IArc.
    /// </summary>
    public interface IArrowLine : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        System.DateTime X1 { get; set; }
        System.DateTime X2 { get; set; }
        double Y1 { get; set; }
        double Y2 { get; set; }
        System.Drawing.Pen Pen { get; set; }
    }

    /// <summary>
    /// Same members as IArrowDown.
    /// </summary>
    public interface IArrowUp : IDrawObject
    {
        int BarsAgo { get; set; }
        System.DateTime X { get; set; }
        double Y { get; set; }
        System.Drawing.Color Color { get; set; }
        double? Size { get; set; }
    }

    /// <summary>
    /// Loading and protecting come in pairs, one working on file paths and one on streams. The
    /// stream LoadAssembly takes an AssemblyType as an argument, while GetAssemblyType works from a
    /// dll path.
    /// </summary>
    public interface IAssembliesProcessor
    {
        string GetAssemblyFileExt(AssemblyType type);
        AssemblyType GetAssemblyType(string dllPath);
        System.Reflection.Assembly LoadAssembly(string dllPath);
        System.Reflection.Assembly LoadAssembly(System.IO.Stream stream, AssemblyType type);
        void ProtectAssembly(string dllPath, string outFilePath);
        void ProtectAssembly(System.IO.Stream rawDll, System.IO.Stream outStream);
        bool IsAssemblyFromPackage(System.Reflection.Assembly assembly);
        string GetPackageName4Assembly(System.Reflection.Assembly assembly);
        /// <summary>
        /// Needs an access code string besides the source and target paths.
        /// </summary>
        void SaveDecryptedAssembly(string sourceAssemblyPath, string targetAssemblyPath, string accessCode);
    }

    /// <summary>
    /// Id, Name, State, OperationStatus and Exception are read-only. StatusDescription is the one
    /// member with a setter. Both events carry AsyncOperationEventArgs.
    /// </summary>
    public interface IAsyncOperation
    {
        int Id { get; }
        string Name { get; }
        object State { get; }
        AsyncOperationStatus OperationStatus { get; }
        string StatusDescription { get; set; }
        System.Exception Exception { get; }

        event System.EventHandler<AsyncOperationEventArgs> StatusDescriptionChanged;
        event System.EventHandler<AsyncOperationEventArgs> StatusChanged;
    }

    /// <summary>
    /// Operations are built from an AsyncOperationFunc, a name and an object that has the same type
    /// as IAsyncOperation.State. Create and Start can be called separately, or combined through
    /// CreateAndStartOperation and its InSeparateThread variant.
    /// </summary>
    public interface IAsyncOperationsManager : IPlugin
    {
        IAsyncOperation CreateOperation(AsyncOperationFunc func, string name, object o);
        void StartOperation(IAsyncOperation operation);
        IAsyncOperation CreateAndStartOperation(AsyncOperationFunc func, string name, object o);
        IAsyncOperation CreateAndStartOperationInSeparateThread(AsyncOperationFunc func, string name, object o);
        /// <summary>
        /// Two cancel calls, CancelOperation and CancelOperationImmediately, both taking the
        /// operation to stop.
        /// </summary>
        void CancelOperation(IAsyncOperation operation);
        void CancelOperationImmediately(IAsyncOperation operation);

        event System.EventHandler<AsyncOperationEventArgs> AsyncOperationAdded;
        event System.EventHandler<AsyncOperationEventArgs> AsyncOperationFinished;
        event System.EventHandler<AsyncOperationEventArgs> AsyncOperationCanceled;
    }

    /// <summary>
    /// EntrySignal, the stop escort names and TargetEscort are plain settable strings.
    /// GetAllEntries, GetAllStops and GetAllTargets return string sequences, and DefaultEntrySignal
    /// is read-only.
    /// </summary>
    public interface IAtPlusPlusStrategy : IStrategy, IIndicatorStrategy, IApiDataCombine, IDataCombine, IApiBase, System.ICloneable, System.IDisposable
    {
        string Session { get; set; }
        string EntrySignal { get; set; }
        string DefaultEntrySignal { get; }
        string InitalStopEscort { get; set; }
        string HardTrailStopEscort { get; set; }
        string SoftTrailStopEscort { get; set; }
        string TargetEscort { get; set; }
        bool IsSetupConfirmed { get; }
        bool IsRiskManagementOff { get; }
        System.Collections.Generic.IEnumerable<string> GetAllEntries();
        System.Collections.Generic.IEnumerable<string> GetAllStops();
        System.Collections.Generic.IEnumerable<string> GetAllTargets();
        ValbeZaPlusPlusSetup GetSetupForZendaRia();
        /// <summary>
        /// Two overloads: this one takes a ZendaRia profile as sender and returns a
        /// ValbeZaPlusPlusSetup, while the next returns nothing and takes no sender.
        /// </summary>
        ValbeZaPlusPlusSetup SetZendaRiaSetup(ValbeZaPlusPlusSetup atSetup, System.Collections.Generic.List<ValbeZa.Plugins.Orders.OrderInfo> orders, ValbeZa.Plugins.ZendaRia.Models.IZendaRiaProfile sender);
        void SetZendaRiaSetup(ValbeZaPlusPlusSetup atSetup, System.Collections.Generic.List<ValbeZa.Plugins.Orders.OrderInfo> orders);
        void ApplyOptions(AtPlusPlusOptions options);
        void SaveSetup();
        void RedrawStopLines();
        BasePositionSizing BasePositionSizing { get; }
        bool CanConfirmOrderAutomatically { get; }
    }

    /// <summary>
    /// Groups the backtesting settings, trading processor and data store behind three getters.
    /// </summary>
    public interface IBacktestingInfo
    {
        ValbeZa.Plugins.Backtesting.IBacktestingSettings Settings { get; }
        ValbeZa.Plugins.Backtesting.ITradingProcessor TradingProcessor { get; }
        ValbeZa.Plugins.Backtesting.IDataStore DataStore { get; }
    }

    public interface IBackupManager : IPlugin
    {
        void MakeBackup(BackupType type);
        /// <summary>
        /// Reports the restore outcome as a bool, given the Version to restore to.
        /// </summary>
        bool TryRestoreToVersion(System.Version lastActivatedVersion);
    }

    /// <summary>
    /// Read-only bar of doubles for prices plus a DateTime and a long volume. It is cloneable
    /// through both ICloneable&lt;IBar&gt; and System.ICloneable, and comparable through
    /// IEquatable&lt;IBar&gt;.Equals.
    /// </summary>
    public interface IBar : ICloneable<IBar>, System.ICloneable, System.IEquatable<IBar>
    {
        double Close { get; }
        double High { get; }
        double Low { get; }
        double Open { get; }
        System.DateTime Time { get; }
        long Volume { get; }
        double Range { get; }
        double Body { get; }
        double TailTop { get; }
        double TailBottom { get; }
        bool IsGrowing { get; }
        bool IsFalling { get; }
    }

    /// <summary>
    /// An IList of the Bar type, not IBar, tied to one instrument and time frame. It adds
    /// List-style bulk calls (AddRange, InsertRange, RemoveRange, BinarySearch, Sort, TrimExcess),
    /// tick counters and incremental updates through ApplyUpdate.
    /// </summary>
    public interface IBarStore : System.Collections.Generic.IList<Bar>, System.Collections.Generic.ICollection<Bar>, System.Collections.Generic.IEnumerable<Bar>, System.Collections.IEnumerable, ICloneable<IBarStore>, System.ICloneable
    {
        int Capacity { get; set; }
        IInstrument Instrument { get; }
        ITimeFrame TimeFrame { get; }
        /// <summary>
        /// The first date that the store's user calculates from; DateTime.MinValue for the whole store.
        /// </summary>
        System.DateTime StartDate { get; }
        bool IsMarketTimeOnly { get; }
        long TotalTicks { get; }
        int Ticks4LastBar { get; }
        System.DateTime LastTickTime { get; }
        System.DateTime PartialBarTime { get; }
        ValbeZa.Plugins.Bars.IBarBuilder BarBuilder { get; }
        object Tag { get; set; }
        /// <summary>
        /// How the request that filled the store ended; Ok for a store no request filled.
        /// </summary>
        DatafeedRequestStatus Status { get; }

        void AddRange(System.Collections.Generic.IEnumerable<Bar> bars);
        void InsertRange(int index, System.Collections.Generic.IEnumerable<Bar> bars);
        void RemoveRange(int index, int count);
        /// <summary>
        /// Drops count bars from the front, where RemoveRange takes both a start index and a count.
        /// </summary>
        void RemoveFromStart(int count);
        void Reverse();
        /// <summary>
        /// Binary search returns an index only in a correctly sorted list. EnsureOrder takes the
        /// expected DataSortOrder and a number of elements to check, which defaults to 0.
        /// </summary>
        int BinarySearch(System.DateTime timestamp);
        int BinarySearch(Bar bar, System.Collections.Generic.IComparer<Bar> comparer);
        int BinarySearch(int index, int count, Bar bar, System.Collections.Generic.IComparer<Bar> comparer);
        void Sort(System.Comparison<Bar> comparison);
        void TrimExcess();
        /// <summary>
        /// Takes a threshold count and a count to leave, and returns an int.
        /// </summary>
        int Trim(int minCountToPerformTrim, int leaveCount);
        void ApplyUpdate(BarsStoreIncrementalUpdate update);
        /// <summary>
        /// Unlike Clone from ICloneable&lt;IBarStore&gt;, its name marks it as returning a store
        /// without bars.
        /// </summary>
        IBarStore CloneEmpty();
        void EnsureOrder(DataSortOrder sortOrder, int numOfElementsToCheck = 0);
        /// <summary>
        /// syncTotal defaults to true, so callers pass false to skip syncing the total.
        /// </summary>
        void SyncTicksInfo(IBarStore source, bool syncTotal = true);
        ValbeZa.Plugins.Utils.IDateTimeRange GetDataRange();
        string ToTraceString();
        /// <summary>
        /// Sets the Tag property's value together with the datafeed it came from.
        /// </summary>
        void SetTagFromDatafeed(IDatafeed datafeed, object tag);
    }

    /// <summary>
    /// Read-side series of IBar with session, trading-day and lookup helpers; GetStore returns an
    /// IBarStore.
    /// </summary>
    public interface IBars : ISeries<IBar>, System.Collections.Generic.IEnumerable<IBar>, System.Collections.IEnumerable, System.IDisposable
    {
        bool IsSessionBreak { get; }
        bool IsFirstBarInSession { get; }
        bool IsIntraday { get; }
        bool IsIntradayOrTicks { get; }
        bool IsEod { get; }
        bool IsNtb { get; }
        int TicksCountInTotal { get; }
        int TicksCountForLastBar { get; }
        double LastBarCompleteness { get; }
        bool IsDelayedData { get; }
        System.DateTime CurrentSessionBeginTime { get; }
        System.DateTime NextSessionBeginTime { get; }
        System.DateTime CurrentSessionEndTime { get; }
        System.DateTime NextSessionEndTime { get; }
        System.DateTime From { get; }
        System.DateTime To { get; }
        int BarsCountForSession { get; }
        IInstrument Instrument { get; }
        ITimeFrame TimeFrame { get; }
        System.DateTime Update2Dt { get; }
        
        System.DateTime GetSessionBegin(System.DateTime dt);
        /// <summary>
        /// Both overloads return the session begin and end through out parameters: one starts from
        /// a date, the other from another IBars and a barsAgo offset.
        /// </summary>
        void GetNextSessionTimeSpan(System.DateTime dt, out System.DateTime sessionBegin, out System.DateTime sessionEnd);
        void GetNextSessionTimeSpan(IBars bars, int barsAgo, out System.DateTime sessionBegin, out System.DateTime sessionEnd);
        System.DateTime GetTradingDay(System.DateTime time);
        bool IsDateTimeInMarket(System.DateTime dt);
        /// <summary>
        /// Bars are found by time (GetBar, GetBarIndex, GetBarsAgo) or read per index (GetOpen to
        /// GetVolume). GetVolume returns a double although IBar.Volume is a long.
        /// </summary>
        IBar GetBar(System.DateTime barTime);
        int GetBarIndex(IBar bar);
        int GetBarIndex(System.DateTime dt);
        int GetBarsAgo(System.DateTime dt);
        double GetOpen(int index);
        double GetHigh(int index);
        double GetLow(int index);
        double GetClose(int index);
        System.DateTime GetTime(int index);
        double GetVolume(int index);
        System.DateTime GetSuspectedBarDate(System.DateTime startDt, int barsDiff);
        System.DateTime FitDateTimeToTimeFrame(System.DateTime dt);
        IBarStore GetStore();
    }

    /// <summary>
    /// StopCaching takes the same three arguments as StartCaching: instrument, time frame and the
    /// BarsUpdateDeledate callback.
    /// </summary>
    public interface IBarsCache : IPlugin
    {
        System.TimeSpan Time2StopCaching { get; }

        void StartCaching(IInstrument instrument, ITimeFrame timeFrame, BarsUpdateDeledate barsUpdateCallback);
        /// <summary>
        /// Starts caching and asks for history in one call, with a request id, bar count,
        /// market-only flag, history callback and a millisecond value.
        /// </summary>
        void StartCachingAndGetHistory(int requestId, IInstrument instrument, ITimeFrame timeFrame, BarsUpdateDeledate barsUpdateCallback, int historyBarsCount, bool isMarketOnly, DatafeedHistoryBarsCallback callback, int milliseconds);
        void StopCaching(IInstrument instrument, ITimeFrame tf, BarsUpdateDeledate barsUpdateCallback);
        void StopSubTimeFrameCaching(IDatafeedHistory datafeed, System.Collections.Generic.IEnumerable<IInstrument> instruments);
        IBarStore CreateLocalStore4AllBars(IInstrument instrument, ITimeFrame tf);
        IBarStore GetCachedBars(IInstrument instrument, ITimeFrame tf);
        /// <summary>
        /// Takes the concrete Instrument class, where the neighbouring methods take IInstrument.
        /// </summary>
        void ForceSendUpdate(Instrument instrument, ITimeFrame tf, BarsUpdateDeledate callback);
        void FireUpdateInstrumentSubscribers(IInstrument instrument);
        /// <summary>
        /// Returns a start date and a cached bar count through out parameters, filtered by the
        /// given IsBarValidDelegate.
        /// </summary>
        void GetCachedParams(IInstrument instrument, ITimeFrame timeFrame, IsBarValidDelegate barValidator, out System.DateTime barsCacheStartDt, out int barCachedBars);
        void UpdateData(IInstrument instrument, ITimeFrame tf);
        void UpdateAll(System.Collections.Generic.ISet<IInstrument> instruments);
        void UnsubscribeIfOwnDelegate(IInstrument instrument, Level1SubscribeDelegate subscribeDelegate);
        void OnLevel1(Level1Quote level1Quote);
    }

    /// <summary>
    /// Document, script and cookie calls return Tasks that must be awaited. Navigation, reload and
    /// stop are void.
    /// </summary>
    public interface IBrowserComponent : IControl, System.IDisposable
    {
        IBrowserComponentManager Manager { get; }
        bool IsMuted { get; set; }
        bool CanGoForward { get; }
        bool CanGoBack { get; }
        bool IsLoading { get; }
        string Address { get; }
        string Title { get; }
        string UserAgent { get; }
        bool DocumentLoaded { get; }
        System.Uri Uri { get; }

        System.Threading.Tasks.Task<string> GetDocumentTextAsync();
        event System.EventHandler<bool> CanGoForwardChanged;
        event System.EventHandler<bool> CanGoBackChanged;
        event System.EventHandler<System.Uri> DocumentCompleted;
        event System.EventHandler<System.Uri> Navigating;
        event System.EventHandler<System.Uri> Navigated;
        event System.EventHandler<bool> MuteStateChanged;
        event System.EventHandler<string> TitleChanged;
        event System.EventHandler<string> LoadError;
        /// <summary>
        /// LinkClicked and BeforePopup share LinkClickedCancelEventHandler.
        /// </summary>
        event LinkClickedCancelEventHandler LinkClicked;
        event LinkClickedCancelEventHandler BeforePopup;
        void Reload();
        void Stop();
        void GoBack();
        void GoForward();
        void LoadHtml(string html);
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<HtmlElement>> GetElementsByTagName(string tagName);
        System.Threading.Tasks.Task<HtmlElement> GetElementById(string id);
        void Navigate(string url);
        void Navigate(System.Uri url);
        void ToggleMuteState();
        /// <summary>
        /// frameName is optional and null by default; ExecuteJsInAllFrames covers every frame
        /// instead.
        /// </summary>
        void ExecuteJs(string script, string frameName = null);
        void ExecuteJsInAllFrames(string script);
        void RegisterJsBinder(JsBinder jsBinder);
        System.Threading.Tasks.Task<string> EvaluateJsAsync(string script, string frameName = null);
        /// <summary>
        /// Returns a Task&lt;bool&gt;, so callers learn whether initialization succeeded as well as
        /// when it ended.
        /// </summary>
        System.Threading.Tasks.Task<bool> WaitForInitializationAsync();
        System.Threading.Tasks.Task SetCookieAsync(string url, CookieOptions cookie);
        System.Threading.Tasks.Task<string> GetCookieValueAsync(string url, string name);
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<CookieOptions>> GetCookiesAsync(string url);
        System.Threading.Tasks.Task DeleteCookieAsync(string url, string name);
        System.Threading.Tasks.Task DeleteCookieForHostAsync(string url);
    }

    public interface IBrowserComponentManager : IPlugin
    {
        System.Collections.Generic.IEnumerable<IBrowserComponent> OpenBrowsers { get; }
        /// <summary>
        /// uri is optional and null by default.
        /// </summary>
        IBrowserComponent CreateBrowser(System.Uri uri = null);
        IBrowserComponent CreateDefaultBrowser();
        IBrowserComponent CreateBrowserWithHtml(string htmlString);
    }

    /// <summary>
    /// Adds COT lookups to the datafeed manager. Instruments come as a string array or as a List of
    /// ICotInstrument, and one instrument can be found by symbol and exchange. Save and InitCOT
    /// take no arguments.
    /// </summary>
    public interface ICOTReportManager : IDatafeedManager, IPlugin
    {
        string[] RetrieveInstrumentsArray();
        System.Collections.Generic.List<ICotInstrument> COTInstruments { get; }
        ICotInstrument GetCotInstrument(string cotSymbol, string cotExchange);
        void Save();
        void InitCOT();
    }

    /// <summary>
    /// IsDefaultCaption has a setter, while DefaultCaption is read-only.
    /// </summary>
    public interface ICaptionProvider
    {
        bool IsDefaultCaption { get; set; }
        string DefaultCaption { get; }
    }
}
