using ValbeZa.API.ScanningEscort;
using ValbeZa.ChartManager.OrderParameters;
#if UNRESOLVED_API
using ValbeZa.Compatibility;
#endif
using ValbeZa.GUI;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
#if UNRESOLVED_API
using ValbeZa.Restrictions;
#endif
using ValbeZa.TradingGui;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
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
        return ctlOrderParameters.Quantity;
      }
    }
    private ITimeFrame _timeFrame;
    private readonly ICore _core;
    private double _strikePrice;
    private double _price;
    /// <summary>
    /// The chart instrument's option chain, its strikes a row (ExpDayGroup is the expiry's date), shown through
    /// the view filtered to one expiration; the pairs listed are subscribed for option updates.
    /// </summary>
    private IOptionsChain _chain;
    private readonly DataTable _options = CreateOptionsTable();
    private DataView _optionsView;
    private readonly List<ICallPutOptionPair> _subscribedPairs = new List<ICallPutOptionPair>();
    private OptionUpdatesSubscribeDelegate _optionUpdateReceived;
    private DateTime _expiration;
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
      lblMessage.Text = message;
      toolTip.SetToolTip(lblMessage, message);
    }
    /// <summary>
    /// The order's prices and type stand in column 1 of tblOrderParameters: type (row 0), expiration switch (row 1),
    /// limit price (row 2), stop price (row 3); a price that isn't a number reads as 0.
    /// </summary>
    private double GetLimitPrice()
    {
      double price;
      return double.TryParse(tblOrderParameters.GetControlFromPosition(1, 2)?.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out price) ? price : 0;
    }
    private double GetStopPrice()
    {
      double price;
      return double.TryParse(tblOrderParameters.GetControlFromPosition(1, 3)?.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out price) ? price : 0;
    }
    private OrderType GetOrderType()
    {
      return (tblOrderParameters.GetControlFromPosition(1, 0) as ComboBox)?.SelectedItem as OrderType? ?? OrderType.Market;
    }
    /// <summary>
    /// An order with an expiration is good till its date, else good for the day.
    /// </summary>
    private TimeInForce GetTimeInForce()
    {
      return GetExpirationFlag() ? TimeInForce.Gtd : TimeInForce.Day;
    }
    private DateTime GetExpirationDate()
    {
      return (tblExpiration.GetControlFromPosition(1, 0) as DateTimePicker)?.Value ?? default(DateTime);
    }
    private bool GetExpirationFlag()
    {
      return (tblOrderParameters.GetControlFromPosition(1, 1) as ComboBox)?.SelectedItem as string == "True";
    }
    private void SetExpirationEnabled(bool enabled)
    {
      tblExpiration.Visible = enabled;
    }
    /// <summary>
    /// A limit (or stop) price is needed only by the order types that have one, and must then be above zero.
    /// </summary>
    private bool IsLimitPriceValid()
    {
      OrderType type = GetOrderType();
      return type != OrderType.Limit && type != OrderType.StopLimit || GetLimitPrice().IsValidPrice();
    }
    private bool IsStopPriceValid()
    {
      OrderType type = GetOrderType();
      return type != OrderType.StopMarket && type != OrderType.StopLimit || GetStopPrice().IsValidPrice();
    }
    public OptionsTradingPadControl(ICore core)
    {
      InitializeComponent();
      _core = core;
      _optionsView = new DataView(_options, null, "Strike", DataViewRowState.CurrentRows);
    }
    /// <summary>
    /// Executions refresh the position line of the picked option.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (_core?.TradingManager != null)
        _core.TradingManager.NewExecution += OnOrderPartlyExecuted;
      UpdateButtons(null, null);
    }
    /// <summary>
    /// Names the chain listed: its underlying and the expiration shown.
    /// </summary>
    private void UpdateWatchlistLabel()
    {
      if (_underlyingInstrument == null)
        lblWatchlist.Text = string.Empty;
      else if (_chain == null || !_chain.IsValid || _optionsView.Count == 0)
        lblWatchlist.Text = _underlyingInstrument.Symbol + ": no options";
      else
        lblWatchlist.Text = string.Format("{0} options expiring {1:d}", _underlyingInstrument.Symbol, _expiration);
    }
    private void OnWatchlistCreatedOrDeleted(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Only expiration instruments (options, with their expiry) are accepted; any other instrument, or none, leaves
    /// the pad on its current contract.
    /// </summary>
    private void OnInstrumentChanged(object sender, SInstrumentEventArgs e)
    {
      if (e.Instrument == null || !(e.Instrument is Instrument instrument && instrument.HasOptionInfo))
        return;
      // ChangeInstrument runs before _optionInstrument is assigned, so code it calls still sees
      // the previous option instrument.
      ChangeInstrument(instrument);
      _optionInstrument = instrument;
    }
    protected override void DisposeControl(bool disposing)
    {
      if (_core?.TradingManager != null)
        _core.TradingManager.NewExecution -= OnOrderPartlyExecuted;
      // With no options listed, the pairs subscribed are unsubscribed and none again.
      _options.Clear();
      SubscribeOptionUpdates();
      base.DisposeControl(disposing);
    }
    /// <summary>
    /// Shows the position held in the picked option.
    /// </summary>
    private void OnOrderPartlyExecuted(object sender, EventArgs e)
    {
      if (IsDisposed)
        return;
      if (InvokeRequired)
      {
        BeginInvoke(new EventHandler(OnOrderPartlyExecuted), sender, e);
        return;
      }
      ITradingPosition position = _optionInstrument == null ? null : _core?.TradingManager?.GetOpenedPositions()?.FirstOrDefault(p => Equals(p.Instrument, _optionInstrument));
      if (position != null)
        SetMessage(string.Format("Position: {0} {1}", position.Quantity, _optionInstrument.Symbol));
      UpdateButtons(sender, e);
    }
    private void OnRemoveInstrument(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Buys the call or the put (as the button says) of the picked strike at the expiration listed, through the
    /// trading manager.
    /// </summary>
    private void OnBtnBuyOptionClick(object sender, EventArgs e)
    {
      ICallPutOptionPair pair = _optionsView.Cast<DataRowView>().Select(r => (ICallPutOptionPair)r["Pair"]).FirstOrDefault(p => p.Strike == _strikePrice);
      Instrument option = (sender == btnBuyPut ? pair?.PutOption : pair?.CallOption) as Instrument;
      if (option == null || _core?.TradingManager == null)
        return;
      ctlOrderParameters.SetInstrument(_underlyingInstrument, option);
      SetLegExpirations(OrderDirection.Buy);
      Order4Place order = CreateOrder(OrderDirection.Buy);
      LogOrderInfo();
      ITradingOrder placed = _core.TradingManager.SubmitOrder(order, true);
      SetMessage(placed == null ? "The order was not placed" : string.Format("Order placed: buy {0} {1}", order.Quantity, option.Symbol));
    }
    /// <summary>
    /// The buttons buy once order entry is on, an option is picked that the trading manager can trade, and the
    /// prices its order type needs are given.
    /// </summary>
    private void UpdateButtons(object sender, EventArgs e)
    {
      if (_isUpdating)
        return;
      ITradingManager trading = _core?.TradingManager;
      bool ready = chkEnabled.Checked && _optionInstrument != null && IsLimitPriceValid() && IsStopPriceValid()
        && trading != null && trading.CanTrade(_optionInstrument);
      btnBuyCall.Enabled = btnBuyPut.Enabled = ready;
      btnBuyCall.Text = _optionInstrument == null ? "Buy Call" : string.Format("Buy Call {0}", _strikePrice);
      btnBuyPut.Text = _optionInstrument == null ? "Buy Put" : string.Format("Buy Put {0}", _strikePrice);
      UpdateButtonColors();
    }
    private void SetLegExpirations(OrderDirection direction)
    {
    }
    private Order4Place CreateOrder(OrderDirection direction)
    {
      OrderType type = GetOrderType();
      return new Order4Place
      {
        Instrument = ctlOrderParameters.CurrentInstrument,
        TimeFrame = _timeFrame as TimeFrame,
        OrderDirection = direction,
        Quantity = Quantity,
        Type = type,
        Mode = OrderMode.Direct,
        Price = type == OrderType.Limit ? GetLimitPrice() : type == OrderType.StopLimit ? GetStopLimitPrice() : 0,
        StopPrice = type == OrderType.StopMarket || type == OrderType.StopLimit ? GetStopPrice() : 0,
        Tif = GetTimeInForce(),
        Gtd = GetExpirationDate(),
        Account = GetAccount()
      };
    }
    /// <summary>
    /// A stop limit order's limit is the limit price given.
    /// </summary>
    private double GetStopLimitPrice()
    {
      return GetLimitPrice();
    }
    private IAccount GetAccount()
    {
      Instrument instrument = ctlOrderParameters.CurrentInstrument;
      return instrument == null ? null : _core?.TradingManager?.GetAccount(instrument);
    }
    public void SetParameters(IChart chart, Instrument instrument, TimeFrame timeFrame)
    {
      _timeFrame = timeFrame;
      ChangeInstrument(instrument);
    }
    /// <summary>
    /// An option picked goes into the order's parameters; another instrument lists its own option chain.
    /// </summary>
    public void ChangeInstrument(IInstrument instrument)
    {
      if (instrument == null)
        return;
      if (instrument.HasOptionInfo)
      {
        ctlOrderParameters.SetInstrument(_underlyingInstrument, instrument as Instrument);
        return;
      }
      if (Equals(instrument, _underlyingInstrument))
        return;
      _underlyingInstrument = instrument as Instrument;
      ResetParameters();
      RefreshOptions();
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
      // The picked option's strike (its option parameter).
      strikePrice = _optionInstrument.OptionInfo.Strike;
      currencyName = _underlyingInstrument.GetCurrencyDisplayName();
      UpdateWatchlistLabel();
#if UNRESOLVED_API
      (_core.DockManager.ActiveContent as FWatchlist)?.IsOptionOrderEntryEnabled();
#endif
      // The same flag goes to both expiration helpers; only the monthly result is used, the weekly
      // call's return value is discarded.
      bool flag = false;
      DateTime expirationDate = GetClosestMonthlyExpiration(flag);
      GetClosestWeeklyExpiration(flag);
#if UNRESOLVED_API
      _optionInstrument.Expiration = expirationDate;
      // The expiration must be assigned before Calc and before FindView, because the view is
      // looked up by this expiration.
      _optionInstrument.Expiration.Calc(Rule.Option.ExpirationType.Exact, true);
      (_optionInstrument as ValbeZa.Plugins.Instruments.Option).OptionChain.MasterInstrument.Option.Expiration = expirationDate;
      IView view = (_optionInstrument as ValbeZa.Plugins.Instruments.Option).SelectedView.FindView(_optionInstrument.Expiration);
#else
      DataView view = _optionsView;
#endif
      // A missing view is tolerated; the chain then stays unfiltered by expiration day.
      if (view != null)
        view.RowFilter = string.Format("ExpDayGroup IN ('{0}')", expirationDate.ToString("yyyy-MM-dd"));
#if UNRESOLVED_API
      (_optionInstrument as ValbeZa.Plugins.Instruments.Option).OptionChain.MasterInstrument.Option.Expiration = expirationDate;
#endif
      // Relies on the designer layout: the expiration picker sits in column 1, row 0 of
      // tblExpiration, and a different control there gives null and a throw below.
      DateTimePicker expirationPicker = tblExpiration.GetControlFromPosition(1, 0) as DateTimePicker;
      // The picker keeps its prior value unless the instrument is an option: the order is good till the option's
      // expiry.
      if (_optionInstrument != null && _optionInstrument.HasOptionInfo)
        expirationPicker.Value = _optionInstrument.OptionInfo.Expiry;
      expirationPicker.Enabled = true;
      if (tblOrderParameters.GetControlFromPosition(1, 1) is ComboBox comboBox)
        comboBox.SelectedItem = "True";
      // An existing time frame is kept; a new daily one with period 1 is built only the first time.
      if (_timeFrame == null)
        _timeFrame = new TimeFrame(DatafeedHistoryPeriodicity.Day, 1);
      UpdateButtonColors();
      // Called with null sender and args to reuse the partial-execution refresh for the initial
      // state, so the handler must tolerate nulls.
      OnOrderPartlyExecuted(null, null);
      tblOrderParameters.ResumeLayout(false);
      tblOrderParameters.PerformLayout();
    }
    /// <summary>
    /// The option just picked: its strike on the buttons, its ask as the limit price, its expiry as the order's
    /// good-till date.
    /// </summary>
    private void UpdateExpiration(IInstrument instrument)
    {
      if (instrument == null || !Equals(instrument, _optionInstrument))
        return;
      string currencyName;
      InitializeParameters(out _strikePrice, out currencyName);
      // The expiration switch may have been "True" already, with no change to show the date again.
      SetExpirationEnabled(GetExpirationFlag());
      ICallPutOptionPair pair = _optionsView.Cast<DataRowView>().Select(r => (ICallPutOptionPair)r["Pair"]).FirstOrDefault(p => p.Strike == _strikePrice);
      _price = (instrument.OptionInfo.OptionType == OptionType.Put ? pair?.PutsAsk : pair?.CallAsk) ?? 0;
      if (_price.IsValidPrice())
        tblOrderParameters.GetControlFromPosition(1, 2).Text = _price.ToString(CultureInfo.CurrentCulture);
      SetMessage(string.Format("{0}: strike {1} {2}, expiry {3:d}", instrument.Symbol, _strikePrice, currencyName, instrument.OptionInfo.Expiry));
      UpdateButtons(null, null);
    }
    /// <summary>
    /// No option picked: the order goes nowhere until one is.
    /// </summary>
    private void ResetParameters()
    {
      _optionInstrument = null;
      _strikePrice = 0;
      _price = 0;
      ctlOrderParameters.SetInstrument(_underlyingInstrument, null);
      SetExpirationEnabled(false);
      SetMessage(string.Empty);
      UpdateButtons(null, null);
    }
    private void LogOrderInfo()
    {
      _core?.Log?.Info(InfoLogLevel.Message, "OptionsPad", "Buy {0} {1}: {2}, limit {3}, stop {4}, {5}", Quantity,
        ctlOrderParameters.CurrentInstrument?.Symbol, GetOrderType(), GetLimitPrice(), GetStopPrice(), GetTimeInForce());
    }
    /// <summary>
    /// The pairs listed get the realtime manager's option updates, the ones listed before no more.
    /// </summary>
    private void SubscribeOptionUpdates()
    {
      IRealtimeManager realtime = _core?.RealtimeManager;
      if (_optionUpdateReceived == null)
        _optionUpdateReceived = OnOptionUpdateReceived;
      if (realtime != null && _subscribedPairs.Count > 0)
        realtime.UnsubscribeOptionUpdates(_subscribedPairs.ToList(), _optionUpdateReceived);
      _subscribedPairs.Clear();
      if (_optionsView != null)
        _subscribedPairs.AddRange(_optionsView.Cast<DataRowView>().Select(r => (ICallPutOptionPair)r["Pair"]));
      if (realtime != null && _subscribedPairs.Count > 0)
        realtime.SubscribeOptionUpdates(_subscribedPairs.ToList(), _optionUpdateReceived);
    }
    /// <summary>
    /// The option's bid and ask on its button; the picked option's ask is its price.
    /// </summary>
    private void OnOptionUpdate(OptionUpdate update)
    {
      if (IsDisposed)
        return;
      foreach (Control button in tblOptions.Controls)
        if (Equals(button.Tag, update.Instrument))
          button.Text = FormatQuote(update.BidPrice, update.AskPrice);
      if (Equals(update.Instrument, _optionInstrument) && update.AskPrice.IsValidPrice())
        _price = update.AskPrice;
    }
    /// <summary>
    /// Updates come on the datafeed's thread; the pad shows them on its own.
    /// </summary>
    private void OnOptionUpdateReceived(OptionUpdate update)
    {
      if (update == null || IsDisposed)
        return;
      if (InvokeRequired)
        BeginInvoke(new Action<OptionUpdate>(OnOptionUpdate), update);
      else
        OnOptionUpdate(update);
    }
    /// <summary>
    /// Lists the chart instrument's option chain from the options manager, at its closest monthly expiration: a row a
    /// strike, the call's and the put's bid and ask on buttons that pick the option.
    /// </summary>
    private async void RefreshOptions()
    {
      Instrument underlying = _underlyingInstrument;
      IOptionsManager optionsManager = _core?.InstrumentManager?.OptionsManager;
      IOptionsChain chain = null;
      _isUpdating = true;
      SetMessage(underlying == null ? string.Empty : "Loading options of " + underlying.Symbol + "...");
      try
      {
        if (underlying != null && optionsManager != null)
          chain = await optionsManager.GetOptionChainAsync(underlying);
      }
      catch (Exception ex)
      {
        _core.Log?.Info(InfoLogLevel.Error, "OptionsPad", "Option chain of {0}: {1}", underlying.Symbol, ex.Message);
      }
      // Another instrument came meanwhile: its own refresh lists it.
      if (IsDisposed || !Equals(underlying, _underlyingInstrument))
        return;
      _isUpdating = false;
      _chain = chain;
      _options.Clear();
      if (chain != null && chain.IsValid)
        foreach (KeyValuePair<DateTime, IList<ICallPutOptionPair>> expiry in chain.Options)
          foreach (ICallPutOptionPair pair in expiry.Value)
            _options.Rows.Add(expiry.Key.ToString("yyyy-MM-dd"), pair.Strike, pair);
      _expiration = GetClosestMonthlyExpiration(false);
      _optionsView.RowFilter = string.Format("ExpDayGroup IN ('{0}')", _expiration.ToString("yyyy-MM-dd"));
      foreach (Control control in tblOptions.Controls.Cast<Control>().ToList())
        control.Dispose();
      tblOptions.SuspendLayout();
      tblOptions.RowStyles.Clear();
      tblOptions.RowCount = 0;
      foreach (DataRowView row in _optionsView)
      {
        ICallPutOptionPair pair = (ICallPutOptionPair)row["Pair"];
        int index = tblOptions.RowCount++;
        tblOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tblOptions.Controls.Add(CreateOptionButton(pair.CallOption, pair.CallBid, pair.CallAsk), 0, index);
        tblOptions.Controls.Add(new Label { Text = pair.Strike.ToString(CultureInfo.CurrentCulture), TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill }, 1, index);
        tblOptions.Controls.Add(CreateOptionButton(pair.PutOption, pair.PutsBid, pair.PutsAsk), 2, index);
      }
      tblOptions.ResumeLayout();
      SubscribeOptionUpdates();
      UpdateWatchlistLabel();
      SetMessage(_optionsView.Count == 0 ? "No options of " + underlying?.Symbol : string.Empty);
      UpdateButtons(null, null);
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    private void UpdateButtonColors()
    {
      btnBuyCall.BackColor = btnBuyCall.Enabled ? Color.PaleGreen : SystemColors.Control;
      btnBuyPut.BackColor = btnBuyPut.Enabled ? Color.LightPink : SystemColors.Control;
    }
    /// <summary>
    /// The chain's rows: the expiry's date, the strike and its call/put pair.
    /// </summary>
    private static DataTable CreateOptionsTable()
    {
      DataTable table = new DataTable("Options");
      table.Columns.Add("ExpDayGroup", typeof(string));
      table.Columns.Add("Strike", typeof(double));
      table.Columns.Add("Pair", typeof(object));
      return table;
    }
    /// <summary>
    /// The first monthly (regular) expiration from today on (today itself only with includeToday); a chain without
    /// one gives its first expiration.
    /// </summary>
    private DateTime GetClosestMonthlyExpiration(bool includeToday)
    {
      IEnumerable<DateTime> expiries = _chain?.RegularExpiryList ?? Enumerable.Empty<DateTime>();
      DateTime found = GetClosestExpiration(expiries, includeToday);
      return found != default(DateTime) ? found : GetClosestExpiration(_chain?.ExpiryList ?? Enumerable.Empty<DateTime>(), includeToday);
    }
    /// <summary>
    /// The first weekly expiration (one that is not regular) from today on.
    /// </summary>
    private DateTime GetClosestWeeklyExpiration(bool includeToday)
    {
      IEnumerable<DateTime> regular = _chain?.RegularExpiryList ?? Enumerable.Empty<DateTime>();
      return GetClosestExpiration((_chain?.ExpiryList ?? Enumerable.Empty<DateTime>()).Except(regular), includeToday);
    }
    private static DateTime GetClosestExpiration(IEnumerable<DateTime> expiries, bool includeToday)
    {
      return expiries.Where(x => includeToday ? x.Date >= DateTime.Today : x.Date > DateTime.Today).OrderBy(x => x).FirstOrDefault();
    }
    /// <summary>
    /// A button of an option of the list, with its bid and ask: a click picks the option.
    /// </summary>
    private Control CreateOptionButton(IInstrument option, double? bid, double? ask)
    {
      Button button = new Button { Dock = DockStyle.Fill, Tag = option, Text = FormatQuote(bid ?? 0, ask ?? 0), Enabled = option is Instrument };
      toolTip.SetToolTip(button, option?.Symbol);
      button.Click += (s, e) =>
      {
        OnInstrumentChanged(s, new SInstrumentEventArgs(option));
        UpdateExpiration(option);
      };
      return button;
    }
    private static string FormatQuote(double bid, double ask)
    {
      return string.Format(CultureInfo.CurrentCulture, "{0} / {1}", bid, ask);
    }
  }
}
