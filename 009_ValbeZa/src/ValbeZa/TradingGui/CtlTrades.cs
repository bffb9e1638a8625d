/*
 * Shows trading trades in a grid with a footer of totals, and keeps that grid in step with the
 * trading manager. The constructor subscribes to the manager's trade events, and each handler
 * updates rows one at a time through `_trade2Row`, a map from trade id to grid row. A full reload
 * goes from `_guiUpdater` to `GuiUpdaterRefreshAsync` and then `RefreshTradesAsync`, which clears
 * the grid and refills it from opened trades plus trades queried per account. Open P/L ticks are
 * buffered in `_trade2ProfitLost` and written by the timer. Every P/L, commission and swap value
 * passes through `_summationColumnsHandler` so the footer matches the visible rows. `Save` and the
 * state constructor persist the view, and `OnClosed` unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using ValbeZa.Controls.Rtf;
using ValbeZa.TradingGui.Properties;
using Nevron.UI.WinForm.Controls;
using System.Threading.Tasks;

namespace ValbeZa.TradingGui
{
    class CtlTrades : AlroniaBaseUserControl, IWorkspaceItem, ICaptionProvider, IInstrumentConnector
    {
        /// <summary>
        /// Resolved from `TradingGui.Current` on each access rather than stored in a field.
        /// </summary>
        private ICore Core { get { return TradingGui.Current.Core; } }
        /// <summary>
        /// Holds the footer totals for open P/L, closed P/L, commission and swap. Row values in
        /// those columns are set through `SetCellValue` and removed through `RemoveCellValue`, so
        /// the footer stays consistent with the rows.
        /// </summary>
        private readonly SummationColumnsHandler _summationColumnsHandler;
        /// <summary>
        /// Adjusts decimals of the four price columns to each row's instrument. It is
        /// re-initialised in `Clear` and fed every new row in `AddTrade`.
        /// </summary>
        private readonly DgvColumnsPriceDecimalsHandler _dgvColumnsPriceDecimalsHandler;
        /// <summary>
        /// When true, P/L cells hold percent values and use format F3; otherwise they hold absolute
        /// values with F2. It is flipped by `CmdShowPLPercentClick` and restored from saved state.
        /// </summary>
        private bool _usePLPercent;
        /// <summary>
        /// True only for drags started from the context-menu command. `DgvTradesQueryContinueDrag`
        /// then decides the drag's end itself. Drags started from the filter control set it false,
        /// which leaves the default drag behaviour.
        /// </summary>
        private bool _isContinueDragAllowed;
        /// <summary>
        /// Snapshot of the accounts checked in the filter, taken by `UpdateTradesFilter`. An empty
        /// array means every account passes. `ShouldSummarizeValues` reads it too.
        /// </summary>
        private IAccount[] _accountsToShow;

        /// <summary>
        /// The first selected row's trade, or null when nothing is selected or the row's tag is not
        /// a trade.
        /// </summary>
        private ITradingTrade SelectedTrade { get { return dgvTrades.SelectedRows.Count > 0 ? dgvTrades.SelectedRows[0].Tag as ITradingTrade : null; } }
        /// <summary>
        /// Row 0 holds the most recently inserted trade, because `AddTrade` inserts at the top.
        /// `Connect` uses it when nothing is selected.
        /// </summary>
        private ITradingTrade FirstTrade { get { return dgvTrades.Rows.Count > 0 ? dgvTrades.Rows[0].Tag as ITradingTrade : null; } }

        /*
         * it is not possible to show active trades only with dates(from, to) filter (because open positions are always actual, but from/to can be in past)
         * so we need additional flag getting value from respective checkbutton
         */
        private bool _showActiveTradesOnly;
        /// <summary>
        /// The setter also updates the check mark of `cmdActiveTradesOnly`, but it does not reload.
        /// Callers request the refresh themselves.
        /// </summary>
        private bool ShowActiveTradesOnly
        {
            get
            {
                return _showActiveTradesOnly;
            }
            set
            {
                // Returns early when the value is unchanged, so the command's `Checked` state is
                // not written again.
                if (_showActiveTradesOnly == value)
                    return;
                _showActiveTradesOnly = value;
                cmdActiveTradesOnly.Checked = value;
            }
        }

        /// <summary>
        /// Account-only predicate built by `UpdateTradesFilter`. It is applied to refresh results
        /// and to incoming events. The constructor sets it through `InitControls` before any event
        /// handler is attached, so handlers never see it null.
        /// </summary>
        private Func<ITradingTrade, bool> _tradesFilter;

        /// <summary>
        /// Maps trade id to grid row for every incremental update. Entries are added in `AddTrade`,
        /// removed in `RemoveTrade` and all dropped in `Clear`. Adding the same id twice overwrites
        /// the entry and leaves the earlier row in the grid.
        /// </summary>
        private readonly Dictionary<int, DataGridViewRow> _trade2Row = new Dictionary<int, DataGridViewRow>();
        /// <summary>
        /// Pending open P/L per trade id. It is written on each P/L event and applied then emptied
        /// by `TimerTick`. Several events for one id between ticks collapse into the latest value,
        /// so the grid is touched once per timer interval.
        /// </summary>
        private readonly Dictionary<int, double> _trade2ProfitLost = new Dictionary<int, double>();
        /// <summary>
        /// Holders linked through `Connect`. Each one is dropped from this list when it raises
        /// `Closed`.
        /// </summary>
        private readonly List<IInstrumentHolder> _connectedInstrumentHolders = new List<IInstrumentHolder>();

        private bool _isDefaultCaption = true;
        private readonly ValbeZa.Helper.LazyGuiUpdateHandler _guiUpdater;
        /// <summary>
        /// The lambda compares y to x, reversing the natural order. For x changed at 10:00 and y at
        /// 11:00 it returns a positive value, which places x after y.
        /// </summary>
        private readonly TradingInfoRowComparer<ITradingTrade> _rowComparer = new TradingInfoRowComparer<ITradingTrade>((x, y) => y.LastChangeDateTime.CompareTo(x.LastChangeDateTime));
        /// <summary>
        /// Source for the refresh in progress. Starting a new refresh cancels the previous token so
        /// the older load stops before touching the grid.
        /// </summary>
        private CancellationTokenSource _refreshCancelationTokenSource;

        #region CreationAndInit

        /// <summary>
        /// The order matters. Components are created, then `InitControls` builds `_tradesFilter`,
        /// then the footer, totals handler and timer are set up, and only then are trading and
        /// preference events attached. A first reload is requested last.
        /// </summary>
        public CtlTrades()
        {
            if (!DesignMode)
                Core.FeatureManager.EnsureFeatureAvailable("Trades");
            InitializeComponent();
            Name = "TradingInformation_TradesManager";
            // The updater is given `GuiUpdaterRefreshAsync` as its refresh callback. Every
            // `RequestRefresh` call in this class leads there.
            _guiUpdater = new LazyGuiUpdateHandler(this, GuiUpdaterRefreshAsync, false);
            InitControls();
            UpdateColumnsFormat();
            dgvTrades.FooterRowVisible = true;
            dgvTrades.ShowRowNumberInHeader = true;
            ((DataGridViewDisableButtonCell)dgvTrades.FooterRow.Cells[clmSnapShot.Index]).IsButtonHidden = true;
            // The formatter turns a value into a display object for column c and row r, where r is
            // null for the footer. Commission and swap pass through unchanged. Footer P/L is
            // formatted without an instrument. Row P/L uses the trade's instrument and is flagged
            // active for open P/L of a non-flat trade, or closed P/L when `PrevState` exists. Rows
            // whose tag is not a trade get null.
            _summationColumnsHandler = new SummationColumnsHandler(dgvTrades, clmAccount.Index,
                (double v, DataGridViewRow r, int c) =>
                {
                    if (c == clmCommission.Index || c == clmSwap.Index) return v;
                    if (r == null && (c == clmClosedPL.Index || c == clmOpenPL.Index))
                        return _usePLPercent ? GUIHelper.PLPercent2Object(v, false) : GUIHelper.PL2Object(v, null, false);
                    var trade = (r == null ? null : r.Tag as ITradingTrade);
                    if (trade == null) return null;
                    var isActiveTrade = (
                        (c == clmOpenPL.Index && trade.Type != PositionType.Flat)
                        || (c == clmClosedPL.Index && trade.PrevState != null));
                    return _usePLPercent ? GUIHelper.PLPercent2Object(v, isActiveTrade) : GUIHelper.PL2Object(v, trade.Instrument, isActiveTrade);
                });
            dgvTrades.FooterRow.Cells[clmAccount.Index].Value = Resources.TradingGUI_TotalRowName;
            // The selector returns each row's trade instrument so the four entry and exit price
            // columns can use its decimals. Rows without a trade tag give null.
            _dgvColumnsPriceDecimalsHandler = new DgvColumnsPriceDecimalsHandler(
                new[] { clmEntryPrice, clmAvgPrice, clmExitPrice, clmExitAvgPrice },
                row => row.Tag is ITradingTrade ? ((ITradingTrade)row.Tag).Instrument : null);

            timer.Core = Core;
            // This interval sets how often buffered open P/L is flushed to the grid by
            // `TimerTick`.
            timer.Interval = Core.TimerService.DefaultGuiNormalUpdateTimeout;
            timer.Start();
            ITradingManager tradingManager = Core.TradingManager;
            tradingManager.TradingDatafeedChanged += TradingManagerTradingDatafeedChanged;
            tradingManager.NewTrade += TradingManagerNewTrade;
            tradingManager.TradeChanged += TradingManagerTradeChanged;
            tradingManager.TradeClosed += TradingManagerTradeClosed;
            tradingManager.TradeRemoved += TradingManagerTradeRemoved;
            tradingManager.TradeProfitLostChanged += TradingManagerTradeProfitLostChanged;
            tradingManager.TradeState += TradingManagerTradeState;
            // A preference change reapplies digit grouping and reloads the grid.
            Core.PreferenceManager.PreferencesUpdated += OnPreferenceManagerPreferencesUpdated;
            UpdateThousandsSeparator();

            // Arguments are the positive, negative and default colours. Commission passes the
            // negative colour for all three, so it is always drawn in that colour.
            _summationColumnsHandler.SetColumnColors(clmClosedPL.Index, TradingGui.PositiveColor, TradingGui.NegativeColor, dgvTrades.DefaultCellStyle.ForeColor);
            _summationColumnsHandler.SetColumnColors(clmOpenPL.Index, TradingGui.PositiveColor, TradingGui.NegativeColor, dgvTrades.DefaultCellStyle.ForeColor);
            _summationColumnsHandler.SetColumnColors(clmCommission.Index, TradingGui.NegativeColor, TradingGui.NegativeColor, TradingGui.NegativeColor);
			// Rows appear asynchronously once the updater runs the refresh.
			_guiUpdater.RequestRefresh(false);
            // Links the chart control to the grid. Callbacks give it the instrument, time frame
            // and date range of a row's trade.
            lccTrades.SetLinkedControl(dgvTrades, GetHistoryRequest, RetrieveDateRange);
            ctlFilter.ToggleChartExpanded += OnToggleChartExpanded;
        }

        /// <summary>
        /// Date range shown for a row: from the trade's creation to its last change. Rows without a
        /// trade give null.
        /// </summary>
        private DateTimeRange RetrieveDateRange(DataGridViewRow row)
        {
            var trade = row.Tag as ITradingTrade;
            return trade == null ? null : new DateTimeRange(trade.CreatedDateTime, trade.LastChangeDateTime);
        }
        /// <summary>
        /// Instrument and time frame pair for the linked chart, or null when the row has no trade.
        /// </summary>
        private Tuple<IInstrument, ITimeFrame> GetHistoryRequest(DataGridViewRow row)
        {
            var trade = row.Tag as ITradingTrade;
            return trade == null ? null : Tuple.Create((IInstrument)trade.Instrument, (ITimeFrame)trade.TimeFrame);
        }

        /// <summary>
        /// Runs the default constructor first, which already requested a reload. It then applies
        /// the saved grid layout, caption flag, P/L mode and filter. A second reload is requested
        /// after the filter loads so the restored accounts take effect. `ShowActiveTradesOnly` is
        /// set last and only updates its check mark here.
        /// </summary>
        public CtlTrades(TradesManagerWorkspaceItemState state)
            : this()
        {
            GUIHelper.RestoreDataGridViewVollsState(Core, dgvTrades, state.DGV);
            IsDefaultCaption = state.IsDefaultCaption;
            // The chained assignment sets the field and the menu check mark together.
            _usePLPercent = cmdShowPLPercent.Checked = state.UsePLPercent;
            if (state.FilterState != null)
            {
                ctlFilter.LoadState(state.FilterState);
                UpdateTradesFilter();
                _guiUpdater.RequestRefresh(false);
            }
            // Reapplies F2 or F3 now that the restored P/L mode is known.
            UpdateColumnsFormat();
            ShowActiveTradesOnly = state.ShowActiveOrders;
        }

        /// <summary>
        /// Either this control or the left-over panel can set `cancel` to keep the control open.
        /// </summary>
        public override void OnClosing(ref bool cancel)
        {
            base.OnClosing(ref cancel);
            leftOverTrades.OnClosing(ref cancel);
        }

        public override void OnClosed()
        {
            // The timer is stopped first so no flush runs while handlers are being detached. Each
            // subscription made in the constructor is then removed.
            timer.Stop();

            ITradingManager trM = Core.TradingManager;
            trM.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;
            trM.NewTrade -= TradingManagerNewTrade;
            trM.TradeChanged -= TradingManagerTradeChanged;
            trM.TradeClosed -= TradingManagerTradeClosed;
            trM.TradeRemoved -= TradingManagerTradeRemoved;
            trM.TradeProfitLostChanged -= TradingManagerTradeProfitLostChanged;
            trM.TradeState -= TradingManagerTradeState;
            trM.TradeState -= TradingManagerTradeState;
            Core.PreferenceManager.PreferencesUpdated -= OnPreferenceManagerPreferencesUpdated;
            leftOverTrades.OnClosed();
            _guiUpdater.Dispose();

            TradingGui.Current.TradingControlClosed(this);
        }

        #endregion

        #region IWorkspaceItem Implementation

        public IEnumerable<IWorkspaceItem> SubItems { get { return null; } }

        /// <summary>
        /// Writes the fields that the state constructor reads back. The active-only flag goes into
        /// `ShowActiveOrders`.
        /// </summary>
        public virtual WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new TradesManagerWorkspaceItemState
            {
                DGV = GUIHelper.SaveDataGridViewState(Core, dgvTrades),
                IsDefaultCaption = IsDefaultCaption,
                UsePLPercent = _usePLPercent,
                FilterState = ctlFilter.SaveState(),
                ShowActiveOrders = this.ShowActiveTradesOnly,
            };
        }

        #endregion

        #region ICaptionProvider Members

        public bool IsDefaultCaption
        {
            get { return _isDefaultCaption; }
            set { _isDefaultCaption = value; }
        }
        public virtual string DefaultCaption { get { return Resources.TradingGui_msg4; } }

        #endregion

        #region ServiceFunctions

        /// <summary>
        /// The left-over panel starts hidden and fills the grid area when `CmdShowLeftOvers_Click`
        /// shows it. The filter offers Open and Closed types, defaulting to Closed, replacing the
        /// empty, hidden setup from `InitializeComponent`. `UpdateTradesFilter` then builds the
        /// first predicate.
        /// </summary>
        private void InitControls()
        {
            leftOverTrades.Hide();
            leftOverTrades.Dock = DockStyle.Fill;

            ctlFilter.Core = Core;
            ctlFilter.IsFilterByTypeVisible = true;
            ctlFilter.FilterTypeItems = new[] { DateRangeFilterType.Open, DateRangeFilterType.Closed };
            ctlFilter.FilterType = DateRangeFilterType.Closed;
            UpdateTradesFilter();
        }

        private void UpdateThousandsSeparator()
        {
            // With digit grouping off, the empty format removes grouping from quantity and volume
            // cells.
            string format = Core.PreferenceManager.UseDigitGrouping ? GUIHelper.GetQuantityFormatString() : string.Empty;
            clmQuantity.DefaultCellStyle.Format = format;
            clmVolume.DefaultCellStyle.Format = format;
        }

        private void OnPreferenceManagerPreferencesUpdated(object sender, EventArgs eventArgs)
        {
            UpdateThousandsSeparator();
            _guiUpdater.RequestRefresh(false);
        }

        /// <summary>
        /// The checked accounts are copied once into an array. The lambda reads the field, so later
        /// calls take effect without rebuilding the lambda. With nothing checked every trade
        /// passes; with only account A checked, only A's trades pass. Dates and filter type are not
        /// part of this predicate; they go to the per-account query in `RefreshTradesAsync`.
        /// </summary>
        private void UpdateTradesFilter()
        {
            _accountsToShow = ctlFilter.CheckedAccounts.ToArray();
            _tradesFilter = trade => (_accountsToShow.Length == 0 || _accountsToShow.Contains(trade.Account));
        }

        private void UpdateColumnsFormat()
        {
            // A value of 1.23456 shows as 1.235 in percent mode and 1.23 otherwise.
            clmOpenPL.DefaultCellStyle.Format = _usePLPercent ? "F3" : "F2";
            clmClosedPL.DefaultCellStyle.Format = _usePLPercent ? "F3" : "F2";
        }

        #region ITradingManager events

        /// <summary>
        /// A datafeed switch refreshes the filter's accounts, rebuilds the predicate, reloads every
        /// row and recounts the caption.
        /// </summary>
        private void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            ctlFilter.RefreshFilter();
            UpdateTradesFilter();
            _guiUpdater.RequestRefresh(false);
            UpdateCaption();
        }

        /// <summary>
        /// Applies the event's `Url` to the displayed trade object and refills its row, which
        /// re-enables the snapshot button when `Url` is set. It is ignored while a reload is
        /// pending, when the id has no row, or when the trade fails the account filter.
        /// </summary>
        private void TradingManagerTradeState(object sender, TradingTradeStateEventArgs e)
        {
            if (_guiUpdater.IsRefreshNeeded)
                return;
            DataGridViewRow row;
            if (!_trade2Row.TryGetValue(e.State.TradeId, out row))
                return;
            var trade = row.Tag as ITradingTrade;
            if (trade != null)
            {
                if (!_tradesFilter(trade))
                    return;
                trade.Url = e.State.Url;
                TradingManagerTradeStateChanged(trade);
            }
        }

        /// <summary>
        /// Refills the row if present, then recounts opened trades for the caption. No account
        /// check is made here, because only trades that already have a row are touched.
        /// </summary>
        private void TradingManagerTradeClosed(object sender, TradeEventArgs e)
        {
            TradingManagerTradeStateChanged(e.Trade);
            UpdateCaption();
        }


        private void TradingManagerTradeChanged(object sender, TradeEventArgs e)
        {
            if (!_tradesFilter(e.Trade)) return;
            TradingManagerTradeStateChanged(e.Trade);
        }

        /// <summary>
        /// The caption is recounted even when the trade is not shown, since the count covers all
        /// opened trades. The new row goes to the top only when no reload is pending, because a
        /// reload would rebuild it anyway.
        /// </summary>
        private void TradingManagerNewTrade(object sender, TradeEventArgs e)
        {
            UpdateCaption();
            if (_guiUpdater.IsRefreshNeeded)
                return;
            if (_tradesFilter(e.Trade))
                AddTrade(e.Trade);
        }

        /// <summary>
        /// A no-op for trades that have no row, but the caption is still recounted.
        /// </summary>
        private void TradingManagerTradeRemoved(object sender, TradeEventArgs e)
        {
            RemoveTrade(e.Trade);
            UpdateCaption();
        }

        /// <summary>
        /// Only buffers the value; `TimerTick` writes it. Percent or absolute is chosen when the
        /// event arrives, and `CmdShowPLPercentClick` recomputes buffered entries when the mode
        /// flips.
        /// </summary>
        private void TradingManagerTradeProfitLostChanged(object sender, TradeEventArgs e)
        {
            if (_guiUpdater.IsRefreshNeeded)
                return;
            if (!_tradesFilter(e.Trade)) return;
            _trade2ProfitLost[e.Trade.Id] = _usePLPercent ? e.Trade.OpenProfitLossPercent : e.Trade.OpenProfitLoss;
        }

        #endregion

        /// <summary>
        /// clear data grid
        /// </summary>
        private void Clear()
        {
            // Each total is reset before rows go, so the footer restarts at zero. Both maps are
            // emptied so no id still points to a removed row.
            _summationColumnsHandler.Clear(clmOpenPL.Index);
            _summationColumnsHandler.Clear(clmClosedPL.Index);
            _summationColumnsHandler.Clear(clmCommission.Index);
            _summationColumnsHandler.Clear(clmSwap.Index);
            _trade2ProfitLost.Clear();
            _trade2Row.Clear();
            dgvTrades.Rows.Clear();
            _dgvColumnsPriceDecimalsHandler.Init();
            UpdateColumnsFormat();
		}

		/// <summary>
		/// Cancels any earlier refresh and starts a new one with its own token source. After the
		/// await it disposes its source and clears the field only if the field still holds that
		/// source. For example, refresh A is running when B starts: A's token is cancelled and the
		/// field becomes B. When A finishes, it sees B in the field and leaves it alone.
		/// </summary>
		private async Task GuiUpdaterRefreshAsync()
        {
            if (_refreshCancelationTokenSource != null)
                _refreshCancelationTokenSource.Cancel();
            var tokenSource = _refreshCancelationTokenSource = new CancellationTokenSource();
            await RefreshTradesAsync(tokenSource.Token);

            tokenSource.Dispose();
            if (tokenSource == _refreshCancelationTokenSource)
                _refreshCancelationTokenSource = null;
        }
        /// <summary>
        /// Clears first, so the grid stays empty when `CanTrade(null)` is false. It gathers opened
        /// trades and, unless active-only is set, adds each account's queried trades whose ids are
        /// not already opened. A cancelled or invalid run returns before touching the grid. Trades
        /// are then filtered by account and inserted in order of creation time.
        /// </summary>
        private async Task RefreshTradesAsync(CancellationToken cancellationToken)
        {
			var tradingManager = Core.TradingManager;
            Clear();
			// ignore any trades as long as trading manually is not possible
			if (!tradingManager.CanTrade(null)) return;
            var filterType = ctlFilter.FilterType;
            var fromDt = ctlFilter.From;
            // Exclusive upper bound at midnight after the `To` day, so the whole day is included.
            // A `To` value of 5 March 14:30 gives 6 March 00:00.
            var toDt = ctlFilter.To.Date.AddDays(1);
            List<ITradingTrade> trades = new List<ITradingTrade>();
            trades.AddRange(tradingManager.GetOpenedTrades());
            if (!ShowActiveTradesOnly)
            {
                // Ids of the opened trades, so queried copies of those trades are skipped.
                var tradesSet = trades.ToHashSet(t => t.Id);
                // request trades for each account separately, skipping the already opened ones
                await GUIHelper.DecorateControlLoading(this, async () =>
                {
                    foreach (var account in Core.TradingManager.Accounts.ToList())
                    {
                        var dbTrades = await tradingManager.GetTradesAsync(account, filterType, fromDt, toDt, int.MaxValue);
                        // Checked after each await so a superseded refresh or a closed control
                        // stops adding trades.
                        if (cancellationToken.IsCancellationRequested || IsControlInvalid)
                            return;
                        trades.AddRange(dbTrades.Where(dbTrade => !tradesSet.Contains(dbTrade.Id)));
                    }
                });
                // Checked again because a `return` inside the lambda only leaves the lambda, not
                // this method.
                if (cancellationToken.IsCancellationRequested || IsControlInvalid)
                    return;
            }

            // Ascending order combined with `Insert(0)` in `AddTrade` puts the newest trade at the
            // top. Trades created at 09:00, 10:00 and 11:00 end up as rows 11:00, 10:00, 09:00,
            // and row 0 is then selected.
            var allTrades = trades.Where(_tradesFilter).OrderBy(item => item.CreatedDateTime);
            GUIHelper.UpdateControlInSuspendDrawing(dgvTrades, () =>
            {
                foreach (var trade in allTrades)
                    AddTrade(trade);
                if (dgvTrades.RowCount > 0)
                    dgvTrades.Rows[0].Selected = true;
            });
        }

        /// <summary>
        /// trade state changed
        /// </summary>
        /// <param name="trade"></param>
        private void TradingManagerTradeStateChanged(ITradingTrade trade)
        {
            // Skipped while a reload is pending. Trades that have no row are not added here; only
            // existing rows are refilled.
            if (_guiUpdater.IsRefreshNeeded)
                return;
            DataGridViewRow row;
            if (_trade2Row.TryGetValue(trade.Id, out row))
                FillDataGridViewRow(row, trade);
        }

        private void AddTrade(ITradingTrade trade)
        {
            // Each new row goes to index 0. The map entry is recorded before filling so later
            // events can find it.
            dgvTrades.Rows.Insert(0, new DataGridViewRow());
            var row = dgvTrades.Rows[0];
            row.Height = dgvTrades.RowTemplate.Height;
            _trade2Row[trade.Id] = row;
            FillDataGridViewRow(row, trade);
            _dgvColumnsPriceDecimalsHandler.ProcessNewRow(row);
        }

        /// <summary>
        /// Totals are subtracted only for visible rows, because hidden rows had their values
        /// removed when they were hidden. Open P/L, closed P/L, commission and swap all follow
        /// the account summation rule.
        /// </summary>
        private void RemoveTrade(ITradingTrade trade)
        {
            DataGridViewRow row;
            // Unknown ids are a no-op. Both map entries are dropped before the row leaves the
            // grid.
            if (!_trade2Row.TryGetValue(trade.Id, out row)) return;
            _trade2Row.Remove(trade.Id);
            _trade2ProfitLost.Remove(trade.Id);
            if (row.Visible)
            {
                bool summarize = ShouldSummarizeValues(trade.Account);
                _summationColumnsHandler.RemoveCellValue(row, clmOpenPL.Index, summarize);
                _summationColumnsHandler.RemoveCellValue(row, clmClosedPL.Index, summarize);
                _summationColumnsHandler.RemoveCellValue(row, clmCommission.Index, summarize);
                _summationColumnsHandler.RemoveCellValue(row, clmSwap.Index, summarize);
            }
            dgvTrades.Rows.Remove(row);
        }

        private void FillDataGridViewRow(DataGridViewRow row, ITradingTrade trade)
        {
            // A flat trade whose origin was not flat shows the origin plus " (Flat)". Origin Long
            // that is now flat gives "Long (Flat)"; an open Long gives "Long"; a trade that was
            // always flat gives "Flat".
            string tradeDirection = trade.Type == PositionType.Flat && trade.OriginType != PositionType.Flat
                                        ? trade.OriginType.ToString() + " (Flat)"
                                        : Convert.ToString(trade.OriginType);
            row.Cells[clmAccount.Index].Value = GUIHelper.Account2String(trade.Account, true);
            row.Cells[clmExchange.Index].Value = trade.Instrument.Exchange;
            row.Cells[clmType.Index].Value = trade.Instrument.InstrumentType;
            row.Cells[clmSymbol.Index].Value = trade.Instrument.ExtendedSymbol;
            row.Cells[clmInstName.Index].Value = trade.Instrument.Name;
            row.Cells[clmTimeFrame.Index].Value = trade.TimeFrame;
            row.Cells[clmDirection.Index].Value = tradeDirection;
            row.Cells[clmEntryTime.Index].Value = trade.CreatedDateTime;
            row.Cells[clmExitTime.Index].Value = trade.LastChangeDateTime;
            row.Cells[clmEntryReason.Index].Value = trade.EntryReason;
            row.Cells[clmEntryPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.EntryPrice, trade.Instrument);
            row.Cells[clmExitPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.ExitPrice, trade.Instrument);
            row.Cells[clmExitAvgPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.AvgExitPrice, trade.Instrument);
            row.Cells[clmAvgPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Price, trade.Instrument);
            // Zero or negative quantity leaves the cell blank; volume follows the same rule below.
            row.Cells[clmQuantity.Index].Value = trade.Quantity > 0 ? trade.Quantity : (object)null;
            // Position value is price times quantity, rounded for the instrument. A price of 12.5
            // with quantity 4 gives 50.
            row.Cells[clmCurrentValue.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Price * trade.Quantity, trade.Instrument);
            row.Cells[clmVolume.Index].Value = trade.Volume > 0L ? trade.Volume : (object)null;
            // Flat trades show a quote price of 0.
            row.Cells[clmQuotePrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Type != PositionType.Flat ? trade.QuotePrice : 0.0, trade.Instrument);
            row.Cells[clmExitReason.Index].Value = trade.ExitReason;
            row.Cells[clmComment.Index].Value = trade.CommentPreview;
            // Exit currency is filled only once the trade is flat; open trades get an empty
            // string.
            row.Cells[clmExitCurrency.Index].Value = trade.Type == PositionType.Flat ? trade.ExitCurrency.ToString() : string.Empty;

            row.Cells[clmSnapShot.Index].Value = "Open";
            ((DataGridViewDisableButtonCell)row.Cells[clmSnapShot.Index]).Enabled = !string.IsNullOrEmpty(trade.Url);
            // Commission and swap are written directly here. For visible rows, `SetCellsValues`
            // writes them again through the totals handler so they count in the footer.
            var commission = GUIHelper.Convert2DisplayCurrency(trade.Commission, trade.Instrument, Core);
            row.Cells[clmCommission.Index].Value = commission;
            var swap = GUIHelper.Convert2DisplayCurrency(trade.Swap, trade.Instrument, Core);
            row.Cells[clmSwap.Index].Value = swap.RoundPrice(trade.Instrument);

            // The tag must be set before `SetCellsValues`, because the totals formatter reads
            // `r.Tag` for the instrument and the active flag.
            row.Tag = trade;

            // With active-only on, a flat trade's row is hidden and its values are taken out of
            // the totals; every other row stays visible and counted.
            row.Visible = !ShowActiveTradesOnly || trade.Type != PositionType.Flat;
            if (row.Visible)
            {
                SetCellsValues(row, trade);
                return;
            }
            ClearCellsValues(row, trade);
        }

        private void SetCellsValues(DataGridViewRow row, ITradingTrade trade)
        {
            // The flag is computed once per account and used for all four summed columns.
            bool summarize = ShouldSummarizeValues(trade.Account);
            _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, GetOpenPL(trade), summarize);
            _summationColumnsHandler.SetCellValue(row, clmClosedPL.Index, GetClosedPL(trade), summarize);
            var swap = GUIHelper.Convert2DisplayCurrency(trade.Swap, trade.Instrument, Core);
            _summationColumnsHandler.SetCellValue(row, clmSwap.Index, swap, summarize);
            var commission = GUIHelper.Convert2DisplayCurrency(trade.Commission, trade.Instrument, Core);
            _summationColumnsHandler.SetCellValue(row, clmCommission.Index, commission, summarize);
        }

        private void ClearCellsValues(DataGridViewRow row, ITradingTrade trade)
        {
            bool summarize = ShouldSummarizeValues(trade.Account);
            _summationColumnsHandler.RemoveCellValue(row, clmOpenPL.Index, summarize);
            _summationColumnsHandler.RemoveCellValue(row, clmClosedPL.Index, summarize);
            _summationColumnsHandler.RemoveCellValue(row, clmCommission.Index, summarize);
            _summationColumnsHandler.RemoveCellValue(row, clmSwap.Index, summarize);
        }

        /// <summary>
        /// Decides whether a trade counts in the footer. If `IsFAAccount` is false, the trade
        /// always counts. Otherwise, with no accounts checked, only non-master accounts count. With
        /// accounts checked, the account must be among them, and if any checked account is master,
        /// only master accounts count. Checked {M master, S} gives M true and S false; checked {S1,
        /// S2} gives both true.
        /// </summary>
        private bool ShouldSummarizeValues(IAccount account)
        {
            if (!Core.TradingManager.IsFAAccount(account))
                return true;
            if (_accountsToShow.Length == 0)
                return !account.IsMaster;
            if (!_accountsToShow.Contains(account))
                return false;
            return !_accountsToShow.Any(item => item.IsMaster) || account.IsMaster;
        }

        private double GetOpenPL(ITradingTrade trade)
        {
            // Flat trades always show 0 open P/L.
            if (trade.Type == PositionType.Flat)
                return 0;
            return _usePLPercent ? trade.OpenProfitLossPercent : trade.OpenProfitLoss;
        }

        private double GetClosedPL(ITradingTrade trade)
        {
            // Trades with no `PrevState` show 0 closed P/L.
            if (trade.PrevState == null)
                return 0;
            return _usePLPercent ? trade.ClosedProfitLossPercent : trade.ClosedProfitLoss;
        }

        /// <summary>
        /// Flushes buffered open P/L to the grid and refreshes each row's quote price. Entries are
        /// skipped when their row is missing, hidden, detached (`Index` &lt; 0), or filtered out.
        /// Flat trades get 0. The whole buffer, skipped entries included, is emptied afterwards.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // This is the same dictionary, not a copy; `Clear` at the end empties the shared
            // buffer.
            var updatedProfitLoss = _trade2ProfitLost;
            if (updatedProfitLoss.Count > 0)
            {
                foreach (var pair in updatedProfitLoss)
                {
                    DataGridViewRow row;
                    if (!_trade2Row.TryGetValue(pair.Key, out row)) continue;
                    var trade = row.Tag as ITradingTrade;
                    if (trade == null) continue;
                    if (!row.Visible || row.Index < 0 || !_tradesFilter(trade))
                        continue;
                    double profitLost = trade.Type == PositionType.Flat ? 0 : pair.Value;
                    bool summarize = ShouldSummarizeValues(trade.Account);
                    row.Cells[clmQuotePrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Type != PositionType.Flat ? trade.QuotePrice : 0.0, trade.Instrument);
                    _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, profitLost, summarize);

                }
                _trade2ProfitLost.Clear();
            }
        }

        private void CmdShowExecutionsListClick(object sender, CommandEventArgs e)
        {
            // Acts on the first selected row only and ignores rows without a trade.
            if (dgvTrades.SelectedRows.Count <= 0)
                return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null)
                return;
            TradingGui.Current.ShowPopupExecutions(trade);
        }

        private void CmdShowStatesClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
                return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null)
                return;
            TradingGui.Current.ShowPopupTradeStates(trade);
        }

        /// <summary>
        /// The menu is rebuilt on each right click. On the snapshot column, a trade with a `Url`
        /// gets only the delete command and a trade without one gets no menu. Any other cell gets
        /// the full command list.
        /// </summary>
        private void DgvTradesMouseUp(object sender, MouseEventArgs e)
        {
            // check if right mouse button pressed
            if (e.Button != MouseButtons.Right) return;

            // clear context menu
            cntxMenu.Commands.Clear();

            // convert mouse position into DataGridView coordinates
            var pos = dgvTrades.PointToScreen(dgvTrades.Location);
            // Turns the screen mouse position into grid client coordinates. With grid `Left` 10
            // and the client origin at screen X 100, `PointToScreen` gives 110. A mouse at 150
            // then gives 150 - 110 + 10 = 50.
            int dgvX = MousePosition.X - pos.X + dgvTrades.Left;
            int dgvY = MousePosition.Y - pos.Y + dgvTrades.Top;

            // determine where the right mouse button was clicked
            var hti = dgvTrades.HitTest(dgvX, dgvY);
            // no cell  no list
            if (hti.RowIndex < 0 || hti.RowIndex >= dgvTrades.RowCount || hti.ColumnIndex < 0)
                return;

            if (hti.ColumnIndex == clmSnapShot.Index)
            {
                var trade = dgvTrades.Rows[hti.RowIndex].Tag as ITradingTrade;
                if (string.IsNullOrEmpty(trade?.Url))
                    return;
                cntxMenu.Commands.AddRange( new[] { cmdDeleteSnapshot });
            }
            else
            {
                cntxMenu.Commands.AddRange(new[]
                                            {cmdShowPLPercent, cmdShowExecutionsList, cmdShowStates, cmdEditComment,
                                            cmdActiveTradesOnly,cmdShowLeftOvers, cmdAssignTimeFrame, cmdStartStrategy,
                                            cmdClose,
                                            cmdExport2Excel, cmdCreateNewInstrumentList, cmdReplaceInstrumentList,
                                            cmdConnectWithChart, cmdEdit});
            }
            GUIHelper.ShowDgvContextMenu(dgvTrades, cntxMenu, e);
        }

        /// <summary>
        /// Switches the seven commands that need exactly one selected trade.
        /// </summary>
        private void EnableCommands(bool state)
        {
            // common commands active only for one selected item
            cmdStartStrategy.Enabled = state;
            cmdAssignTimeFrame.Enabled = state;
            cmdClose.Enabled = state;
            cmdEdit.Enabled = state;
            cmdEditComment.Enabled = state;
            cmdShowStates.Enabled = state;
            cmdShowExecutionsList.Enabled = state;
        }

        /// <summary>
        /// Runs before the menu shows, setting command availability from the selection. One
        /// selected trade enables commands per that trade. Several or none disable the single-trade
        /// commands. The replace-list submenu is refilled with static lists sorted by name whenever
        /// something is selected. The left-over command is visible only when some account passes
        /// `IsFAAccount`.
        /// </summary>
        private void CntxMenuShowing(object sender, CancelEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count > 0)
            {
                if (dgvTrades.SelectedRows.Count == 1)
                {
                    // activate single only CTX commands
                    var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
                    bool tradesSelected = trade != null;
                    // The snapshot-only menu returns here, skipping the remaining setup, including
                    // the replace-list and left-over updates.
                    if (cntxMenu.Commands.Contains(cmdDeleteSnapshot))
                        return;
                    if (tradesSelected && trade.Type != PositionType.Flat)
                    {
                        var account = Core.TradingManager.GetAccount(trade.Instrument);
                        // A trade without a time frame counts as having no running strategy, and
                        // no lookup is made.
                        bool strategyIsRunning = trade.TimeFrame != null && Core.StrategyManager.FindStrategies(account, trade.Instrument, trade.TimeFrame).Any();
                        // Starting a strategy needs no running strategy for this trade and a
                        // non-null result from `GetValmeTorStrategy`. Assigning a time frame needs
                        // no running strategy and the `Countertrading` preference.
                        cmdStartStrategy.Enabled = !strategyIsRunning && Core.ApiManager.GetValmeTorStrategy() != null;
                        cmdAssignTimeFrame.Enabled = !strategyIsRunning && Core.PreferenceManager.Countertrading;
                        cmdClose.Enabled = true;
                    }
                    else
                    {
                        cmdStartStrategy.Enabled = false;
                        cmdAssignTimeFrame.Enabled = false;
                        cmdClose.Enabled = false;
                    }
                    cmdEdit.Enabled = tradesSelected;
                    cmdEditComment.Enabled = tradesSelected;
                    cmdShowStates.Enabled = tradesSelected;
                    cmdShowExecutionsList.Enabled = tradesSelected;
                }
                else // multiple trades selected
                {
                    // disable all single selected state dependent CTX commands
                    EnableCommands(false);
                }
                cmdReplaceInstrumentList.Enabled = true;
                var instrumentLists = Core.InstrumentManager.GetStaticInstrumentLists().OrderBy(o => o.Name);
                GUIHelper.FillMenuItems(cmdReplaceInstrumentList, instrumentLists, o => o.Name, o => o.Name, null, CmdReplaceInstrumentList);
            }
            else
            {
                // empty selection so disable all dependent CTX commands
                EnableCommands(false);
                cmdReplaceInstrumentList.Enabled = false;
            }
            cmdShowLeftOvers.Properties.Visible = Core.TradingManager.Accounts.Any(account => Core.TradingManager.IsFAAccount(account));
        }

        /// <summary>
        /// The target list name comes from the clicked submenu item's `Tag`. Distinct valid
        /// instruments of the visible selected rows replace that list's contents. An empty
        /// selection passes an empty set.
        /// </summary>
        private void CmdReplaceInstrumentList(object sender, CommandEventArgs e)
        {
            var instrumentListName = (string)((NCommand)sender).Properties.Tag;
            var instruments = new HashSet<Instrument>();
            foreach (DataGridViewRow selectedRow in dgvTrades.SelectedRows)
            {
                if (!selectedRow.Visible)
                    continue;
                ITradingTrade trade = selectedRow.Tag as ITradingTrade;
                if (trade != null)
                {
                    Instrument instrument = trade.Instrument;
                    if (instrument.IsValid && !instruments.Contains(instrument))
                        instruments.Add(instrument);
                }
            }
            Core.InstrumentManager.ReplaceInstrumentList(instrumentListName, instruments);
        }

        /// <summary>
        /// Builds a new list from every visible row, not just the selection.
        /// </summary>
        private void CmdCreateNewInstrumentList(object sender, CommandEventArgs e)
        {
            var instruments = new HashSet<Instrument>();
            foreach (DataGridViewRow row in dgvTrades.Rows)
            {
                if (!row.Visible)
                    continue;
                ITradingTrade trade = row.Tag as ITradingTrade;
                if (trade != null)
                {
                    Instrument instrument = trade.Instrument;
                    if (instrument.IsValid && !instruments.Contains(instrument))
                        instruments.Add(instrument);
                }
            }
            Core.InstrumentManager.CreateNewInstrumentList(instruments);
        }

        /// <summary>
        /// Opens a strategy for the first selected non-flat trade. A trade without a time frame
        /// gets one first: with `Countertrading` on, through the assign dialog, which stores it on
        /// the trade; otherwise through a dialog whose choice is used only for this start.
        /// Cancelling, choosing an empty frame, or the trade turning flat aborts. All charts are
        /// reloaded afterwards, whether or not a strategy started.
        /// </summary>
        private void CmdStartStrategyClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
                return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat)
                return;
            TimeFrame timeFrame;
            // Without braces, the `else` further down pairs with this outer `if`, so it runs only
            // when the trade already has a time frame.
            if (trade.TimeFrame == null)
                if (Core.PreferenceManager.Countertrading)
                {
                    AssignTimeFrame2Trade();
                    // Reads the trade's time frame after the dialog; if it is still null, nothing
                    // starts.
                    timeFrame = trade.TimeFrame;
                    if (timeFrame == null)
                        return;
                }
                else
                    using (var ctrl = new CtrTimeFrame(Core, trade.TimeFrame))
                    {
                        ctrl.AllowNoTimeFrame = false;
                        using (var win = Core.GuiManager.HostManager.CreateWindow(ctrl, Resources.Str_CtlTrades_StrategyTimeFrame))
                        {
                            var result = win.ShowModal();
                            // The trade is checked again because it may have closed while the
                            // modal dialog was open.
                            if (result != true || trade.Type == PositionType.Flat)
                                return;
                            timeFrame = (TimeFrame)ctrl.TimeFrame;
                            if (timeFrame == null || timeFrame.IsEmpty)
                                return;
                        }
                    }
            else
                timeFrame = trade.TimeFrame;

            var account = Core.TradingManager.GetAccount(trade.Instrument);
            if (trade.Type != PositionType.Flat &&
                Core.StrategyManager.CanRunATppStrategy(account, trade.Instrument, timeFrame))
            {
                var strategy = Core.ApiManager.CreateValmeTorStrategy();
                if (strategy != null)
                    Core.StrategyManager.StartStrategy(trade.Instrument, timeFrame, strategy);
            }
            foreach (var chart in Core.ChartManager.AllCharts)
                chart.ReloadChart();
        }

        private void CmdAssignTimeFrameClick(object sender, CommandEventArgs e)
        {
            AssignTimeFrame2Trade();
        }

        /// <summary>
        /// Requires the `Countertrading` preference and a selected non-flat trade. The chosen frame
        /// is saved through `EditTradeParams` only when it differs from the current one. Failures
        /// are logged, not shown.
        /// </summary>
        private void AssignTimeFrame2Trade()
        {
            if (!Core.PreferenceManager.Countertrading)
                return;
            if (dgvTrades.SelectedRows.Count == 0)
                return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat)
                return;
            using (var ctrl = new CtrTimeFrame(Core, trade.TimeFrame))
            {
                // display control in windows form
                var win = Core.GuiManager.HostManager.CreateWindow(ctrl, Resources.CtlTrades_AssignTimeFrame);
                var result = win.ShowModal();
                // check if dialog ok and position type
                if (result != true || trade.Type == PositionType.Flat) return;
                // save timeframe selection
                ITimeFrame timeFrame = ctrl.TimeFrame;
                // An empty selection is stored as null, so clearing the frame and having no frame
                // compare equal in `TimeFrame.IsEquals`.
                if (timeFrame != null && timeFrame.IsEmpty)
                    timeFrame = null;
                // make sure than new value differes from actual value
                if (TimeFrame.IsEquals(timeFrame, trade.TimeFrame)) return;
                // build new trade param entity
                try
                {
                    var tradeChangeParam = new TradeChangeParams(trade)
                    {
                        TimeFrame = (TimeFrame)timeFrame
                    };
                    // change db trade
                    Core.TradingManager.EditTradeParams(trade, tradeChangeParam);
                }
                catch (Exception ex)
                {
                    Core.Log.InfoException("Default", ex);
                    Core.Log.Trace("EditTradeParams", ex);
                }

            }
        }

        private void CmdCloseClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
                return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat)
                return;
            // The confirmation text is filled with symbol, quantity and position type. Anything
            // but Yes leaves the trade untouched.
            string question = string.Format(Resources.CtlTrades_CloseConfirmation, trade.Instrument.Symbol, trade.Quantity, trade.Type);
            if (GUIHelper.ShowConfirmationDialog(this, question, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            try
            {
                Core.TradingManager.CloseTrade(trade, true);
            }
            catch (Exception ex)
            {
                // A failed close is only logged; the row updates later through the trade events.
                Core.Log.InfoException("Default", ex);
            }
        }

        private void CmdEditCommentClick(object sender, CommandEventArgs e)
        {
            EditComment();
        }

        private void DgvTradesCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header rows and cells outside the comment column do nothing; the comment of the
            // first selected row is edited.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex != clmComment.Index) return;
            // edit comment
            EditComment();
        }

        /// <summary>
        /// A click on an enabled snapshot cell opens the snapshot file. The file is opened on a
        /// thread-pool task so the grid is not blocked. The stored `Url` is resolved against the
        /// application directory first, and a failure to open is logged with the path.
        /// </summary>
        private void DgvTradesCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvTrades.RowCount)
                return;

            if (e.ColumnIndex != clmSnapShot.Index)
                return;

            var row = dgvTrades.Rows[e.RowIndex];
            var trade = row.Tag as ITradingTrade;
            if (trade == null || string.IsNullOrEmpty(trade.Url))
                return;

            var filepath = GlobalHelper.TranslateFromBaseAppDirRelativePath(trade.Url, Core);
            Task.Run(() =>
            {
                try
                {
                    Process.Start(filepath);


                }
                catch (Exception ex)
                {
                    Core.Log.InfoException("Default", $"Failed to open file '{filepath}'", ex);
                }

                return;
            });
        }





        private void EditComment()
        {
            // The row tag is passed with `as`, so a row without a trade passes null.
            if (dgvTrades.SelectedRows.Count > 0)
                CtlEditComment.EditTradeComment(Core, dgvTrades.SelectedRows[0].Tag as ITradingTrade);
        }

        private void BtnApplyFilterClick(object sender, EventArgs e)
        {
            // Rebuilds the account predicate from the filter, then reloads with the filter's dates
            // and type.
            UpdateTradesFilter();
            _guiUpdater.RequestRefresh(false);
        }

        private void CmdExport2ExcelClick(object sender, CommandEventArgs e)
        {
            GlobalExporter.Export2ExcelAsync(dgvTrades, Core);
        }

        private void UpdateCaption()
        {
            // Strips a trailing count such as " (3)" and appends the current number of opened
            // trades when it is above zero. "X (3)" with 5 open gives "X (5)"; with none open it
            // becomes "X". The count ignores the account filter.
            string withoutCount = Regex.Replace(ControlHost.Text, @" \(\d+\)$", "");
            int openCount = TradingGui.Current.Core.TradingManager.GetOpenedTrades().Count();
            ControlHost.Text = openCount > 0 ? $"{withoutCount} ({openCount})" : withoutCount;
        }

        private void OnToggleChartExpanded(object sender, EventArgs e)
        {
            lccTrades.IsExpanded = !lccTrades.IsExpanded;
        }
        #endregion

        #region IInstrumentConnector Members

        public IEnumerable<IInstrumentHolder> InstrumentHolders
        {
            get { return _connectedInstrumentHolders; }
        }

        /// <summary>
        /// Null or already linked holders are ignored. A new holder immediately receives the
        /// selected trade's instrument, or the top row's when nothing is selected, and removes
        /// itself from the list when it closes.
        /// </summary>
        public void Connect(IInstrumentHolder instrumentHolder)
        {
            if (instrumentHolder != null && !_connectedInstrumentHolders.Contains(instrumentHolder))
            {
                _connectedInstrumentHolders.Add(instrumentHolder);
                instrumentHolder.Closed += (sender, args) => _connectedInstrumentHolders.Remove((IInstrumentHolder)sender); ;
                UpdateInstrumentHoldersInstrument(SelectedTrade ?? FirstTrade);
                Core.GuiManager.HostManager.UpdateActiveDocument();
            }
        }

        private void UpdateInstrumentHoldersInstrument(ITradingTrade trade)
        {
            // A null trade leaves every holder unchanged.
            if (trade != null)
                foreach (var item in InstrumentHolders)
                    item.SetInstrument(trade.Instrument, trade.TimeFrame);
        }
        #endregion

        #region Designer Code

        private void DgvTradesSelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection yields a null trade, which leaves the linked holders on their
            // last instrument.
            UpdateInstrumentHoldersInstrument(SelectedTrade);
        }

        /// <summary>
        /// Deletes the snapshot of the first selected row. It runs only when that row's button is
        /// enabled and the user confirms. The file is deleted, the stored `Url` is cleared through
        /// the trading manager and on the trade object, and the button is disabled and repainted.
        /// Any exception is logged by message only.
        /// </summary>
        private void CmdDeleteSnapshotClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
                return;
            var rowIndex = dgvTrades.SelectedRows[0].Index;
            var row = dgvTrades.Rows[rowIndex];

            var trade = row.Tag as ITradingTrade;

            try
            {
                var button = (DataGridViewDisableButtonCell) dgvTrades.SelectedRows[0].Cells[clmSnapShot.Index];

                if (trade != null && button.Enabled)
                {
                    if (GUIHelper.ShowWarningDialog(this, Resources.CtlTrades_DeleteSnapshotAsk,
                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                    Core.FileSystem.DeleteFile(GlobalHelper.TranslateFromBaseAppDirRelativePath(trade.Url, Core));

                    Core.TradingManager.EditTradeStatesUrl(trade, null);
                    trade.Url = string.Empty;
                    button.Enabled = false;
                    dgvTrades.InvalidateCell(button);
                }


            }
            catch (Exception ex)
            {
                Core.Log.Info(InfoLogLevel.Error, "CtlTrades", ex.Message);
            }

        }

        private void CmdShowPLPercentClick(object sender, CommandEventArgs e)
        {
            // Flips the mode and its check mark together, then switches the P/L formats.
            _usePLPercent = cmdShowPLPercent.Checked = !cmdShowPLPercent.Checked;
            UpdateColumnsFormat();
            // Iterates a copy because the loop writes back into `_trade2ProfitLost`. Entries whose
            // row is missing or hidden are reset to 0; the others are recomputed in the new mode.
            foreach (var item in new Dictionary<int, double>(_trade2ProfitLost))
            {
                double value = 0.0;
                DataGridViewRow row;
                if (_trade2Row.TryGetValue(item.Key, out row) && row.Tag != null && row.Visible)
                {
                    var trade = (ITradingTrade)row.Tag;
                    value = GetOpenPL(trade);
                    _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, trade.Type == PositionType.Flat ? 0.0 : value, ShouldSummarizeValues(trade.Account));
                }
                _trade2ProfitLost[item.Key] = value;
            }
            // Closed P/L is rewritten for every visible row still in the grid (`Index` not -1) so
            // it matches the new mode.
            foreach (var row in _trade2Row.Values.Where(r => r.Visible && r.Index != -1))
            {
                var trade = (ITradingTrade)row.Tag;
                var value = GetClosedPL(trade);
                _summationColumnsHandler.SetCellValue(row, clmClosedPL.Index, value, ShouldSummarizeValues(trade.Account));
            }
        }

        #region connect to chart

        private void CmdConnectWithChartClick(object sender, CommandEventArgs e)
        {
            // The menu click has already released the mouse, so this flag lets
            // `DgvTradesQueryContinueDrag` keep the drag alive until the user clicks.
            _isContinueDragAllowed = true;
            dgvTrades.DoDragDrop(new InstrumentConnectorDragDropState(this), DragDropEffects.Link);
        }

        // handler for ctlFilter.ConnectToChart event
        private void OnConnectToChart(object sender, EventArgs e)
        {
            // A drag from the filter starts with a button held, so the default drag rules apply.
            _isContinueDragAllowed = false;
            dgvTrades.DoDragDrop(new InstrumentConnectorDragDropState(this), DragDropEffects.Link);
        }

        /// <summary>
        /// Applies only to menu-started drags. Escape cancels. A key state of exactly 1 (left
        /// button down, no modifier keys) drops; anything else continues. The drag therefore ends
        /// at the user's next plain left click.
        /// </summary>
        private void DgvTradesQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (!_isContinueDragAllowed)
                return;
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                return;
            }
            e.Action = e.KeyState == 1 ? DragAction.Drop : DragAction.Continue;
        }

        #endregion
        private void DgvTradesSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Delegates to `_rowComparer`, which orders by most recent change.
            _rowComparer.DoComparation(e);
        }

        private void CmdEdit_Click(object sender, CommandEventArgs e)
        {
            var trade = SelectedTrade;
            if (trade != null)
                Core.TradingManager.ShowEditTradeDialog(trade);
        }
        private void CmdActiveTradesOnly_Click(object sender, CommandEventArgs e)
        {
            // A reload is needed because both the per-account query and row visibility depend on
            // this flag.
            ShowActiveTradesOnly = !ShowActiveTradesOnly;
            _guiUpdater.RequestRefresh(false);
        }

        private void CmdShowLeftOvers_Click(object sender, CommandEventArgs e)
        {
            // While the panel is visible, `LeftOverTrades_VisibleChanged` disables the filter.
            leftOverTrades.Show();
        }

        private void LeftOverTrades_VisibleChanged(object sender, EventArgs e)
        {
            // The filter is disabled whenever the left-over panel is visible and enabled again
            // when it hides.
            if (!DesignMode)
                ctlFilter.Enabled = !leftOverTrades.Visible;
        }

        private IContainer components;
        private AlroniaDataGridViewWithFooter dgvTrades;
        private AlroniaTimer timer;
        private NContextMenu cntxMenu;
        private NCommand cmdDeleteSnapshot;
        private NCommand cmdShowExecutionsList;
        private NCommand cmdClose;
        private NCommand cmdShowStates;
        private NCommand cmdAssignTimeFrame;
        private NCommand cmdStartStrategy;
        private NCommand cmdExport2Excel;
        private NCommand cmdReplaceInstrumentList;
        private NCommand cmdCreateNewInstrumentList;
        private NCommand cmdEditComment;
        private TextPopup txtPopup;
        private NCommand cmdShowPLPercent;
        private NCommand cmdConnectWithChart;
        private CtlDateRangeFilter ctlFilter;
        private NCommand cmdEdit;
        private NCommand cmdActiveTradesOnly;
        private NCommand cmdShowLeftOvers;
        private CtlLeftOverTrades leftOverTrades;
        private DataGridViewTextBoxColumn clmAccount;
        private DataGridViewTextBoxColumn clmExchange;
        private DataGridViewTextBoxColumn clmType;
        private DataGridViewTextBoxColumn clmInstName;
        private DataGridViewTextBoxColumn clmSymbol;
        private DataGridViewTextBoxColumn clmDirection;
        private DataGridViewTextBoxColumn clmTimeFrame;
        private DataGridViewTextBoxColumn clmEntryTime;
        private DataGridViewTextBoxColumn clmEntryReason;
        private DataGridViewTextBoxColumn clmEntryPrice;
        private DataGridViewTextBoxColumn clmAvgPrice;
        private DataGridViewTextBoxColumn clmQuantity;
        private DataGridViewTextBoxColumn clmCurrentValue;
        private DataGridViewTextBoxColumn clmExitTime;
        private DataGridViewTextBoxColumn clmExitReason;
        private DataGridViewTextBoxColumn clmExitPrice;
        private DataGridViewTextBoxColumn clmExitAvgPrice;
        private DataGridViewTextBoxColumn clmVolume;
        private DataGridViewTextBoxColumn clmQuotePrice;
        private DataGridViewTextBoxColumn clmExitCurrency;
        private DataGridViewTextBoxColumn clmOpenPL;
        private DataGridViewTextBoxColumn clmClosedPL;
        private DataGridViewTextBoxColumn clmCommission;
        private DataGridViewTextBoxColumn clmSwap;
        private DataGridViewTextBoxColumn clmComment;
        private DataGridViewDisableButtonColumn clmSnapShot;
        private AlroniaLinkedChartControl lccTrades;

        protected override void Dispose(bool disposing)
        {
            // Components created with the `components` container, such as the timer and text
            // popup, are disposed with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, the 26 grid columns, the context menu and the event wiring. Several
        /// values here are replaced afterwards by the constructor. The footer is hidden here and
        /// shown there. The filter's type list is empty here and set in `InitControls`. The chart
        /// link set here without callbacks is set again with callbacks.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Panel pnlGrid;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlTrades));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            leftOverTrades = new CtlLeftOverTrades();
            lccTrades = new AlroniaLinkedChartControl();
            dgvTrades = new AlroniaDataGridViewWithFooter();
            clmAccount = new DataGridViewTextBoxColumn();
            clmExchange = new DataGridViewTextBoxColumn();
            clmType = new DataGridViewTextBoxColumn();
            clmInstName = new DataGridViewTextBoxColumn();
            clmSymbol = new DataGridViewTextBoxColumn();
            clmDirection = new DataGridViewTextBoxColumn();
            clmTimeFrame = new DataGridViewTextBoxColumn();
            clmEntryTime = new DataGridViewTextBoxColumn();
            clmEntryReason = new DataGridViewTextBoxColumn();
            clmEntryPrice = new DataGridViewTextBoxColumn();
            clmAvgPrice = new DataGridViewTextBoxColumn();
            clmQuantity = new DataGridViewTextBoxColumn();
            clmCurrentValue = new DataGridViewTextBoxColumn();
            clmExitTime = new DataGridViewTextBoxColumn();
            clmExitReason = new DataGridViewTextBoxColumn();
            clmExitPrice = new DataGridViewTextBoxColumn();
            clmExitAvgPrice = new DataGridViewTextBoxColumn();
            clmVolume = new DataGridViewTextBoxColumn();
            clmQuotePrice = new DataGridViewTextBoxColumn();
            clmExitCurrency = new DataGridViewTextBoxColumn();
            clmOpenPL = new DataGridViewTextBoxColumn();
            clmClosedPL = new DataGridViewTextBoxColumn();
            clmCommission = new DataGridViewTextBoxColumn();
            clmSwap = new DataGridViewTextBoxColumn();
            clmComment = new DataGridViewTextBoxColumn();
            clmSnapShot = new DataGridViewDisableButtonColumn();
            timer = new AlroniaTimer(components);
            cntxMenu = new NContextMenu();
            cmdShowPLPercent = new NCommand();
            cmdShowExecutionsList = new NCommand();
            cmdShowStates = new NCommand();
            cmdEditComment = new NCommand();
            cmdActiveTradesOnly = new NCommand();
            cmdShowLeftOvers = new NCommand();
            cmdAssignTimeFrame = new NCommand();
            cmdStartStrategy = new NCommand();
            cmdClose = new NCommand();
            cmdExport2Excel = new NCommand();
            cmdCreateNewInstrumentList = new NCommand();
            cmdReplaceInstrumentList = new NCommand();
            cmdConnectWithChart = new NCommand();
            cmdEdit = new NCommand();
            cmdDeleteSnapshot = new NCommand();
            txtPopup = new TextPopup(components);
            ctlFilter = new CtlDateRangeFilter();
            pnlGrid = new Panel();
            pnlGrid.SuspendLayout();
            ((ISupportInitialize)dgvTrades).BeginInit();
            SuspendLayout();
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(leftOverTrades);
            pnlGrid.Controls.Add(lccTrades);
            resources.ApplyResources(pnlGrid, "pnlGrid");
            pnlGrid.Name = "pnlGrid";
            // 
            // leftOverTrades
            // 
            resources.ApplyResources(leftOverTrades, "leftOverTrades");
            leftOverTrades.Name = "leftOverTrades";
            leftOverTrades.TradesFilter = null;
            leftOverTrades.VisibleChanged += LeftOverTrades_VisibleChanged;
            // 
            // lccTrades
            // 
            resources.ApplyResources(lccTrades, "lccTrades");
            lccTrades.Name = "lccTrades";
            lccTrades.SetLinkedControl(dgvTrades);
            lccTrades.Dock = DockStyle.Fill;
            // 
            // dgvTrades
            // 
            dgvTrades.AllowUserToAddRows = false;
            dgvTrades.AllowUserToDeleteRows = false;
            dgvTrades.AllowUserToOrderColumns = true;
            dgvTrades.AllowUserToResizeRows = false;
            dgvTrades.BackgroundColor = Color.FromArgb(225, 225, 225);
            dgvTrades.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTrades.Columns.AddRange(new DataGridViewColumn[] {
                clmAccount, clmExchange, clmType, clmInstName, clmSymbol, clmDirection, clmTimeFrame,
                clmEntryTime, clmEntryReason, clmEntryPrice, clmAvgPrice, clmQuantity, clmCurrentValue,
                clmExitTime, clmExitReason, clmExitPrice, clmExitAvgPrice, clmVolume, clmQuotePrice,
                clmExitCurrency, clmOpenPL, clmClosedPL, clmCommission, clmSwap, clmComment, clmSnapShot});
            resources.ApplyResources(dgvTrades, "dgvTrades");
            dgvTrades.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvTrades.FooterRowVisible = false;
            dgvTrades.GridColor = Color.FromArgb(180, 180, 180);
            dgvTrades.Name = "dgvTrades";
            dgvTrades.ReadOnly = true;
            dgvTrades.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTrades.ShowCellErrors = false;
            dgvTrades.ShowEditingIcon = false;
            dgvTrades.ShowRowErrors = false;
            dgvTrades.CellClick += DgvTradesCellClick;
            dgvTrades.CellMouseDoubleClick += DgvTradesCellMouseDoubleClick;
            dgvTrades.SelectionChanged += DgvTradesSelectionChanged;
            dgvTrades.SortCompare += DgvTradesSortCompare;
            dgvTrades.QueryContinueDrag += DgvTradesQueryContinueDrag;
            dgvTrades.MouseUp += DgvTradesMouseUp;
            // 
            // clmAccount
            // 
            resources.ApplyResources(clmAccount, "clmAccount");
            clmAccount.Name = "clmAccount";
            clmAccount.ReadOnly = true;
            // 
            // clmExchange
            // 
            resources.ApplyResources(clmExchange, "clmExchange");
            clmExchange.Name = "clmExchange";
            clmExchange.ReadOnly = true;
            // 
            // clmType
            // 
            resources.ApplyResources(clmType, "clmType");
            clmType.Name = "clmType";
            clmType.ReadOnly = true;
            // 
            // clmInstName
            // 
            resources.ApplyResources(clmInstName, "clmInstName");
            clmInstName.Name = "clmInstName";
            clmInstName.ReadOnly = true;
            // 
            // clmSymbol
            // 
            resources.ApplyResources(clmSymbol, "clmSymbol");
            clmSymbol.Name = "clmSymbol";
            clmSymbol.ReadOnly = true;
            // 
            // clmDirection
            // 
            resources.ApplyResources(clmDirection, "clmDirection");
            clmDirection.Name = "clmDirection";
            clmDirection.ReadOnly = true;
            // 
            // clmTimeFrame
            // 
            resources.ApplyResources(clmTimeFrame, "clmTimeFrame");
            clmTimeFrame.Name = "clmTimeFrame";
            clmTimeFrame.ReadOnly = true;
            // 
            // clmEntryTime
            // 
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.NullValue = null;
            clmEntryTime.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(clmEntryTime, "clmEntryTime");
            clmEntryTime.Name = "clmEntryTime";
            clmEntryTime.ReadOnly = true;
            // 
            // clmEntryReason
            // 
            resources.ApplyResources(clmEntryReason, "clmEntryReason");
            clmEntryReason.Name = "clmEntryReason";
            clmEntryReason.ReadOnly = true;
            // 
            // clmEntryPrice
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmEntryPrice.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(clmEntryPrice, "clmEntryPrice");
            clmEntryPrice.Name = "clmEntryPrice";
            clmEntryPrice.ReadOnly = true;
            // 
            // clmAvgPrice
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmAvgPrice.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(clmAvgPrice, "clmAvgPrice");
            clmAvgPrice.Name = "clmAvgPrice";
            clmAvgPrice.ReadOnly = true;
            // 
            // clmQuantity
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(clmQuantity, "clmQuantity");
            clmQuantity.Name = "clmQuantity";
            clmQuantity.ReadOnly = true;
            // 
            // clmCurrentValue
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            clmCurrentValue.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(clmCurrentValue, "clmCurrentValue");
            clmCurrentValue.Name = "clmCurrentValue";
            clmCurrentValue.ReadOnly = true;
            // 
            // clmExitTime
            // 
            dataGridViewCellStyle6.Format = "G";
            dataGridViewCellStyle6.NullValue = null;
            clmExitTime.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(clmExitTime, "clmExitTime");
            clmExitTime.Name = "clmExitTime";
            clmExitTime.ReadOnly = true;
            // 
            // clmExitReason
            // 
            resources.ApplyResources(clmExitReason, "clmExitReason");
            clmExitReason.Name = "clmExitReason";
            clmExitReason.ReadOnly = true;
            // 
            // clmExitPrice
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmExitPrice.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(clmExitPrice, "clmExitPrice");
            clmExitPrice.Name = "clmExitPrice";
            clmExitPrice.ReadOnly = true;
            // 
            // clmExitAvgPrice
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmExitAvgPrice.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(clmExitAvgPrice, "clmExitAvgPrice");
            clmExitAvgPrice.Name = "clmExitAvgPrice";
            clmExitAvgPrice.ReadOnly = true;
            // 
            // clmVolume
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmVolume.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(clmVolume, "clmVolume");
            clmVolume.Name = "clmVolume";
            clmVolume.ReadOnly = true;
            // 
            // clmQuotePrice
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            clmQuotePrice.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(clmQuotePrice, "clmQuotePrice");
            clmQuotePrice.Name = "clmQuotePrice";
            clmQuotePrice.ReadOnly = true;
            // 
            // clmExitCurrency
            // 
            resources.ApplyResources(clmExitCurrency, "clmExitCurrency");
            clmExitCurrency.Name = "clmExitCurrency";
            clmExitCurrency.ReadOnly = true;
            // 
            // clmOpenPL
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "F2";
            clmOpenPL.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(clmOpenPL, "clmOpenPL");
            clmOpenPL.Name = "clmOpenPL";
            clmOpenPL.ReadOnly = true;
            // 
            // clmClosedPL
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F2";
            clmClosedPL.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(clmClosedPL, "clmClosedPL");
            clmClosedPL.Name = "clmClosedPL";
            clmClosedPL.ReadOnly = true;
            // 
            // clmCommission
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "F2";
            clmCommission.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(clmCommission, "clmCommission");
            clmCommission.Name = "clmCommission";
            clmCommission.ReadOnly = true;
            // 
            // clmSwap
            // 
            dataGridViewCellStyle14.Format = "F2";
            clmSwap.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(clmSwap, "clmSwap");
            clmSwap.Name = "clmSwap";
            clmSwap.ReadOnly = true;
            // 
            // clmComment
            // 
            resources.ApplyResources(clmComment, "clmComment");
            clmComment.Name = "clmComment";
            clmComment.ReadOnly = true;
            // 
            // clmSnapShot
            // 
            clmSnapShot.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            clmSnapShot.FillWeight = 50F;
            resources.ApplyResources(clmSnapShot, "clmSnapShot");
            clmSnapShot.Name = "clmSnapShot";
            clmSnapShot.ReadOnly = true;
            clmSnapShot.Resizable = DataGridViewTriState.False;
            clmSnapShot.Text = "Open";
            // 
            // timer
            // 
            timer.Tick += TimerTick;
            // 
            // cntxMenu
            // 
            cntxMenu.Commands.AddRange(new NCommand[] {
                cmdShowPLPercent, cmdShowExecutionsList, cmdShowStates, cmdEditComment, cmdActiveTradesOnly,
                cmdShowLeftOvers, cmdAssignTimeFrame, cmdStartStrategy, cmdClose, cmdExport2Excel,
                cmdCreateNewInstrumentList, cmdReplaceInstrumentList, cmdConnectWithChart, cmdEdit, cmdDeleteSnapshot});
            cntxMenu.Showing += CntxMenuShowing;
            // 
            // cmdShowPLPercent
            // 
            cmdShowPLPercent.Properties.Text = resources.GetString("resource.Text");
            cmdShowPLPercent.Click += CmdShowPLPercentClick;
            // 
            // cmdShowExecutionsList
            // 
            cmdShowExecutionsList.Properties.BeginGroup = true;
            cmdShowExecutionsList.Properties.Text = resources.GetString("resource.Text1");
            cmdShowExecutionsList.Click += CmdShowExecutionsListClick;
            // 
            // cmdShowStates
            // 
            cmdShowStates.Properties.Text = resources.GetString("resource.Text2");
            cmdShowStates.Click += CmdShowStatesClick;
            // 
            // cmdEditComment
            // 
            cmdEditComment.Properties.BeginGroup = true;
            cmdEditComment.Properties.Text = resources.GetString("resource.Text3");
            cmdEditComment.Click += CmdEditCommentClick;
            // 
            // cmdActiveTradesOnly
            // 
            cmdActiveTradesOnly.Properties.Text = resources.GetString("resource.Text4");
            cmdActiveTradesOnly.Click += CmdActiveTradesOnly_Click;
            // 
            // cmdShowLeftOvers
            // 
            cmdShowLeftOvers.Properties.Text = resources.GetString("resource.Text5");
            cmdShowLeftOvers.Click += CmdShowLeftOvers_Click;
            // 
            // cmdAssignTimeFrame
            // 
            cmdAssignTimeFrame.Properties.BeginGroup = true;
            cmdAssignTimeFrame.Properties.Text = resources.GetString("resource.Text6");
            cmdAssignTimeFrame.Click += CmdAssignTimeFrameClick;
            // 
            // cmdStartStrategy
            // 
            cmdStartStrategy.Properties.Text = resources.GetString("resource.Text7");
            cmdStartStrategy.Click += CmdStartStrategyClick;
            // 
            // cmdClose
            // 
            cmdClose.Properties.BeginGroup = true;
            cmdClose.Properties.Text = resources.GetString("resource.Text8");
            cmdClose.Click += CmdCloseClick;
            // 
            // cmdExport2Excel
            // 
            cmdExport2Excel.Properties.BeginGroup = true;
            cmdExport2Excel.Properties.Text = resources.GetString("resource.Text9");
            cmdExport2Excel.Click += CmdExport2ExcelClick;
            // 
            // cmdCreateNewInstrumentList
            // 
            cmdCreateNewInstrumentList.Properties.BeginGroup = true;
            cmdCreateNewInstrumentList.Properties.Text = resources.GetString("resource.Text10");
            cmdCreateNewInstrumentList.Click += CmdCreateNewInstrumentList;
            // 
            // cmdReplaceInstrumentList
            // 
            cmdReplaceInstrumentList.Properties.Text = resources.GetString("resource.Text11");
            // 
            // cmdConnectWithChart
            // 
            cmdConnectWithChart.Properties.BeginGroup = true;
            cmdConnectWithChart.Properties.Text = resources.GetString("resource.Text12");
            cmdConnectWithChart.Click += CmdConnectWithChartClick;
            // 
            // cmdEdit
            // 
            cmdEdit.Properties.BeginGroup = true;
            cmdEdit.Properties.Text = resources.GetString("resource.Text13");
            cmdEdit.Click += CmdEdit_Click;
            // 
            // cmdDeleteSnapshot
            // 
            cmdDeleteSnapshot.Properties.Text = resources.GetString("resource.Text14");
            cmdDeleteSnapshot.Click += CmdDeleteSnapshotClick;
            // 
            // ctlFilter
            // 
            ctlFilter.AllowConnectToChart = true;
            resources.ApplyResources(ctlFilter, "ctlFilter");
            ctlFilter.FilterType = default(DateRangeFilterType);
            ctlFilter.FilterTypeItems = new DateRangeFilterType[0];
            ctlFilter.IsFilterByTypeVisible = false;
            ctlFilter.Name = "ctlFilter";
            ctlFilter.ShowAccounts = true;
            ctlFilter.ApplyFilter += BtnApplyFilterClick;
            ctlFilter.ConnectToChart += OnConnectToChart;
            // 
            // CtlTrades
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlGrid);
            Controls.Add(ctlFilter);
            Name = "CtlTrades";
            pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)dgvTrades).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
