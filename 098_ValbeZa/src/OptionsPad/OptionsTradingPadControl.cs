using ValbeZa.API.ScanningEscort;
using ValbeZa.ChartManager.OrderParameters;
using ValbeZa.Compatibility;
using ValbeZa.GUI;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Restrictions;
using ValbeZa.TradingGui;
using Nevron.UI.WinForm.Controls;
using System;
using System.Data;
using System.Windows.Forms;
namespace OptionsPad
{
  internal partial class OptionsTradingPadControl : AlroniaBaseUserControl, IChartTradingPad, IControl, IDisposable
  {
    /// <summary>
    /// Set together with the underlying in OnInstrumentChanged; InitializeParameters dereferences
    /// both without a null check, so it must not run before an expiration instrument has arrived.
    /// </summary>
    private Instrument _optionInstrument;
    private Instrument _underlyingInstrument;
    private bool _isUpdating;
    private int Quantity
    {
      get
      {
        return 0;
      }
    }
    private ITimeFrame _timeFrame;
    private readonly ICore _core;
    private double _strikePrice;
    private double _price;
    private System.ComponentModel.IContainer components;
    private NCheckBox chkEnabled;
    private NButton btnBuyCall;
    private NButton btnBuyPut;
    private NGroupBox grpPlaceOrders;
    private TableLayoutPanel tblOptions;
    private TableLayoutPanel tblOrderParameters;
    private TableLayoutPanel tblExpiration;
    private Label lblMessage;
    private ToolTip toolTip;
    private Label lblWatchlist;
    private CtlGeneralOrderParameters ctlOrderParameters;
    private void SetMessage(string message)
    {
    }
    private double GetLimitPrice()
    {
      return 0;
    }
    private double GetStopPrice()
    {
      return 0;
    }
    private OrderType GetOrderType()
    {
      return default(OrderType);
    }
    private TimeInForce GetTimeInForce()
    {
      return default(TimeInForce);
    }
    private DateTime GetExpirationDate()
    {
      return default(DateTime);
    }
    private bool GetExpirationFlag()
    {
      return true;
    }
    private void SetExpirationEnabled(bool enabled)
    {
    }
    private bool IsLimitPriceValid()
    {
      return true;
    }
    private bool IsStopPriceValid()
    {
      return true;
    }
    public OptionsTradingPadControl(ICore core)
    {
      InitializeComponent();
      _core = core;
    }
    protected override void OnLoad(EventArgs e)
    {
    }
    private void UpdateWatchlistLabel()
    {
    }
    private void OnWatchlistCreatedOrDeleted(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Only expiration instruments are accepted; any other instrument, or none, leaves the pad on
    /// its current contract.
    /// </summary>
    private void OnInstrumentChanged(object sender, SInstrumentEventArgs e)
    {
      if (e.Instrument == null || !(e.Instrument is ExpirationInstrument instrument))
        return;
      // ChangeInstrument runs before _optionInstrument is assigned, so code it calls still sees
      // the previous option instrument.
      ChangeInstrument(instrument);
      _optionInstrument = instrument;
    }
    protected override void DisposeControl(bool disposing)
    {
    }
    private void OnOrderPartlyExecuted(object sender, EventArgs e)
    {
    }
    private void OnRemoveInstrument(object sender, EventArgs e)
    {
    }
    private void OnBtnBuyOptionClick(object sender, EventArgs e)
    {
    }
    private void UpdateButtons(object sender, EventArgs e)
    {
    }
    private void SetLegExpirations(OrderDirection direction)
    {
    }
    private Order4Place CreateOrder(OrderDirection direction)
    {
      return null;
    }
    private double GetStopLimitPrice()
    {
      return 0;
    }
    private IAccount GetAccount()
    {
      return null;
    }
    public void SetParameters(IChart chart, Instrument instrument, TimeFrame timeFrame)
    {
    }
    public void ChangeInstrument(IInstrument instrument)
    {
    }
    /// <summary>
    /// Layout is suspended for the whole setup and resumed at the end, so the table redraws once
    /// instead of after every control change.
    /// </summary>
    private void InitializeParameters(out double strikePrice, out string currencyName)
    {
      tblOrderParameters.SuspendLayout();
      tblExpiration.Visible = false;
      ctlOrderParameters.CustomNumOfContracts = 0;
      // Cast with "as": if the instrument is not an Option this line throws a
      // NullReferenceException rather than returning a default strike.
      strikePrice = (_optionInstrument.Instrument as ValbeZa.Plugins.Instruments.Option).OptionChain.MasterInstrument.Option.SelectedOptionChain.StrikePrice;
      currencyName = _underlyingInstrument.GetCurrencyDisplayName();
      UpdateWatchlistLabel();
      (_core.DockManager.ActiveContent as FWatchlist)?.IsOptionOrderEntryEnabled();
      // The same flag goes to both expiration helpers; only the monthly result is used, the weekly
      // call's return value is discarded.
      bool flag = false;
      ValbeZa.Plugins.Instruments.ExpirationDate expirationDate = Helper.GetClosestMonthlyExpiration(flag);
      Helper.GetClosestWeeklyExpiration(flag);
      _optionInstrument.Expiration = expirationDate;
      // The expiration must be assigned before Calc and before FindView, because the view is
      // looked up by this expiration.
      _optionInstrument.Expiration.Calc(Rule.Option.ExpirationType.Exact, true);
      (_optionInstrument as ValbeZa.Plugins.Instruments.Option).OptionChain.MasterInstrument.Option.Expiration = expirationDate;
      IView view = (_optionInstrument as ValbeZa.Plugins.Instruments.Option).SelectedView.FindView(_optionInstrument.Expiration);
      // A missing view is tolerated; the chain then stays unfiltered by expiration day.
      if (view != null)
        view.CustomFilter = string.Format("ExpDayGroup IN ('{0}')", expirationDate.Day.ToString("dd"));
      (_optionInstrument as ValbeZa.Plugins.Instruments.Option).OptionChain.MasterInstrument.Option.Expiration = expirationDate;
      // Relies on the designer layout: the expiration picker sits in column 1, row 0 of
      // tblExpiration, and a different control there gives null and a throw below.
      DateTimePicker expirationPicker = tblExpiration.GetControlFromPosition(1, 0) as DateTimePicker;
      // The picker keeps its prior value unless the instrument is an Option; GetValueOrDefault
      // yields DateTime.MinValue when the expiration has no date.
      if (_optionInstrument != null && _optionInstrument.Instrument != null && _optionInstrument.Instrument is ValbeZa.Plugins.Instruments.Option)
        expirationPicker.Value = _optionInstrument.Expiration.DateObject.GetValueOrDefault();
      expirationPicker.Enabled = true;
      if (tblOrderParameters.GetControlFromPosition(1, 1) is ComboBox comboBox)
        comboBox.SelectedItem = "True";
      // An existing time frame is kept; a new daily one with period 1 is built from the expiration
      // date only the first time.
      if (_timeFrame == null)
        _timeFrame = new TimeFrame(_optionInstrument.Expiration.DateObject.GetValueOrDefault(), PeriodicityType.Day, 1);
      UpdateButtonColors();
      // Called with null sender and args to reuse the partial-execution refresh for the initial
      // state, so the handler must tolerate nulls.
      OnOrderPartlyExecuted(null, null);
      tblOrderParameters.ResumeLayout(false);
      tblOrderParameters.PerformLayout();
    }
    private void UpdateExpiration(IInstrument instrument)
    {
    }
    private void ResetParameters()
    {
    }
    private void LogOrderInfo()
    {
    }
    private void SubscribeOptionUpdates()
    {
    }
    private void OnOptionUpdate(OptionUpdate update)
    {
    }
    private void OnOptionUpdateReceived(OptionUpdate update)
    {
    }
    private void RefreshOptions()
    {
    }
    protected override void Dispose(bool disposing)
    {
    }
    private void UpdateButtonColors()
    {
    }
  }
}
