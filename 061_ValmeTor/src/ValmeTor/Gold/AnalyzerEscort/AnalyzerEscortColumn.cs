using System;
using System.Collections.Generic;
using System.Drawing;
using ValbeZa.Custom;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValmeTor.PreferenceManager;
using ValbeZa.Helper;
using ValbeZa.API;
using ValmeTor.Base;
using ValmeTor.Preferences;
using ValmeTor.Gold.Properties;

namespace ValmeTor.Gold.AnalyzerEscort
{
  /// <summary>
  /// Session is the property the property grid selects first when this column is edited.
  /// </summary>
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
    private bool isInitialized;
    private EntryEscortCollection primaryEscorts;
    private EntryEscortCollection secondaryEscorts;
    private EntryEscortCollection tertiaryEscorts;
    private MTFLines mtfLines;
    private ChartFormationHandler chartFormationHandler;
    private IEntryBase signalEscort;
    private bool soundSuppressed;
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
    /// The two readonly lists are never reassigned, so code that holds a reference to them keeps
    /// seeing the same instances; currentSignals can be swapped.
    /// </summary>
    private readonly List<AnalyzerSignals.AnalyzerEscortSignal> signals;
    private readonly List<AnalyzerSignals.AnalyzerEscortSignal> selectedSignals;
    private List<AnalyzerSignals.AnalyzerEscortSignal> currentSignals;
    private AnalyzerSignals.AnalyzerEscortSignal lastSignal;
    private Color signalColor;
    private IndicatorBase seasonalIndicator;
    private bool isSessionValid;

    public AnalyzerEscortColumn()
    {
    }

