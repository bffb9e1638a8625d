/*
 * A grid column that runs the entry escorts of an analyzer session on each bar and turns every
 * escort with a set trade direction into a signal. The escorts are built lazily from the setup
 * manager's three collections for the session, or from Entry_ indicator types when the session
 * stores none. OnCalculate feeds every escort a StrategyFeeder snapshot and then adds, replaces or
 * drops its signal. UpdateSignals filters the signals by direction and trading hours, sorts them
 * newest first, and publishes the first as the cell text and signal escort. Choosing a signal, by
 * click, double-click or drop-down selection, submits a one-unit order. Level1 ticks keep a
 * running high and low that go into the feeder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ValbeZa.Custom;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValmeTor.PreferenceManager;
using ValbeZa.Helper;
using ValbeZa.API;
using ValmeTor.Base;
using ValmeTor.Preferences;
using ValmeTor.Gold.Properties;
using AnalyzerSignals;

namespace ValmeTor.Gold.AnalyzerEscort
{
  [DefaultProperty(nameof(Session))]
  public sealed class AnalyzerEscortColumn : 
    ValmeTorColumn,
    IAnalyzerEscortColumn,
    IColumnForSignal,
    IColumn,
    IApiDataCombine,
    IDataCombine,
    IApiBase,
    ICloneable,
    IDisposable,
    IColumnMultiValueProvider
  {
    private Bitmap emptyBitmap;
    private Bitmap signalBitmap;
    /// <summary>
    /// False until InitializeEntryEscorts runs. The Session setter clears it, so the next OnInit or
    /// OnCalculate rebuilds the escort list for the new session.
    /// </summary>
    private bool isInitialized;
    private EntryEscortCollection primaryEscorts;
    private EntryEscortCollection secondaryEscorts;
    private EntryEscortCollection tertiaryEscorts;
    private MTFLines mtfLines;
    private ChartFormationHandler chartFormationHandler;
    private IEntryBase signalEscort;
    private bool soundSuppressed;
    /// <summary>
    /// CurrentLast, CurrentBid and CurrentAsk are copied into every StrategyFeeder. CurrentLast
    /// also drives the ActualHigh/ActualLow tracking in UpdateHighLow.
    /// </summary>
    public double CurrentBid;
    public double CurrentAsk;
    public double CurrentLast;
    public double ActualHigh;
    public double ActualHighBid;
    public double ActualLow;
    public double ActualLowAsk;
    public bool ResetHighLow;
    private SetupManager setupManager;
    public object Connection;
    public object StrategyFeeder;
    private int requiredBars;
    private int signalFromLast;
    private string session;
    private SignalType signalDirection;
    private bool showSignalOutsideRth;
    private bool hasSignal;
    private Color backNoSignalColor;
    private DateTime lastAlertTime;
    /// <summary>
    /// Holds at most one signal per entry escort, because OnCalculate removes an escort's old
    /// signal before it adds a new one.
    /// </summary>
    private readonly List<AnalyzerSignals.AnalyzerEscortSignal> signals;
    private readonly List<AnalyzerSignals.AnalyzerEscortSignal> selectedSignals;
    /// <summary>
    /// The filtered, sorted view built by UpdateSignals. It is replaced as a whole, never edited in
    /// place.
    /// </summary>
    private List<AnalyzerSignals.AnalyzerEscortSignal> currentSignals;
    private AnalyzerSignals.AnalyzerEscortSignal lastSignal;
    private Color signalColor;
    private IndicatorBase seasonalIndicator;
    private bool isSessionValid;
    private AnalyzerEscortManager analyzerEscortManager;
    private List<IEntryBase> entries;
    /// <summary>
    /// Pre-incremented for each new signal, so the first id is 1. It feeds the signal's hash and
    /// equality.
    /// </summary>
    private int signalId;

    public AnalyzerEscortColumn()
    {
      signals = new List<AnalyzerEscortSignal>();
      selectedSignals = new List<AnalyzerEscortSignal>();
      currentSignals = new List<AnalyzerEscortSignal>();
      backNoSignalColor = Color.Empty;
      signalColor = Color.LightGreen;
      showSignalOutsideRth = true;
      requiredBars = 300;
    }

    [CategoryGeneral]
    [Description("Analyzer Column Session. It is replace 'Caption' property and will be displayed in column header")]
    [TypeConverter(typeof (AnalyzerEscortSessionConverter))]
    [Browsable(true)]
    [DisplayName("Session")]
    public string Session
    {
      get
      {
        return session ?? string.Empty;
      }
      set
      {
        // Setting the same name does nothing. A new name drops all signals and forces the escorts
        // to be rebuilt.
        if (session == value)
          return;
        session = value;
        isInitialized = false;
        ResetSignals();
      }
    }

    [Description("It allows to filter signal directions (None - both directions)")]
    [CategoryGeneral]
    [Browsable(true)]
    [DisplayName("Signal Direction")]
    public SignalType SignalDirection
    {
      get
      {
        return this.signalDirection;
      }
      set
      {
        // Has no equality check: every assignment recomputes the visible signals and the cell text
        // at once.
        signalDirection = value;
        UpdateSignals();
      }
    }

    private void InitializeEntryEscorts()
    {
      primaryEscorts = GetPrimaryEscorts();
      secondaryEscorts = GetSecondaryEscorts();
      tertiaryEscorts = GetTertiaryEscorts();
      // Merges the three collections and skips any that are null. It keeps only IEntryBase items,
      // and Distinct removes entries that appear in more than one collection.
      entries = new[] { primaryEscorts, secondaryEscorts, tertiaryEscorts }.Where(c => c != null).SelectMany(c => c.List).OfType<IEntryBase>().Distinct().ToList();
      // A session without stored escorts runs the entry escorts of the escort dlls.
      if (entries.Count == 0 && Core != null)
        entries = Core.ApiManager.Indicator.Where(t => typeof(IEntryBase).IsAssignableFrom(t) && !t.IsAbstract && t.Name.StartsWith("Entry_"))
          .Select(t => new EscortManager(Core).GetEscortObject(null, "Entry_", "Entry_" + t.Namespace + "." + t.Name + ",1")).OfType<IEntryBase>().ToList();
      // Set even when the list ends up empty. Without Core and stored escorts, the column then
      // runs no escorts until Session changes.
      isInitialized = true;
    }

    private Bitmap CreateSignalBitmap(Color color)
    {
      // The 8x8 canvas holds an ellipse spanning pixels 0..7.
      var bitmap = new Bitmap(8, 8);
      using (var graphics = Graphics.FromImage(bitmap))
      using (var brush = new SolidBrush(color))
        graphics.FillEllipse(brush, 0, 0, 7, 7);
      return bitmap;
    }

    /// <summary>
    /// A click on the cell acts on the column's current signal: its entry escort places the entry order.
    /// </summary>
    public void ActivateSignal()
    {
      // Does nothing while no signal is visible.
      if (lastSignal != null)
        OnSelectedValueChanged(lastSignal);
    }

    [CategoryGeneral]
    [DisplayName("Show Signal Outside RTH")]
    [Browsable(true)]
    [Description("Is show signals outside regular trading hours")]
    public bool ShowSignalOutsideRth
    {
      get
      {
        return showSignalOutsideRth;
      }
      set
      {
        showSignalOutsideRth = value;
      }
    }

    [XmlIgnore]
    [Browsable(true)]
    [DisplayNameLocalized("Str_BackColorNoSignal_DisplayName", typeof (Resources))]
    [DescriptionLocalized("Str_BackColorNoSignal_Description", typeof (Resources))]
    [CategoryDisplay]
    public Color BackNoSignalColor
    {
      get
      {
        return this.backNoSignalColor;
      }
      set
      {
        backNoSignalColor = value;
      }
    }

    [XmlElement(ElementName = "BackNoSignalColor")]
    [Browsable(false)]
    public string BackNoSignalColorARGBStr
    {
      get
      {
        // Stores the colour as its ARGB integer in decimal. For example, Color.Red is written as
        // "-65536".
        return backNoSignalColor.ToArgb().ToString();
      }
      set
      {
        int argb;
        // Text that does not parse as an integer leaves the colour unchanged.
        if (int.TryParse(value, out argb))
          backNoSignalColor = Color.FromArgb(argb);
      }
    }

    public override string Infotip
    {
      get
      {
        return "The entry escorts of the analyzer session and their signals";
      }
    }

    public override string DisplayName
    {
      get
      {
        return string.IsNullOrEmpty(Session) ? "Analyzer Escort" : Session;
      }
    }

    [DisplayNameLocalized("Str_ValmeTor_LoadBarsCount_DisplayName", typeof (Resources))]
    public override int RequiredBarsCount
    {
      get
      {
        return requiredBars;
      }
      set
      {
        requiredBars = value;
      }
    }

    internal string[] GetSessionNames()
    {
      return GetPreferenceManager()?.GetAnalyzerSessionNames();
    }

    private void EnsureSignalBitmap()
    {
      // Each bitmap is created once. signalBitmap keeps the signalColor it had on the first call.
      if (emptyBitmap == null)
        emptyBitmap = new Bitmap(8, 8);
      if (signalBitmap == null)
        signalBitmap = CreateSignalBitmap(signalColor);
    }

    protected override async void OnBarsRequirements()
    {
      base.OnBarsRequirements();
    }

    protected override void OnInit()
    {
      // Escorts are built only once per session, but the manager is fetched and the column
      // registered on every OnInit.
      if (!isInitialized)
        InitializeEntryEscorts();
      analyzerEscortManager = CreateAnalyzerEscortManager();
      analyzerEscortManager?.Register(this);
    }

    public override bool CheckValidity()
    {
      return true;
    }

    public override void PlaySound(string filePath)
    {
    }

    private void SaveSignalList()
    {
    }

    private void RestoreSignalList()
    {
    }

    private void OnSwitchContextChanged(object sender, EventArgs e)
    {
    }

    public override void Dispose()
    {
      // Unregisters from the manager before clearing the signals, so the manager no longer reaches
      // this column.
      analyzerEscortManager?.Unregister(this);
      ResetSignals();
    }

    protected override void OnLevel1(Level1Args e)
    {
      // Uses CurrentLast as it stands when the Level1 event arrives.
      UpdateHighLow();
    }

    private void SubscribeContextChanged()
    {
    }

    /// <summary>
    /// Runs each entry escort of the session on the bar: an escort whose trade direction is set signals its
    /// entry (a new signal when the direction or price changed); a flat escort's signal is dropped.
    /// </summary>
    protected override void OnCalculate()
    {
      if (!isInitialized)
        InitializeEntryEscorts();
      var feeder = GetStrategyFeeder();
      bool changed = false;
      foreach (var entry in entries.OfType<EntryBase>())
      {
        // ProcessingBarIndex is zero-based, so adding one gives the bars available. With a minimum
        // of 20 at index 18, 19 < 20 and the escort is skipped.
        if (ProcessingBarIndex + 1 < entry.GetMinimumBars())
          continue;
        // One feeder snapshot is shared by all escorts on this bar, and the escort computes its
        // state in PerformBarUpdate.
        entry.SetUp(feeder);
        entry.PerformBarUpdate();
        // Buy maps to Long, Sell to Short, and anything else to None.
        var type = entry.TradeDirection == TradeDirection.Buy ? SignalType.Long : entry.TradeDirection == TradeDirection.Sell ? SignalType.Short : SignalType.None;
        // Text carries direction, escort name and entry price. A None direction still yields
        // "Short" text, but such a signal is never added.
        var text = $"{(type == SignalType.Long ? "Long" : "Short")} {entry.GetType().Name} {entry.GetEntryPrice().ToString("F" + GetDecimals())}";
        var old = signals.FirstOrDefault(s => s.GetEntry() == entry);
        // A signal is replaced when the escort turns flat or its text changes, for example a new
        // entry price. Setting old to null lets the code below add the fresh one.
        if (old != null && (type == SignalType.None || old.ToString() != text))
        {
          signals.Remove(old);
          changed = true;
          old = null;
        }
        // An unchanged signal keeps its original id and bar time.
        if (type == SignalType.None || old != null)
          continue;
        // Offset 0 ties the signal time to the bar now being processed.
        signals.Add(new AnalyzerEscortSignal(this, entry, type, ProcessingBarIndex, Bars.Count, ++signalId, signalColor, text, ConditionPriority.Medium, 0));
        changed = true;
      }
      // Recomputes the view only when a signal was added or removed.
      if (changed)
        UpdateSignals();
    }

    /// <summary>
    /// The signals shown: those the direction filter lets through, newest first; the newest is the cell's text.
    /// </summary>
    private void UpdateSignals()
    {
      currentSignals = GetOrderedSignals().ToList();
      lastSignal = currentSignals.FirstOrDefault();
      // hasSignal is true only while at least one signal passes the filters.
      SetSignal(lastSignal != null);
      SetSignalEscort(lastSignal?.GetEntry());
      Text = lastSignal?.ToString() ?? string.Empty;
    }

    private int CompareBySignalTime(AnalyzerSignals.AnalyzerEscortSignal first, AnalyzerSignals.AnalyzerEscortSignal second)
    {
      // Arguments are reversed for a descending sort: a 10:05 signal comes before a 10:00 one.
      // Equal times put the higher bar index first.
      int byTime = second.GetSignalTime().CompareTo(first.GetSignalTime());
      return byTime != 0 ? byTime : second.GetBarIndex().CompareTo(first.GetBarIndex());
    }

    private void UpdateSessions()
    {
    }

    private void CheckSessionHighLow()
    {
    }

    private void CheckAlerts()
    {
    }

    private void InitializeSession()
    {
    }

    public IndicatorBase CreateSeasonalIndicator()
    {
      return null;
    }

    private void UpdateHighLow()
    {
      // A zero ActualHigh counts as unset. For example, ticks of 100, 102 and 99 give a high of
      // 102 and a low of 99.
      if (ResetHighLow || ActualHigh == 0)
      {
        ActualHigh = ActualLow = CurrentLast;
        ResetHighLow = false;
      }
      ActualHigh = Math.Max(ActualHigh, CurrentLast);
      ActualLow = Math.Min(ActualLow, CurrentLast);
    }

    private void ResetSignals()
    {
      signals.Clear();
      selectedSignals.Clear();
      currentSignals = new List<AnalyzerEscortSignal>();
      lastSignal = null;
      hasSignal = false;
      signalEscort = null;
    }

    private AnalyzerEscortManager CreateAnalyzerEscortManager()
    {
      // Null without Core. Callers that need the setup manager go through the cache in
      // GetSetupManager.
      return Core == null ? null : AnalyzerEscortManager.Get(Core);
    }

    private DateTime GetNow()
    {
      return Now();
    }

    private void SetSignalEscort(IEntryBase entry)
    {
      signalEscort = entry;
    }

    private int GetDecimals()
    {
      var tickSize = Instrument?.TickSize ?? 0;
      // Decimals come from the tick size. A tick of 0.01 gives -log10 = 2, and the 1e-9 keeps
      // Ceiling at 2. A tick of 0.5 gives 1. A missing or non-positive tick gives 2.
      return tickSize > 0 ? Math.Max(0, (int)Math.Ceiling(-Math.Log10(tickSize) - 1e-9)) : 2;
    }

    /// <summary>
    /// Each entry escort of the session with its state: its signal, or none.
    /// </summary>
    protected override string GetTooltipCore(object data)
    {
      // Null before the escorts are built. After that there is one line per escort, in list order.
      if (entries == null)
        return null;
      return string.Join(Environment.NewLine, entries.Select(e => e.GetType().Name + ": " + (signals.FirstOrDefault(s => s.GetEntry() == e)?.ToString() ?? "no signal")));
    }

    public override string ToString()
    {
      return DisplayName;
    }

    private bool IsAfterLastTradedDate(DateTime time, ITimeFrame timeFrame)
    {
      // True only when bars exist and the time is later than Time[0].
      return Bars != null && Bars.Count > 0 && time > Time[0];
    }

    public bool IsReversalTime(DateTime currentTime)
    {
      return true;
    }

    private SetupManager GetSetupManager()
    {
      // Caches the first non-null result. A null result is looked up again on the next call.
      return setupManager ?? (setupManager = LoadSetupManager(false));
    }

    private SetupManager LoadSetupManager(bool skipServices)
    {
      return CreateAnalyzerEscortManager()?.SetupManager;
    }

    private IPreferenceManager GetPreferenceManager()
    {
      return Core?.PreferenceManager;
    }

    private string GetSessionName()
    {
      return Session;
    }

    [Browsable(false)]
    public IHedgeEscortManager HedgeEscortManager
    {
      get
      {
        return Core?.HedgeEscortManager;
      }
    }

    private bool TryRegisterBroadcast()
    {
      return true;
    }

    public StrategyFeeder GetStrategyFeeder()
    {
      return new StrategyFeeder
      {
        parent = this, Open = Open, High = High, Low = Low, Close = Close, Time = Time, Bars = Bars, instrument = Instrument,
        tickSize = Instrument != null && Instrument.TickSize > 0 ? Instrument.TickSize : 0.01, processingBarIndex = ProcessingBarIndex,
        actualPrice = CurrentLast, currentBid = CurrentBid, currentAsk = CurrentAsk, currentHigh = ActualHigh, currentLow = ActualLow,
      };
    }

    [Browsable(false)]
    public IEnumerable<object> Values
    {
      get
      {
        return GetValues();
      }
    }

    [Browsable(false)]
    public object CurrentValue
    {
      get
      {
        return GetCurrentValue();
      }
    }

    public bool AutoAdjustDropDownWidth
    {
      get
      {
        return false;
      }
    }

    public void HandleSelectedValueChanged(object selectedValue)
    {
      OnSelectedValueChanged(selectedValue);
    }

    private object GetCurrentValue()
    {
      return lastSignal;
    }

    private IEnumerable<object> GetValues()
    {
      // Returns a copy, so later updates to currentSignals do not change a list already handed
      // out.
      return currentSignals.Cast<object>().ToList();
    }

    private IEnumerable<AnalyzerSignals.AnalyzerEscortSignal> GetOrderedSignals()
    {
      // A signal must pass both the direction filter and the trading-hours filter.
      var visible = signals.Where(s => IsSignalVisible(s) && IsSignalAllowed(s)).ToList();
      visible.Sort(CompareBySignalTime);
      return visible;
    }

    private static int ComparePriority(AnalyzerSignals.AnalyzerEscortSignal first, AnalyzerSignals.AnalyzerEscortSignal second)
    {
      // Orders by the enum value of the priority, lowest first.
      return first.GetPriority().CompareTo(second.GetPriority());
    }

    /// <summary>
    /// The chosen signal's entry escort places its entry order: a buy or sell of one unit of the instrument
    /// at the escort's entry price, of the escort's order type.
    /// </summary>
    private bool OnSelectedValueChanged(object selectedValue)
    {
      var signal = selectedValue as AnalyzerEscortSignal;
      // No order is sent without a signal, a trading manager and an instrument, and the method
      // then returns false.
      if (signal == null || Core?.TradingManager == null || Instrument == null)
        return false;
      var entry = signal.GetEntry();
      var price = entry.GetEntryPrice();
      var type = entry.OrderType;
      Core.TradingManager.SubmitOrder(new Order4Place
      {
        Instrument = (Instrument)Instrument,
        OrderDirection = CreateBuySellAction(signal) == ChartBuySellAction.Buy ? OrderDirection.Buy : OrderDirection.Sell,
        Type = type,
        Quantity = 1,
        Price = type == OrderType.Limit || type == OrderType.StopLimit ? price : 0,
        StopPrice = type == OrderType.Stop || type == OrderType.StopLimit ? price : 0,
        Name = entry.GetType().Name,
        Mode = OrderMode.Direct,
        Tif = TimeInForce.Day,
      }, false);
      return true;
    }

    protected override bool OnMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
    {
      // Returns true only when an order was submitted.
      return lastSignal != null && OnSelectedValueChanged(lastSignal);
    }

    private bool IsSignalVisible(AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      // None lets both directions through.
      return signalDirection == SignalType.None || signal.GetSignalType() == signalDirection;
    }

    private ChartBuySellAction CreateBuySellAction(
      AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      return signal.GetSignalType() == SignalType.Short ? ChartBuySellAction.Sell : ChartBuySellAction.Buy;
    }

    private EntryEscortCollection GetPrimaryEscorts()
    {
      // The three escort sources are all keyed by the current Session name.
      return GetSetupManager()?.GetAllEntries(Session);
    }

    private EntryEscortCollection GetSecondaryEscorts()
    {
      return GetSetupManager()?.GetEntryConditions(Session);
    }

    private EntryEscortCollection GetTertiaryEscorts()
    {
      return GetSetupManager()?.GetScriptedEntryConditions(Session);
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool IsBroadcastSignalsForbidden
    {
      get
      {
        // Always reports true, and the setter ignores its value.
        return true;
      }
      set
      {
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool HasSignal
    {
      get
      {
        return hasSignal;
      }
      set
      {
        SetSignal(value);
      }
    }

    public void SetSignal(bool value)
    {
      hasSignal = value;
    }

    [XmlIgnore]
    [Browsable(false)]
    public IEntryBase SignalEscort
    {
      get
      {
        return signalEscort;
      }
    }

    private bool IsSignalAllowed(AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      // A signal is hidden only when outside-RTH display is off, an instrument is set, and the
      // signal time is later than Time[0].
      return showSignalOutsideRth || Instrument == null || !IsAfterLastTradedDate(signal.GetSignalTime(), TimeFrame);
    }
  }
}
