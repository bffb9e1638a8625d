/*
 * Shows trading trade states in a grid with a footer of totals, either for one trade passed to the
 * constructor or for every account picked in a date-range filter. The rows are kept current by
 * trading-manager events, each of which inserts, updates or removes one row through a map from
 * state id to row. A full reload through the lazy GUI updater clears and rebuilds everything;
 * while such a reload is pending, the single-row handlers do nothing. The grid's selection drives
 * any connected chart holders. Context-menu commands edit comments, toggle percent P/L, export,
 * replace instrument lists and delete snapshot files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using ValbeZa.TradingGui.Properties;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Workspace item that can be saved and restored through TradeStatesWorkspaceItemState, and an
    /// instrument connector that pushes the selected row's instrument and time frame to linked
    /// holders.
    /// </summary>
    internal class CtlTradeStates : AlroniaBaseUserControl, IWorkspaceItem, IInstrumentConnector
    {
        #region Private Fields
        /// <summary>
        /// When non-null, the grid is bound to this one trade: the date filter is bypassed and rows
        /// of other trades are rejected. When null, the filter and checked accounts choose the
        /// rows.
        /// </summary>
        private readonly ITradingTrade _trade;
        /// <summary>
        /// Keyed by the trade state's Id, so a repeated event for the same state rewrites its row
        /// in place instead of adding a duplicate. Cleared together with the grid rows on every
        /// full refresh.
        /// </summary>
        private readonly Dictionary<int, DataGridViewRow> _state2Row = new Dictionary<int, DataGridViewRow>();

        /// <summary>
        /// Holders added through Connect; each one removes itself from this list when it raises
        /// Closed.
        /// </summary>
        private readonly List<IInstrumentHolder> _connectedInstrumentHolders = new List<IInstrumentHolder>();

	    private ICore Core => TradingGui.Current.Core;
	    /// <summary>
	    /// Only the first selected row counts. Null when nothing is selected or the row's Tag is
	    /// not a trade state.
	    /// </summary>
	    private ITradingTradeState SelectedTradeState => dgvTradeStates.SelectedRows.Count > 0 ? dgvTradeStates.SelectedRows[0].Tag as ITradingTradeState : null;
        /// <summary>
        /// Used as a fallback in Connect when nothing is selected.
        /// </summary>
        private ITradingTradeState FirstTradeState => dgvTradeStates.Rows.Count > 0 ? dgvTradeStates.Rows[0].Tag as ITradingTradeState : null;
        /// <summary>
        /// Keeps the footer totals for the closed P/L, commission and swap columns. Every cell
        /// value in those columns goes through it so the totals stay consistent.
        /// </summary>
        private readonly SummationColumnsHandler _summationColumnsHandler;
        private readonly DgvColumnsPriceDecimalsHandler _dgvColumnsPriceDecimalsHandler;
        /// <summary>
        /// True shows closed P/L as a percent (format F3); false shows it as an amount (F2). Both
        /// the cell values and the footer formatting read it.
        /// </summary>
        private bool _useProfitLossPercent;
        /// <summary>
        /// Set to true by the context-menu connect command and false by the filter's connect
        /// button. It decides whether QueryContinueDrag overrides the default drag behaviour.
        /// </summary>
        private bool _isContinueDragAllowed;
        /// <summary>
        /// Built by UpdateTradeStatesFilter and called without a null check in EditTradeState, so
        /// it must exist before any row is filled.
        /// </summary>
        private Func<ITradingTradeState, bool> _tradeStatesFilter;
        /// <summary>
        /// A snapshot of the checked accounts taken when the filter delegate was built. An empty
        /// array means every account passes.
        /// </summary>
        private IAccount[] _accountsToShow;
        /// <summary>
        /// Runs GuiUpdaterRefreshAsync when a refresh has been requested. Its IsRefreshNeeded flag
        /// makes the incremental handlers return early.
        /// </summary>
        private readonly LazyGuiUpdateHandler _guiUpdater;
        #endregion

        #region CTOR
        public CtlTradeStates(ITradingTrade trade)
        {
            // The designer has no running core, so the feature check is skipped there.
            if (!DesignMode)
                TradingGui.Current.Core.FeatureManager.EnsureFeatureAvailable("TradeStates");

            InitializeComponent();
            Name = "TradingInformation_PartTrades";
            // Created before InitControls and before any event subscription, because later steps
            // request refreshes and read IsRefreshNeeded.
            _guiUpdater = new LazyGuiUpdateHandler(this, GuiUpdaterRefreshAsync, false);
            InitControls();

            _trade = trade;
            // Applies the F2 amount format; the state constructor runs this again after restoring
            // the percent flag.
            UpdateColumnsFormat();

            // The footer row holds totals. Its Url cell hides the button and its instrument cell
            // shows the total caption.
            dgvTradeStates.FooterRowVisible = true;
            ((DataGridViewDisableButtonCell)dgvTradeStates.FooterRow.Cells[clmUrl.Index]).IsButtonHidden = true;
            // The formatter receives a summed value, a row (possibly null) and a column index, and
            // returns the object to display. The instrument comes from the row's Tag, so FillRow
            // must set the Tag before it stores summed values.
            _summationColumnsHandler = new SummationColumnsHandler(dgvTradeStates, this.clmInstrument.Index, (v, r, c) =>
            {
                var inst = (r?.Tag as ITradingTradeState)?.Instrument;

                // _useProfitLossPercent is read at call time, so toggling the mode changes how
                // later totals are formatted.
                if (c == this.clmClosedPL.Index)
                {
                    // ReSharper disable once PossibleInvalidOperationException
                    return _useProfitLossPercent ? GUIHelper.PLPercent2Object(v, true) : (object)GUIHelper.PL2Object(v, inst, true);
                }
                if (c == this.clmCommission.Index ||
                    c == this.clmSwap.Index)
                {
                    return v; // we want only "trimmed" format - without any (cultured) currency strings
                }
                // Columns other than P/L, commission and swap get no formatted total from this
                // callback.
                return null;
            });
            // Applies per-instrument price decimals to the entry, current and exit price columns,
            // taking the instrument from each row's Tag.
            _dgvColumnsPriceDecimalsHandler = new DgvColumnsPriceDecimalsHandler(new[] { clmEntryPrice, clmPrice, clmExitPrice }, row => (row.Tag as ITradingTradeState)?.Instrument);
            dgvTradeStates.FooterRow.Cells[clmInstrument.Index].Value = Resources.TradingGUI_TotalRowName;
            // Must run before any refresh so that _tradeStatesFilter is not null when
            // EditTradeState calls it.
            UpdateTradeStatesFilter();
            // The linked chart control gets two callbacks that turn a grid row into a history
            // request and a date range. Both return null for rows without a trade-state Tag.
            lccTradeStates.SetLinkedControl(dgvTradeStates,
                GetHistoryRequest,
                RetrieveDateRange
            );

            ctlFilter.ToggleChartExpanded += OnToggleChartExpanded;
        }

        private DateTimeRange RetrieveDateRange(DataGridViewRow row)
        {
            var tradeState = row.Tag as ITradingTradeState;
            // Spans the period from entry to exit of the state.
            return tradeState != null ? new DateTimeRange(tradeState.EntryTimestamp, tradeState.ExitTimestamp) : null;
        }

        private Tuple<IInstrument, ITimeFrame> GetHistoryRequest(DataGridViewRow row)
        {
            var tradeState = row.Tag as ITradingTradeState;
            return tradeState != null ? Tuple.Create<IInstrument, ITimeFrame>(tradeState.Instrument, tradeState.TimeFrame) : null;
        }

        /// <summary>
        /// Restore path: chains to the trade constructor with null, so the control always works in
        /// filter mode. Then it reapplies the saved grid layout, caption flag, percent mode and
        /// filter.
        /// </summary>
        public CtlTradeStates(TradeStatesWorkspaceItemState state)
            : this((ITradingTrade)null)
        {
            GUIHelper.RestoreDataGridViewVollsState(TradingGui.Current.Core, dgvTradeStates, state.DGV);
            IsDefaultCaption = state.IsDefaultCaption;
            // Keeps the field and the menu check mark in step, as CmdShowPLPercentClick does.
            _useProfitLossPercent = cmdShowPLPercent.Checked = state.UsePLPercent;
            if (state.FilterState != null)
            {
                ctlFilter.LoadState(state.FilterState);
                // Rebuilds the account snapshot from the restored filter before the refresh is
                // requested.
                UpdateTradeStatesFilter();
                _guiUpdater.RequestRefresh(false);
            }

            // Needed because the chained constructor formatted the P/L column while the percent
            // flag was still false.
            UpdateColumnsFormat();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Inside a dialog window the filter is hidden, and OK serves as both accept and
            // cancel, so Enter and Escape both close the window. Elsewhere OK is hidden.
            if (ControlHost is IWindowControlHost)
            {
                ctlFilter.Visible = false;

                ((IWindowControlHost) ControlHost).AcceptButton = btnOK;
                ((IWindowControlHost) ControlHost).CancelButton = btnOK;
            }
            else
            {
                btnOK.Visible = false; // Hide OK because we don't use in Position Window 
            }

            // Subscribing happens on load and unsubscribing in OnClosed, so events reach this
            // control only while it is shown.
            SubscribeTradingEvents();
            // The first full population of the grid happens here, through the lazy updater.
            _guiUpdater.RequestRefresh(false);
            cmdEdit.Properties.Visible = true;
        }

        public override void OnClosed()
        {
            base.OnClosed();
            // Without this the trading manager would keep calling into a closed control.
            UnSubscribeTradingEvents();
            TradingGui.Current.TradingControlClosed(this);
        }
        #endregion

        private void InitControls()
        {
            ctlFilter.Core = TradingGui.Current.Core;
            ctlFilter.IsFilterByTypeVisible = true;
            // Overrides the empty list set in InitializeComponent with the two supported filter
            // types; open time is the default.
            ctlFilter.FilterTypeItems = new []
            {
                DateRangeFilterType.ByLastChangeTime,
                DateRangeFilterType.ByOpenTime
            };
            ctlFilter.FilterType = DateRangeFilterType.ByOpenTime;

            UpdateThousandsSeparator();
        }

        #region Events

        // Close form without selection
        private void BtnOkClick(object sender, EventArgs e)
        {
            ControlHost.Close();
        }

        private void SubscribeTradingEvents()
        {
            // Every handler here must also be removed in UnSubscribeTradingEvents; the two lists
            // mirror each other.
            ITradingManager tradingManager = TradingGui.Current.Core.TradingManager;

            tradingManager.NewTrade += TradingManagerNewTrade;
            tradingManager.TradeChanged += TradingManagerTradeChanged;
            tradingManager.TradeClosed += TradingManagerTradeClosed;
            tradingManager.TradeState += TradingManagerTradeState;
            tradingManager.TradeStateRemoved += TradingManagerTradeStateRemoved;
            tradingManager.TradingDatafeedChanged += TradingManagerTradingDatafeedChanged;

            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated += OnPreferenceManagerPreferencesUpdated;
        }

        private void UnSubscribeTradingEvents()
        {
            ITradingManager tradingManager = TradingGui.Current.Core.TradingManager;

            tradingManager.NewTrade -= TradingManagerNewTrade;
            tradingManager.TradeChanged -= TradingManagerTradeChanged;
            tradingManager.TradeClosed -= TradingManagerTradeClosed;
            tradingManager.TradeState -= TradingManagerTradeState;
            tradingManager.TradeStateRemoved -= TradingManagerTradeStateRemoved;
            tradingManager.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;

            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated -= OnPreferenceManagerPreferencesUpdated;
        }

        private void UpdateColumnsFormat()
        {
            // Percent values get three decimals, amounts two. For example, 1.23456 shows as 1.235
            // in percent mode and 1.23 in amount mode.
            clmClosedPL.DefaultCellStyle.Format = _useProfitLossPercent ? "F3" : "F2";
        }

        private void UpdateTradeStatesFilter()
        {
            // The filter captures this array, not the live filter control, so a change in checked
            // accounts only takes effect after this method runs again.
            _accountsToShow = ctlFilter.CheckedAccounts.ToArray();
            // Null states are rejected here, so callers do not need to check for null before
            // calling the filter.
            _tradeStatesFilter = tradeState =>
                   tradeState != null
                && (_accountsToShow.Length == 0 || _accountsToShow.Contains(tradeState.Account));
        }

        private void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            // A datafeed change can change the list of accounts, so the filter control, the
            // account snapshot and the rows are all rebuilt.
            ctlFilter.RefreshFilter();
            UpdateTradeStatesFilter();
            _guiUpdater.RequestRefresh(false);
        }

        void TradingManagerTradeState(object sender, TradingTradeStateEventArgs e)
        {
            EditTradeState(e.State, null);
        }

        void TradingManagerTradeClosed(object sender, TradeEventArgs e)
        {
            // Closing a trade refreshes the row of its previous state.
            EditTradeState(e.Trade.PrevState, null);
        }

        private void TradingManagerTradeStateRemoved(object sender, TradingTradeStateEventArgs e)
        {
            RemoveTradeState(e.State);
        }

        void TradingManagerTradeChanged(object sender, TradeEventArgs e)
        {
            // A pending full refresh will reload everything anyway, so a single-row update is
            // skipped.
            if (_guiUpdater.IsRefreshNeeded) return;

            // A parameter-only change rewrites just the trade-level cells of every row of that
            // trade. Any other change rewrites the row of the trade's previous state.
            if (e.OnlyParamsChanged)
            {
                foreach (DataGridViewRow row in dgvTradeStates.Rows)
                {
                    var stateVar = row.Tag as ITradingTradeState;
                    if (stateVar != null && stateVar.TradeId == e.Trade.Id)
                        FillRow4Trade(e.Trade, row);
                }
            }
            else
            {
                // Replace latest state of Potition
                EditTradeState(e.Trade.PrevState, null);
            }
        }

        void TradingManagerNewTrade(object sender, TradeEventArgs e)
        {
            EditTradeState(e.Trade.PrevState, null);
        }

        private void BtnApplyFilterClick(object sender, EventArgs e)
        {
            _guiUpdater.RequestRefresh(false);
        }

        #endregion

        #region Gui
        /// <summary>
        /// Work is done synchronously on the caller's thread; the completed task only satisfies the
        /// updater's signature.
        /// </summary>
        private Task GuiUpdaterRefreshAsync()
        {
            RefreshData();

            return Task.CompletedTask;
        }

        private void RefreshData()
        {
            // Drawing is suspended while the grid is emptied and refilled, so the rebuild is not
            // painted row by row.
            GUIHelper.UpdateControlInSuspendDrawing(dgvTradeStates, () =>
            {
                _state2Row.Clear();
                // The sums are cleared before the rows, so the footer starts from zero before each
                // FillRow adds a value back.
                _summationColumnsHandler.Clear(clmClosedPL.Index);
                _summationColumnsHandler.Clear(clmCommission.Index);
                _summationColumnsHandler.Clear(clmSwap.Index);

                dgvTradeStates.Rows.Clear();
                _dgvColumnsPriceDecimalsHandler.Init();

                // When trading is not possible the grid stays empty after the clear above.
                if (Core.TradingManager.CanTrade(null))// in the backtest mode, we still have a almost operable trading manager, with empty datafeed holder, so just return 
                {
                    List<ITradingTradeState> states = new List<ITradingTradeState>();

                    if (_trade == null)
                    {
                        // filter is applied
                        DateRangeFilterType filterType = ctlFilter.FilterType;
                        DateTime from = ctlFilter.From;
                        // The end date is widened to the following midnight so the whole last day
                        // is included. For example, To = day D at 15:30 gives D+1 at 00:00.
                        DateTime to = ctlFilter.To.Date.AddDays(1);

                        // With no accounts checked, every account of the trading manager is
                        // queried; the filter's empty snapshot then lets all of them pass.
                        foreach (var account in ctlFilter.CheckedAccounts.Any() ? ctlFilter.CheckedAccounts : Core.TradingManager.Accounts)
                        {
                            IEnumerable<ITradingTradeState> openedOnes = Core.TradingManager.GetOpenedTradeStates(account),
                            closedOnes = Core.TradingManager.GetTradeStates(account, filterType, from, to);

                            // Union drops a state that appears both among the closed states in
                            // range and the opened ones, so it does not get two rows.
                            states.AddRange(closedOnes.Union(openedOnes).Where(_tradeStatesFilter));
                        }
                    }
                    else
                        // Fill Position TradeStates info
                        states.AddRange(Core.TradingManager.GetTradeStates(_trade).Where(_tradeStatesFilter));

                    // States are sorted by exit time, earliest first, and EditTradeState inserts
                    // each new row at index 0. Exits at 10:00, 11:00 and 12:00 therefore end up
                    // displayed as 12:00, 11:00, 10:00.
                    states.Sort((x, y) => x.ExitTimestamp.CompareTo(y.ExitTimestamp));

                    // One batched lookup keyed by trade id, passed to every FillRow of this
                    // rebuild.
                    IDictionary<int, ICollection<ExecutionHistory>> preLoadedExecutions = PreLoadExecutions(states);
                    foreach (ITradingTradeState state in states)
                        EditTradeState(state, preLoadedExecutions);

                    // Selecting the top row raises SelectionChanged, which pushes its instrument
                    // to connected chart holders.
                    if (dgvTradeStates.RowCount > 0)
                        dgvTradeStates.Rows[0].Selected = true;
                }
            });
        }

        /// <summary>
        /// Создаётся это для того, чтобы:<br/>
        /// Получить ВСЕ опции в рамках заданной запросом выборки трейд-состояний (с точки зрения их идентификаторов).<br/>
        /// А значит,<br/>
        /// Делать один запрос в базу вместо N-ного кол-ва.
        /// </summary>
        private IDictionary<int, ICollection<ExecutionHistory>> PreLoadExecutions(IEnumerable<ITradingTradeState> states)
        {
            // Distinct makes several states of the same trade contribute its id only once.
            return Core.TradingManager.GetTradeExecutions(states.Select(s => s.TradeId).Distinct().ToArray());
        }

        /// <summary>
        /// Shared by the full refresh, with preloaded executions, and by the live event handlers,
        /// with null; null makes FillRow query executions itself.
        /// </summary>
        private void EditTradeState(ITradingTradeState state, IDictionary<int, ICollection<ExecutionHistory>> preLoadedExecutions)
        {
            if (_guiUpdater.IsRefreshNeeded) return;
            if (!_tradeStatesFilter(state)) return;

            if (state == null) return;
            // In single-trade mode, events for any other trade are ignored.
            if (_trade != null && _trade.Id != state.TradeId) return;

            DataGridViewRow row;
            if (!_state2Row.TryGetValue(state.Id, out row))
            {
                // New rows go to the top; the height is reset to the template height because
                // inserted rows do not take it on their own here.
                dgvTradeStates.Rows.Insert(0, 1);
                row = dgvTradeStates.Rows[0];
                row.Height = dgvTradeStates.RowTemplate.Height;
                _state2Row.Add(state.Id, row);
            }

            FillRow(state, row, preLoadedExecutions);
            // Runs after FillRow, because the decimals handler reads the instrument from the Tag
            // that FillRow sets.
            _dgvColumnsPriceDecimalsHandler.ProcessNewRow(row);
        }

        private void RemoveTradeState(ITradingTradeState state)
        {
            // Like EditTradeState, this is skipped while a full reload is pending; a state missing
            // from the map is ignored.
            if (_guiUpdater.IsRefreshNeeded) return;

            DataGridViewRow row;
            if (_state2Row.TryGetValue(state.Id, out row))
            {
                _state2Row.Remove(state.Id);
                // The summed values are removed while the row still exists, so the footer totals
                // no longer include this row.
                _summationColumnsHandler.RemoveCellValue(row, clmClosedPL.Index);
                _summationColumnsHandler.RemoveCellValue(row, clmCommission.Index);
                _summationColumnsHandler.RemoveCellValue(row, clmSwap.Index);
                dgvTradeStates.Rows.Remove(row);
            }
        }

        private double GetPlFromState(ITradingTradeState state)
        {
            // Percent or amount, depending on the current mode. Used both when filling a row and
            // when toggling the mode.
            return _useProfitLossPercent ? state.ClosedProfitLossPercent : state.ClosedProfitLoss;
        }

        private void FillRow(ITradingTradeState state, DataGridViewRow row,
            IDictionary<int, ICollection<ExecutionHistory>> preLoadedExecutions)
        {
            row.Cells[clmInstrument.Index].Value = state.Instrument.ExtendedSymbol;
            row.Cells[clmInstName.Index].Value = state.Instrument.Name;
            row.Cells[clmExchange.Index].Value = state.Instrument.Exchange;
            row.Cells[clmTimeFrame.Index].Value = state.TimeFrame;
            row.Cells[clmType.Index].Value = state.Type;
            row.Cells[clmEntryDt.Index].Value = state.EntryTimestamp;
            row.Cells[clmEntryReason.Index].Value = state.EntryReason;
            row.Cells[clmEntryPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(state.EntryPrice, state.Instrument);
            row.Cells[clmPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(state.Price, state.Instrument);
            row.Cells[clmQuantity.Index].Value = state.Quantity;
            // Current value is price times quantity, rounded as a price of the instrument. For
            // example, price 12.5 and quantity 4 give 50.
            row.Cells[clmCurrentValue.Index].Value = GUIHelper.ConvertRoundedPrice2Object(state.Price * state.Quantity, state.Instrument);
            row.Cells[clmExitDt.Index].Value = state.ExitTimestamp;
            row.Cells[clmExitReason.Index].Value = state.ExitReason;
            row.Cells[clmExitPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(state.ExitPrice, state.Instrument);
            row.Cells[clmAvgExitPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(state.AvgExitPrice, state.Instrument);
            row.Cells[clmAccount.Index].Value = GUIHelper.Account2String(state.Account);
            row.Cells[clmComment.Index].Value = state.TradeCommentPreview;
            row.Cells[clmExitCurrency.Index].Value = state.ExitCurrency;
            // Every row gets the button caption; the button is enabled only when the state has a
            // non-blank Url.
            row.Cells[clmUrl.Index].Value = Resources.Str_CtlTradeStates_OpenTradeStateUrl;
            ((DataGridViewDisableButtonCell)row.Cells[clmUrl.Index]).Enabled = !string.IsNullOrWhiteSpace(state.Url);

            ICollection<ExecutionHistory> executions;
            // Without preloaded data each row costs its own query. With preloaded data a missing
            // trade id falls back to an empty collection.
            if (preLoadedExecutions == null) executions = Core.TradingManager.GetTradeExecutions(state.TradeId);
            else executions = preLoadedExecutions.GetSafety(state.TradeId) ?? new ExecutionHistory[] { };

            // The execution with the newest LastChange supplies the order ids. With no executions
            // the row shows internal id 0 and an empty external number.
            ExecutionHistory lastExecution = executions
                .OrderByDescending(item => item.LastChange)
                .FirstOrDefault();

            int internalOrderId = 0;
            string externalOrderId = string.Empty;
            if (lastExecution != null)
            {
                internalOrderId = lastExecution.OrderId;
                externalOrderId = Core.TradingManager.GetOrderNumber(internalOrderId);
            }

            row.Cells[clmInternalOrderId.Index].Value = internalOrderId;
            row.Cells[clmExternalOrderId.Index].Value = externalOrderId;

            // The Tag must be set before the summed values below, because the footer formatter and
            // many handlers look up the state through it.
            row.Tag = state;

            _summationColumnsHandler.SetCellValue(row, clmClosedPL.Index, GetPlFromState(state));

            // Commission is converted to the display currency and swap is not. For example,
            // commission 3 with factor 1.1 is summed as 3.3.
            double currencyFactor = state.Instrument.GetCurrencyFactor(Core.PreferenceManager.DisplayCurrency);
            double commission = state.Commission * currencyFactor;
            _summationColumnsHandler.SetCellValue(row, clmCommission.Index, commission);
            _summationColumnsHandler.SetCellValue(row, clmSwap.Index, state.Swap);
        }

        /// <summary>
        /// Rewrites only the cells that depend on trade parameters; prices, P/L and ids keep their
        /// values.
        /// </summary>
        private void FillRow4Trade(ITradingTrade trade, DataGridViewRow row)
        {
            row.Cells[clmTimeFrame.Index].Value = trade.TimeFrame;
            row.Cells[clmEntryReason.Index].Value = trade.EntryReason;
            row.Cells[clmComment.Index].Value = trade.CommentPreview;
        }

        private void DgvTradeStatesCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) and clicks outside the Url column are ignored.
            if (e.RowIndex >= 0 && e.RowIndex < dgvTradeStates.RowCount && e.ColumnIndex == clmUrl.Index)
            {
                var tradeState = dgvTradeStates.Rows[e.RowIndex].Tag as ITradingTradeState;
                if (tradeState != null && !string.IsNullOrEmpty(tradeState.Url))
                {
                    // The file or link is opened on a thread-pool thread so the UI does not wait
                    // for Process.Start. A failure is only logged.
                    ThreadPool.QueueUserWorkItem(
                        o =>
                        {
                            try
                            {
                                Process.Start((string)o);
                            }
                            catch (Exception ex)
                            {
                                TradingGui.Current.Core.Log.Info(InfoLogLevel.Message, 
                                    "Default",
                                    ex.Message);
                            }
                        },
                        tradeState.Url.TranslateFromBaseAppDirRelativePath(TradingGui.Current.Core));
                }
            }
        }

        private void DGVTradeStatesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right clicks on the column header area open no menu.
                if (e.Location.Y <= dgvTradeStates.ColumnHeadersHeight) return;

                // The menu's commands are rebuilt on every right click, so the designer's full
                // command list is never shown as is.
                gvContextMenu.Commands.Clear();

                // We need position relative to grid, not to screen
                Point offs = dgvTradeStates.PointToScreen(dgvTradeStates.Location);

                // Converts the cursor's screen position into the grid's own coordinates for the
                // hit test.
                int x = MousePosition.X - offs.X + dgvTradeStates.Left;
                int y = MousePosition.Y - offs.Y + dgvTradeStates.Top;

                var hitTest = dgvTradeStates.HitTest(x, y);

                // "Url" column, 
                if (hitTest.ColumnIndex == clmUrl.Index)
                {
                    var dgvRow = dgvTradeStates.Rows[hitTest.RowIndex];
                    var tradeState = dgvRow.Tag as ITradingTradeState;

                    if (string.IsNullOrEmpty(tradeState?.Url))
                        return;

                    gvContextMenu.Commands.AddRange(new[] { cmdDelete });
                }
                else
                {
                    // GvContextMenuShowing, raised by Show below, can change the enabled state of
                    // several of these commands again.
                    cmdEditComment.Enabled = dgvTradeStates.SelectedRows.Count > 0;
                    gvContextMenu.Commands.AddRange(new[] { cmdShowPLPercent, cmdShowExecutionsList, cmdEditComment , cmdExport2Excel , cmdReplaceInstrumentList, cmdConnectWithChart, cmdEdit});
                }

                gvContextMenu.Show(dgvTradeStates, dgvTradeStates.PointToScreen(e.Location));
            }
        }

        private void CmdEditCommentClick(object sender, CommandEventArgs e)
        {
            EditComment();
        }

        private void DgvTradeStatesCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only double-clicks on comment cells open the editor; header double-clicks are
            // ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != clmComment.Index) return;
            EditComment();
        }

        private void CmdExport2ExcelClick(object sender, CommandEventArgs e)
        {
            GlobalExporter.Export2ExcelAsync(dgvTradeStates, TradingGui.Current.Core);
        }


        private void EditComment()
        {
            // Edits the comment of the trade behind the first selected row only.
            if (dgvTradeStates.SelectedRows.Count > 0)
            {
                var trade = dgvTradeStates.SelectedRows[0].Tag as ITradingTradeState;
                if (trade != null)
                    CtlEditComment.EditTradeComment(TradingGui.Current.Core, trade.TradeId);
            }
        }

        public IEnumerable<IWorkspaceItem> SubItems => null;

        #endregion

        /// <summary>
        /// Saves what the state constructor restores: grid layout, caption flag, percent mode and
        /// filter state.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new TradeStatesWorkspaceItemState
            {
                DGV = GUIHelper.SaveDataGridViewState(TradingGui.Current.Core,dgvTradeStates),
                IsDefaultCaption = IsDefaultCaption,
                UsePLPercent = _useProfitLossPercent,
                FilterState = ctlFilter.SaveState()
            };
        }

        public bool IsDefaultCaption { get; set; } = true;

	    public string DefaultCaption => Resources.TradingGui_msg5;

	    #region IInstrumentConnector

        public IEnumerable<IInstrumentHolder> InstrumentHolders => _connectedInstrumentHolders;

        /// <summary>
        /// Null and already-connected holders are ignored. A new holder immediately receives the
        /// selected state's instrument, or the top row's instrument when nothing is selected.
        /// </summary>
        public void Connect(IInstrumentHolder instrumentHolder)
        {
            if(instrumentHolder != null && !_connectedInstrumentHolders.Contains(instrumentHolder))
            {
                _connectedInstrumentHolders.Add(instrumentHolder);

                instrumentHolder.Closed += (sender, args) => _connectedInstrumentHolders.Remove((IInstrumentHolder)sender);

                UpdateInstrumentHoldersInstrument(SelectedTradeState ?? FirstTradeState);

                TradingGui.Current.Core.GuiManager.HostManager.UpdateActiveDocument();
            }
        }

	    #endregion
        
        private void UpdateThousandsSeparator()
	    {
            // With digit grouping on, the quantity column uses the shared quantity format;
            // otherwise it falls back to the default format.
            var format = TradingGui.Current.Core.PreferenceManager.UseDigitGrouping ? 
                GUIHelper.GetQuantityFormatString() : 
                string.Empty;

            clmQuantity.DefaultCellStyle.Format = format;
        }

	    private void OnPreferenceManagerPreferencesUpdated(object sender, EventArgs eventArgs)
	    {
            UpdateThousandsSeparator();
            // The rows are reloaded, since values such as commission depend on the display
            // currency from the preferences.
            _guiUpdater.RequestRefresh(false);
	    }

        private void UpdateInstrumentHoldersInstrument(ITradingTradeState tradeState)
        {
            // A null state, for example an empty selection, leaves the connected holders
            // unchanged.
            if(tradeState != null)
            {
                foreach (var chartHandler in InstrumentHolders)
                    chartHandler.SetInstrument(tradeState.Instrument, tradeState.TimeFrame);
            }
        }

        private void DgvTradeStatesSelectionChanged(object sender, EventArgs e)
        {
            UpdateInstrumentHoldersInstrument(SelectedTradeState);
        }

	    private void CmdShowPLPercentClick(object sender, CommandEventArgs e)
	    {
	        // Flips the mode and the menu check mark together, then reformats the P/L column.
	        _useProfitLossPercent = cmdShowPLPercent.Checked = !_useProfitLossPercent;

	        UpdateColumnsFormat();
	        // Only the closed P/L cells are rewritten, each through the summation handler so the
	        // footer total follows; untagged rows are skipped.
	        foreach (DataGridViewRow dgvRow in dgvTradeStates.Rows)
	        {
	            var state = dgvRow.Tag as ITradingTradeState;
	            if (state == null)
	                continue;

	            _summationColumnsHandler.SetCellValue(dgvRow, clmClosedPL.Index, GetPlFromState(state));
	        }
	    }

        private void OnShowExecutionsList_Click(object sender, CommandEventArgs e)
        {
            if (dgvTradeStates.SelectedRows.Count <= 0)
                return;

            var tradeState = dgvTradeStates.SelectedRows[0].Tag as ITradingTradeState;
            if (tradeState != null)
                TradingGui.Current.ShowPopupExecutions(tradeState);
        }

        #region "Chart connection"

        void BeginConnectWithChart()
	    {
	        // Starts a link drag carrying this control as the connector; whatever accepts the drop
	        // can connect to it.
	        dgvTradeStates.DoDragDrop(
	            new InstrumentConnectorDragDropState(this),
	            DragDropEffects.Link);
	    }

	    private void OnConnectToChart(object sender, EventArgs e)
	    {
	        _isContinueDragAllowed = false;
	        BeginConnectWithChart();
	    }

	    private void DgvTradeStatesChartQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
	    {
	        // When the drag was started from the filter's button, the default drag behaviour
	        // applies.
	        if (!_isContinueDragAllowed)
	            return;
	        if (e.EscapePressed)
	        {
	            e.Action = DragAction.Cancel;
	            return;
	        }

	        // KeyState 1 is the left mouse button. A drag started from the menu keeps going while
	        // no button is pressed and drops on the next left press; Escape cancels it.
	        if (e.KeyState != 1)
	        {
	            e.Action = DragAction.Continue;
                return;
	        }

            e.Action = DragAction.Drop;
	    }

	    private void CmdConnectWithChartClick(object sender, CommandEventArgs e)
	    {
	        _isContinueDragAllowed = true;
	        BeginConnectWithChart();
	    }

        private void OnToggleChartExpanded(object sender, EventArgs e)
        {
            lccTradeStates.IsExpanded = !lccTradeStates.IsExpanded;
        }

	    #endregion

	    #region Sorting

        /// <summary>
        /// Built with a comparison that orders later entry timestamps first, and used for every
        /// sort comparison of the grid.
        /// </summary>
        private readonly TradingInfoRowComparer<ITradingTradeState> _rowComparer = new TradingInfoRowComparer<ITradingTradeState>((x, y) => y.EntryTimestamp.CompareTo(x.EntryTimestamp));

        private void DgvTradeStatesSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            _rowComparer.DoComparation(e);
        }

        #endregion

        #region Context Menu related

        private void OnCmdEdit_Click(object sender, CommandEventArgs e)
        {
            // The grid row holds a snapshot; the editable trade is fetched by its id, and nothing
            // happens if the manager no longer has it.
            ITradingTradeState state = SelectedTradeState;
            if (state != null)
            {
                ITradingManager tradingMgr = TradingGui.Current.Core.TradingManager;
                ITradingTrade trade = tradingMgr.GetTrade(state.TradeId);
                if (trade != null)
                {
                    tradingMgr.ShowEditTradeDialog(trade);
                }
            }
        }

        /// <summary>
        /// Удаляет трейд-снимок позицией. При этом, удаляет снимок и для позиций.
        /// </summary>
        private void CmdDeleteSnapshotClick(object sender, CommandEventArgs e)
        {
            if(dgvTradeStates.SelectedRows.Count > 0)
            {
                var state = dgvTradeStates.Rows[dgvTradeStates.SelectedRows[0].Index].Tag as ITradingTradeState;

                try
                {
                    var cell = (DataGridViewDisableButtonCell)dgvTradeStates.SelectedRows[0].Cells[clmUrl.Index];
                    // The enabled Url button is how the code tells that the row still has a
                    // snapshot file to delete; the user must also confirm.
                    if (state != null && cell.Enabled == true)
                    {
                        if (GUIHelper.ShowWarningDialog(this, Resources.CtlTrades_DeleteSnapshotAsk, MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;

                        // The file is deleted first. Then the trade's stored Url is cleared, if
                        // the trade still exists, and the local state and button follow.
                        TradingGui.Current.Core.FileSystem.DeleteFile(state.Url.TranslateFromBaseAppDirRelativePath(TradingGui.Current.Core));

                        // если это позиция с закрытым-трейдом, или закрытый-трейд.
                        var trade = TradingGui.Current.Core.TradingManager.GetTrade(state.TradeId);
                        if (trade != null)
                        {
                            TradingGui.Current.Core.TradingManager.EditTradeStatesUrl(trade, null);
                        }

                        state.Url = string.Empty;
                        cell.Enabled = false;
                        // The cell is repainted so the disabled button shows at once.
                        dgvTradeStates.InvalidateCell(cell);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure along the way is logged, and the steps that come after it are
                    // skipped.
                    TradingGui.Current.Core.Log.Info(InfoLogLevel.Message, nameof(CtlTradeStates), ex.Message);
                }
            }
        }

        #endregion

        #region Instrument list related

        /// <summary>
        /// Enables or disables the commands that act on exactly one selected row.
        /// </summary>
        private void EnableCommands(bool state)
        {
            cmdEdit.Enabled = state;
            cmdEditComment.Enabled = state;
            cmdShowExecutionsList.Enabled = state;
        }

        private void GvContextMenuShowing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (dgvTradeStates.SelectedRows.Count > 0)
            {
                // Enable all commands which is not available for multiple selection...
                if (dgvTradeStates.SelectedRows.Count == 1)
                    EnableCommands(true);
                else
                    EnableCommands(false);

                // The replace-list submenu is refilled with the static instrument lists, sorted by
                // name, each time the menu opens with a selection.
                var listSet = Core.InstrumentManager.GetStaticInstrumentLists().OrderBy(o => o.Name);
                cmdReplaceInstrumentList.Enabled = true;
                GUIHelper.FillMenuItems(cmdReplaceInstrumentList, listSet, o => o.Name, o => o.Name, null, CmdReplaceInstrumentListClick);
            }
            else
                cmdReplaceInstrumentList.Enabled = false;
        }

        private void CmdReplaceInstrumentListClick(object sender, CommandEventArgs e)
        {
            // The target list name is read from the clicked submenu item's Tag.
            var listName = (string)((NCommand)sender).Properties.Tag;

            // A set, so an instrument that appears in several selected rows is sent once.
            var set = new HashSet<Instrument>();

            foreach (DataGridViewRow row in dgvTradeStates.SelectedRows)
            {
                // Hidden rows and invalid instruments are left out of the new list.
                if (!row.Visible)
                    continue;
                var entry = row.Tag as ITradingTradeState;
                if (entry != null)
                {
                    var instr = entry.Instrument;
                    if (instr.IsValid)
                        set.Add(instr);
                }
            }

            // The named list is replaced by the instruments collected from the selected rows.
            Core.InstrumentManager.ReplaceInstrumentList(listName, set);
        }
        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private AlroniaDataGridViewWithFooter dgvTradeStates;
        private NButton btnOK;
        private TableLayoutPanel tableLayoutPanel;
        private NContextMenu gvContextMenu;
        private NCommand cmdExport2Excel;
        private NCommand cmdEditComment;
        private NCommand cmdShowPLPercent;
        private NCommand cmdConnectWithChart;
        private CtlDateRangeFilter ctlFilter;
        private NCommand cmdShowExecutionsList;
        private NCommand cmdEdit;
        private DataGridViewTextBoxColumn clmInstrument;
        private DataGridViewTextBoxColumn clmInstName;
        private DataGridViewTextBoxColumn clmExchange;
        private DataGridViewTextBoxColumn clmTimeFrame;
        private DataGridViewTextBoxColumn clmType;
        private DataGridViewTextBoxColumn clmEntryDt;
        private DataGridViewTextBoxColumn clmEntryPrice;
        private DataGridViewTextBoxColumn clmEntryReason;
        private DataGridViewTextBoxColumn clmPrice;
        private DataGridViewTextBoxColumn clmQuantity;
        private DataGridViewTextBoxColumn clmCurrentValue;
        private DataGridViewTextBoxColumn clmExitDt;
        private DataGridViewTextBoxColumn clmExitPrice;
        private DataGridViewTextBoxColumn clmAvgExitPrice;
        private DataGridViewTextBoxColumn clmExitReason;
        private DataGridViewTextBoxColumn clmClosedPL;
        private DataGridViewTextBoxColumn clmExitCurrency;
        private DataGridViewTextBoxColumn clmCommission;
        private DataGridViewTextBoxColumn clmSwap;
        private DataGridViewTextBoxColumn clmAccount;
        private DataGridViewTextBoxColumn clmComment;
        private DataGridViewTextBoxColumn clmInternalOrderId;
        private DataGridViewTextBoxColumn clmExternalOrderId;
        private DataGridViewDisableButtonColumn clmUrl;
        private NCommand cmdDelete;
        private NCommand cmdReplaceInstrumentList;
        private AlroniaLinkedChartControl lccTradeStates;

        /// <summary>
        /// The components container is disposed before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with its twenty-four columns, the filter, the OK button and the context
        /// menu, and wires their events. The footer row, the filter types and the menu contents set
        /// here are changed later by the constructor, InitControls and the mouse handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlTradeStates));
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
            this.lccTradeStates = new AlroniaLinkedChartControl();
            this.dgvTradeStates = new AlroniaDataGridViewWithFooter();
            this.clmInstrument = new DataGridViewTextBoxColumn();
            this.clmInstName = new DataGridViewTextBoxColumn();
            this.clmExchange = new DataGridViewTextBoxColumn();
            this.clmTimeFrame = new DataGridViewTextBoxColumn();
            this.clmType = new DataGridViewTextBoxColumn();
            this.clmEntryDt = new DataGridViewTextBoxColumn();
            this.clmEntryPrice = new DataGridViewTextBoxColumn();
            this.clmEntryReason = new DataGridViewTextBoxColumn();
            this.clmPrice = new DataGridViewTextBoxColumn();
            this.clmQuantity = new DataGridViewTextBoxColumn();
            this.clmCurrentValue = new DataGridViewTextBoxColumn();
            this.clmExitDt = new DataGridViewTextBoxColumn();
            this.clmExitPrice = new DataGridViewTextBoxColumn();
            this.clmAvgExitPrice = new DataGridViewTextBoxColumn();
            this.clmExitReason = new DataGridViewTextBoxColumn();
            this.clmClosedPL = new DataGridViewTextBoxColumn();
            this.clmExitCurrency = new DataGridViewTextBoxColumn();
            this.clmCommission = new DataGridViewTextBoxColumn();
            this.clmSwap = new DataGridViewTextBoxColumn();
            this.clmAccount = new DataGridViewTextBoxColumn();
            this.clmComment = new DataGridViewTextBoxColumn();
            this.clmInternalOrderId = new DataGridViewTextBoxColumn();
            this.clmExternalOrderId = new DataGridViewTextBoxColumn();
            this.clmUrl = new DataGridViewDisableButtonColumn();
            this.btnOK = new NButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.ctlFilter = new CtlDateRangeFilter();
            this.gvContextMenu = new NContextMenu();
            this.cmdShowPLPercent = new NCommand();
            this.cmdShowExecutionsList = new NCommand();
            this.cmdEditComment = new NCommand();
            this.cmdExport2Excel = new NCommand();
            this.cmdReplaceInstrumentList = new NCommand();
            this.cmdConnectWithChart = new NCommand();
            this.cmdEdit = new NCommand();
            this.cmdDelete = new NCommand();
            ((ISupportInitialize)(this.dgvTradeStates)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lccTradeStates
            // 
            resources.ApplyResources(this.lccTradeStates, "lccTradeStates");
            this.lccTradeStates.Name = "lccTradeStates";
            this.lccTradeStates.SetLinkedControl(this.dgvTradeStates);
            this.lccTradeStates.Dock = DockStyle.Fill;
            // 
            // dgvTradeStates
            // 
            this.dgvTradeStates.AllowUserToAddRows = false;
            this.dgvTradeStates.AllowUserToDeleteRows = false;
            this.dgvTradeStates.AllowUserToOrderColumns = true;
            this.dgvTradeStates.AllowUserToResizeRows = false;
            this.dgvTradeStates.BackgroundColor = Color.FromArgb(225, 225, 225);
            this.dgvTradeStates.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTradeStates.Columns.AddRange(new DataGridViewColumn[] {
            this.clmInstrument,
            this.clmInstName,
            this.clmExchange,
            this.clmTimeFrame,
            this.clmType,
            this.clmEntryDt,
            this.clmEntryPrice,
            this.clmEntryReason,
            this.clmPrice,
            this.clmQuantity,
            this.clmCurrentValue,
            this.clmExitDt,
            this.clmExitPrice,
            this.clmAvgExitPrice,
            this.clmExitReason,
            this.clmClosedPL,
            this.clmExitCurrency,
            this.clmCommission,
            this.clmSwap,
            this.clmAccount,
            this.clmComment,
            this.clmInternalOrderId,
            this.clmExternalOrderId,
            this.clmUrl});
            resources.ApplyResources(this.dgvTradeStates, "dgvTradeStates");
            this.dgvTradeStates.FooterRowVisible = false;
            this.dgvTradeStates.GridColor = Color.FromArgb(180, 180, 180);
            this.dgvTradeStates.Name = "dgvTradeStates";
            this.dgvTradeStates.ReadOnly = true;
            this.dgvTradeStates.RowHeadersVisible = false;
            this.dgvTradeStates.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTradeStates.CellClick += new DataGridViewCellEventHandler(this.DgvTradeStatesCellClick);
            this.dgvTradeStates.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.DgvTradeStatesCellMouseDoubleClick);
            this.dgvTradeStates.SelectionChanged += new EventHandler(this.DgvTradeStatesSelectionChanged);
            this.dgvTradeStates.SortCompare += new DataGridViewSortCompareEventHandler(this.DgvTradeStatesSortCompare);
            this.dgvTradeStates.QueryContinueDrag += new QueryContinueDragEventHandler(this.DgvTradeStatesChartQueryContinueDrag);
            this.dgvTradeStates.MouseUp += new MouseEventHandler(this.DGVTradeStatesMouseUp);
            // 
            // clmInstrument
            // 
            resources.ApplyResources(this.clmInstrument, "clmInstrument");
            this.clmInstrument.Name = "clmInstrument";
            this.clmInstrument.ReadOnly = true;
            // 
            // clmInstName
            // 
            resources.ApplyResources(this.clmInstName, "clmInstName");
            this.clmInstName.Name = "clmInstName";
            this.clmInstName.ReadOnly = true;
            // 
            // clmExchange
            // 
            resources.ApplyResources(this.clmExchange, "clmExchange");
            this.clmExchange.Name = "clmExchange";
            this.clmExchange.ReadOnly = true;
            // 
            // clmTimeFrame
            // 
            resources.ApplyResources(this.clmTimeFrame, "clmTimeFrame");
            this.clmTimeFrame.Name = "clmTimeFrame";
            this.clmTimeFrame.ReadOnly = true;
            // 
            // clmType
            // 
            resources.ApplyResources(this.clmType, "clmType");
            this.clmType.Name = "clmType";
            this.clmType.ReadOnly = true;
            // 
            // clmEntryDt
            // 
            dataGridViewCellStyle1.Format = "G";
            dataGridViewCellStyle1.NullValue = null;
            this.clmEntryDt.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.clmEntryDt, "clmEntryDt");
            this.clmEntryDt.Name = "clmEntryDt";
            this.clmEntryDt.ReadOnly = true;
            // 
            // clmEntryPrice
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clmEntryPrice.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.clmEntryPrice, "clmEntryPrice");
            this.clmEntryPrice.Name = "clmEntryPrice";
            this.clmEntryPrice.ReadOnly = true;
            // 
            // clmEntryReason
            // 
            resources.ApplyResources(this.clmEntryReason, "clmEntryReason");
            this.clmEntryReason.Name = "clmEntryReason";
            this.clmEntryReason.ReadOnly = true;
            // 
            // clmPrice
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clmPrice.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.clmPrice, "clmPrice");
            this.clmPrice.Name = "clmPrice";
            this.clmPrice.ReadOnly = true;
            // 
            // clmQuantity
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clmQuantity.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.clmQuantity, "clmQuantity");
            this.clmQuantity.Name = "clmQuantity";
            this.clmQuantity.ReadOnly = true;
            // 
            // clmCurrentValue
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.clmCurrentValue.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.clmCurrentValue, "clmCurrentValue");
            this.clmCurrentValue.Name = "clmCurrentValue";
            this.clmCurrentValue.ReadOnly = true;
            // 
            // clmExitDt
            // 
            dataGridViewCellStyle6.Format = "G";
            this.clmExitDt.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.clmExitDt, "clmExitDt");
            this.clmExitDt.Name = "clmExitDt";
            this.clmExitDt.ReadOnly = true;
            // 
            // clmExitPrice
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.clmExitPrice.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.clmExitPrice, "clmExitPrice");
            this.clmExitPrice.Name = "clmExitPrice";
            this.clmExitPrice.ReadOnly = true;
            // 
            // clmAvgExitPrice
            // 
            resources.ApplyResources(this.clmAvgExitPrice, "clmAvgExitPrice");
            this.clmAvgExitPrice.Name = "clmAvgExitPrice";
            this.clmAvgExitPrice.ReadOnly = true;
            // 
            // clmExitReason
            // 
            resources.ApplyResources(this.clmExitReason, "clmExitReason");
            this.clmExitReason.Name = "clmExitReason";
            this.clmExitReason.ReadOnly = true;
            // 
            // clmClosedPL
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "F2";
            this.clmClosedPL.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.clmClosedPL, "clmClosedPL");
            this.clmClosedPL.Name = "clmClosedPL";
            this.clmClosedPL.ReadOnly = true;
            // 
            // clmExitCurrency
            // 
            resources.ApplyResources(this.clmExitCurrency, "clmExitCurrency");
            this.clmExitCurrency.Name = "clmExitCurrency";
            this.clmExitCurrency.ReadOnly = true;
            // 
            // clmCommission
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "F2";
            this.clmCommission.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.clmCommission, "clmCommission");
            this.clmCommission.Name = "clmCommission";
            this.clmCommission.ReadOnly = true;
            // 
            // clmSwap
            // 
            dataGridViewCellStyle10.Format = "F2";
            this.clmSwap.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.clmSwap, "clmSwap");
            this.clmSwap.Name = "clmSwap";
            this.clmSwap.ReadOnly = true;
            // 
            // clmAccount
            // 
            resources.ApplyResources(this.clmAccount, "clmAccount");
            this.clmAccount.Name = "clmAccount";
            this.clmAccount.ReadOnly = true;
            // 
            // clmComment
            // 
            resources.ApplyResources(this.clmComment, "clmComment");
            this.clmComment.Name = "clmComment";
            this.clmComment.ReadOnly = true;
            // 
            // clmInternalOrderId
            // 
            resources.ApplyResources(this.clmInternalOrderId, "clmInternalOrderId");
            this.clmInternalOrderId.Name = "clmInternalOrderId";
            this.clmInternalOrderId.ReadOnly = true;
            // 
            // clmExternalOrderId
            // 
            resources.ApplyResources(this.clmExternalOrderId, "clmExternalOrderId");
            this.clmExternalOrderId.Name = "clmExternalOrderId";
            this.clmExternalOrderId.ReadOnly = true;
            // 
            // clmUrl
            // 
            this.clmUrl.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmUrl.FillWeight = 50F;
            resources.ApplyResources(this.clmUrl, "clmUrl");
            this.clmUrl.Name = "clmUrl";
            this.clmUrl.ReadOnly = true;
            this.clmUrl.Resizable = DataGridViewTriState.False;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.BtnOkClick);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.btnOK, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lccTradeStates, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.ctlFilter, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // ctlFilter
            // 
            this.ctlFilter.AllowConnectToChart = true;
            resources.ApplyResources(this.ctlFilter, "ctlFilter");
            this.ctlFilter.FilterType = default(DateRangeFilterType);
            this.ctlFilter.FilterTypeItems = new DateRangeFilterType[0];
            this.ctlFilter.IsFilterByTypeVisible = false;
            this.ctlFilter.Name = "ctlFilter";
            this.ctlFilter.ShowAccounts = true;
            this.ctlFilter.ApplyFilter += new EventHandler(this.BtnApplyFilterClick);
            this.ctlFilter.ConnectToChart += new EventHandler(this.OnConnectToChart);
            // 
            // gvContextMenu
            // 
            this.gvContextMenu.Commands.AddRange(new NCommand[] {
            this.cmdShowPLPercent,
            this.cmdShowExecutionsList,
            this.cmdEditComment,
            this.cmdExport2Excel,
            this.cmdReplaceInstrumentList,
            this.cmdConnectWithChart,
            this.cmdEdit,
            this.cmdDelete});
            this.gvContextMenu.Showing += new CancelEventHandler(this.GvContextMenuShowing);
            // 
            // cmdShowPLPercent
            // 
            this.cmdShowPLPercent.Properties.Text = resources.GetString("resource.Text");
            this.cmdShowPLPercent.Click += new CommandEventHandler(this.CmdShowPLPercentClick);
            // 
            // cmdShowExecutionsList
            // 
            this.cmdShowExecutionsList.Properties.BeginGroup = true;
            this.cmdShowExecutionsList.Properties.Text = resources.GetString("resource.Text1");
            this.cmdShowExecutionsList.Click += new CommandEventHandler(this.OnShowExecutionsList_Click);
            // 
            // cmdEditComment
            // 
            this.cmdEditComment.Properties.BeginGroup = true;
            this.cmdEditComment.Properties.Text = resources.GetString("resource.Text2");
            this.cmdEditComment.Click += new CommandEventHandler(this.CmdEditCommentClick);
            // 
            // cmdExport2Excel
            // 
            this.cmdExport2Excel.Properties.Text = resources.GetString("resource.Text3");
            this.cmdExport2Excel.Click += new CommandEventHandler(this.CmdExport2ExcelClick);
            // 
            // cmdReplaceInstrumentList
            // 
            this.cmdReplaceInstrumentList.Properties.Text = Resources.Str_CtlTradeStates_CmdReplaceInstrumentList_Text;
            this.cmdReplaceInstrumentList.Click += new CommandEventHandler(this.CmdReplaceInstrumentListClick);
            // 
            // cmdConnectWithChart
            // 
            this.cmdConnectWithChart.Properties.BeginGroup = true;
            this.cmdConnectWithChart.Properties.Text = resources.GetString("resource.Text4");
            this.cmdConnectWithChart.Click += new CommandEventHandler(this.CmdConnectWithChartClick);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Properties.Text = resources.GetString("resource.Text5");
            this.cmdEdit.Click += new CommandEventHandler(this.OnCmdEdit_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Properties.Text = resources.GetString("resource.Text6");
            this.cmdDelete.Click += new CommandEventHandler(this.CmdDeleteSnapshotClick);
            // 
            // CtlTradeStates
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtlTradeStates";
            ((ISupportInitialize)(this.dgvTradeStates)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