    /// <summary>
    /// Session also serves as the column header text, in place of Caption. The converter supplies
    /// the drop-down of allowed session names.
    /// </summary>
    [CategoryGeneral]
    [Description("Analyzer Column Session. It is replace 'Caption' property and will be displayed in column header")]
    [TypeConverter(typeof (AnalyzerEscortSessionConverter))]
    [Browsable(true)]
    [DisplayName("Session")]
    public string Session
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// SignalType None means no direction filter: signals in both directions are shown.
    /// </summary>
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
      }
    }

    private void InitializeEntryEscorts()
    {
    }

    private Bitmap CreateSignalBitmap(Color color)
    {
      return null;
    }

    public void ActivateSignal()
    {
    }

    [CategoryGeneral]
    [DisplayName("Show Signal Outside RTH")]
    [Browsable(true)]
    [Description("Is show signals outside regular trading hours")]
    public bool ShowSignalOutsideRth
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    /// <summary>
    /// Color is kept out of XML here. It is persisted through BackNoSignalColorARGBStr, which is
    /// written under the same element name, so saved layouts keep the "BackNoSignalColor" tag.
    /// </summary>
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
      }
    }

    /// <summary>
    /// Hidden from the property grid because it exists only to carry BackNoSignalColor through XML
    /// serialization.
    /// </summary>
    [XmlElement(ElementName = "BackNoSignalColor")]
    [Browsable(false)]
    public string BackNoSignalColorARGBStr
    {
      get
      {
        return (string) null;
      }
      set
      {
      }
    }

    public override string Infotip
    {
      get
      {
        return (string) null;
      }
    }

    public override string DisplayName
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The display name comes from localized resources, so the label follows the UI language.
    /// </summary>
    [DisplayNameLocalized("Str_ValmeTor_LoadBarsCount_DisplayName", typeof (Resources))]
    public override int RequiredBarsCount
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    internal string[] GetSessionNames()
    {
      return null;
    }

    private void EnsureSignalBitmap()
    {
    }

    /// <summary>
    /// async void: callers cannot await or catch failures from this override. The base requirements
    /// are applied first.
    /// </summary>
    protected override async void OnBarsRequirements()
    {
      base.OnBarsRequirements();
    }

    protected override void OnInit()
    {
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
    }

    protected override void OnLevel1(Level1Args e)
    {
    }

    private void SubscribeContextChanged()
    {
    }

    protected override void OnCalculate()
    {
    }

    private void UpdateSignals()
    {
    }

    /// <summary>
    /// Has the Comparison&lt;T&gt; shape, so it can be passed directly to List.Sort for ordering by
    /// signal time.
    /// </summary>
    private int CompareBySignalTime(AnalyzerSignals.AnalyzerEscortSignal first, AnalyzerSignals.AnalyzerEscortSignal second)
    {
      return 0;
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
    }

    private void ResetSignals()
    {
    }

    private AnalyzerEscortManager CreateAnalyzerEscortManager()
    {
      return (AnalyzerEscortManager) null;
    }

    /// <summary>
    /// A single point for reading the current time, so every time check in the column uses the same
    /// clock source.
    /// </summary>
    private DateTime GetNow()
    {
      return Now();
    }

    private void SetSignalEscort(IEntryBase entry)
    {
    }

    private int GetDecimals()
    {
      return 0;
    }

    protected override string GetTooltipCore(object data)
    {
      return null;
    }

    public override string ToString()
    {
      return null;
    }

    private bool IsAfterLastTradedDate(DateTime time, ITimeFrame timeFrame)
    {
      return true;
    }

    public bool IsReversalTime(DateTime currentTime)
    {
      return true;
    }

    private SetupManager GetSetupManager()
    {
      return null;
    }

    private SetupManager LoadSetupManager(bool skipServices)
    {
      return null;
    }

    private IPreferenceManager GetPreferenceManager()
    {
      return (IPreferenceManager) null;
    }

    private string GetSessionName()
    {
      return null;
    }

    [Browsable(false)]
    public IHedgeEscortManager HedgeEscortManager
    {
      get
      {
        return (IHedgeEscortManager) null;
      }
    }

    private bool TryRegisterBroadcast()
    {
      return true;
    }

    /// <summary>
    /// A new StrategyFeeder is created on every call; callers do not share one instance.
    /// </summary>
    public StrategyFeeder GetStrategyFeeder()
    {
      return new StrategyFeeder();
    }

    /// <summary>
    /// Values and CurrentValue feed the drop-down list (IColumnMultiValueProvider). Both are hidden
    /// from the property grid.
    /// </summary>
    [Browsable(false)]
    public IEnumerable<object> Values
    {
      get
      {
        return null;
      }
    }

    [Browsable(false)]
    public object CurrentValue
    {
      get
      {
        return null;
      }
    }

    public bool AutoAdjustDropDownWidth
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Entry point used when the user picks a signal from the drop-down list.
    /// </summary>
    public void HandleSelectedValueChanged(object selectedValue)
    {
    }

    private object GetCurrentValue()
    {
      return null;
    }

    private IEnumerable<object> GetValues()
    {
      return null;
    }

    private IEnumerable<AnalyzerSignals.AnalyzerEscortSignal> GetOrderedSignals()
    {
      return null;
    }

    /// <summary>
    /// Static comparison by priority, usable as a sort delegate like CompareBySignalTime.
    /// </summary>
    private static int ComparePriority(AnalyzerSignals.AnalyzerEscortSignal first, AnalyzerSignals.AnalyzerEscortSignal second)
    {
      return 0;
    }

    private bool OnSelectedValueChanged(object selectedValue)
    {
      return true;
    }

    /// <summary>
    /// Returns a bool to report whether the double click was handled by this column.
    /// </summary>
    protected override bool OnMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
    {
      return true;
    }

    private bool IsSignalVisible(AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      return true;
    }

    private ChartBuySellAction CreateBuySellAction(
      AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      return (ChartBuySellAction) null;
    }

    private EntryEscortCollection GetPrimaryEscorts()
    {
      return (EntryEscortCollection) null;
    }

    private EntryEscortCollection GetSecondaryEscorts()
    {
      return (EntryEscortCollection) null;
    }

    private EntryEscortCollection GetTertiaryEscorts()
    {
      return (EntryEscortCollection) null;
    }

    /// <summary>
    /// XmlIgnore on this property and on HasSignal and SignalEscort keeps runtime state out of
    /// saved layouts, so it is not restored on load.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public bool IsBroadcastSignalsForbidden
    {
      get
      {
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
        return true;
      }
      set
      {
      }
    }

    public void SetSignal(bool value)
    {
    }

    [XmlIgnore]
    [Browsable(false)]
    public IEntryBase SignalEscort
    {
      get
      {
        return null;
      }
    }

    private bool IsSignalAllowed(AnalyzerSignals.AnalyzerEscortSignal signal)
    {
      return true;
    }
  }
}
