/*
 * Shows open trades of the accounts that pass IsFAAccount in a grid, grouped per instrument: each
 * group starts with a computed "Virtual FA" row, followed by the indented rows of that
 * instrument's sub-account trades. Trading manager events rebuild the whole grid through
 * FillTrades, except removals, which delete rows in place, and open P/L updates, which are
 * buffered in _trade2ProfitLost and written to the grid on each timer tick. Every event handler
 * does nothing while the control is hidden, and becoming visible triggers a full rebuild, so
 * changes missed while hidden are picked up then. Sums and footer totals for the P/L, commission
 * and swap columns go through SummationColumnsHandler. The context menu enables commands according
 * to whether the selected row is a virtual or a real trade.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.TradingGui.Properties;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.TradingGui
{
    internal partial class CtlLeftOverTrades : AlroniaBaseUserControl
	{
        /// <summary>
        /// Keeps per-row values of the P/L, commission and swap columns and the footer totals, and
        /// formats the values through the lambda given in the constructor.
        /// </summary>
        private readonly SummationColumnsHandler _summationColumnsHandler;
        /// <summary>
        /// Handles the decimals shown in the four price columns, based on each row's instrument; it
        /// is reset in Clear and fed every new row in AddTrade.
        /// </summary>
        private readonly DgvColumnsPriceDecimalsHandler _dgvColumnsPriceDecimalsHandler;
        /// <summary>
        /// Maps an instrument to its aggregated virtual row. Virtual trades have no stable id, so
        /// they are keyed by instrument instead.
        /// </summary>
        private readonly Dictionary<IInstrument, DataGridViewRow> _virtualTrade2Row = new Dictionary<IInstrument, DataGridViewRow>();
        /// <summary>
        /// Maps a real trade id to its row. A selected trade whose id is missing here is treated as
        /// virtual by the context menu.
        /// </summary>
        private readonly Dictionary<int, DataGridViewRow> _trade2Row = new Dictionary<int, DataGridViewRow>();
        /// <summary>
        /// Holds the latest open P/L per trade id, written by TradeProfitLostChanged and emptied by
        /// TimerTick, so that frequent updates reach the grid at most once per tick. Each value is
        /// already percent or absolute, depending on _usePLPercent at the time it was stored.
        /// </summary>
        private readonly Dictionary<int, double> _trade2ProfitLost = new Dictionary<int, double>();
        /// <summary>
        /// When true, the P/L columns show percentages with three decimals instead of amounts with
        /// two.
        /// </summary>
        private bool _usePLPercent;

        public Func<ITradingTrade, bool> TradesFilter { get; set; }

        /// <summary>
        /// Read from TradingGui.Current on every access, so it is only usable once that instance
        /// exists.
        /// </summary>
        private ICore Core
        {
            get { return TradingGui.Current.Core; }
        }

        /// <summary>
        /// Null when no row is selected or when the selected row's Tag is not a trade.
        /// </summary>
        private ITradingTrade SelectedTrade
        {
            get { return dgvTrades.SelectedRows.Count <= 0 ? null : dgvTrades.SelectedRows[0].Tag as ITradingTrade; }
        }

        public CtlLeftOverTrades()
		{
			InitializeComponent();

            // In the designer, or before TradingGui.Current exists, setup stops here. The handler
            // fields then stay null, and the event wiring and the first fill are skipped.
            if (DesignMode || TradingGui.Current == null)
                return;

            Core.FeatureManager.EnsureFeatureAvailable("Trades");

		    UpdateColumnsFormat();
            dgvTrades.FooterRowVisible = true;
            dgvTrades.ShowRowNumberInHeader = true;
            // The lambda formats each summed value. Its arguments are the value, the row (null for
            // the footer) and the column index. Commission and swap are returned unformatted.
            // Footer P/L totals get false as the flag for GUIHelper. Cells in rows without a trade
            // Tag become null.
            _summationColumnsHandler = new SummationColumnsHandler(dgvTrades, clmAccount.Index, (v, r, c) =>
            {
                if (c == clmCommission.Index || c == clmSwap.Index)
                {
                    return v;
                }
                if (r == null && (c == clmClosedPL.Index || c == clmOpenPL.Index))
                {
                    return _usePLPercent ? GUIHelper.PLPercent2Object(v, false) : GUIHelper.PL2Object(v, null, false);
                }
                var t = r == null ? null : r.Tag as ITradingTrade;
                if (t == null)
                {
                    return null;
                }
                bool isProfit;
                // Open P/L gets the flag only while the trade is not flat, and closed P/L only
                // when the trade has a PrevState. This matches GetOpenPL and GetClosedPL, which
                // return 0 in the other cases.
                if (c == clmOpenPL.Index)
                {
                    isProfit = t.Type != PositionType.Flat;
                }
                else if (c == clmClosedPL.Index)
                {
                    isProfit = t.PrevState != null;
                }
                else
                {
                    isProfit = false;
                }
                return _usePLPercent ? GUIHelper.PLPercent2Object(v, isProfit) : GUIHelper.PL2Object(v, t.Instrument, isProfit);
            });

            // The footer's first cell holds the label of the total row, which is why
            // clmAccount.Index is passed to the handler as the label column.
            dgvTrades.FooterRow.Cells[clmAccount.Index].Value = Resources.TradingGUI_TotalRowName;
            _dgvColumnsPriceDecimalsHandler = new DgvColumnsPriceDecimalsHandler(
                new DataGridViewTextBoxColumn[]{clmEntryPrice, clmAvgPrice, clmExitPrice, clmExitAvgPrice},
                row => row.Tag is ITradingTrade ? ((ITradingTrade)row.Tag).Instrument : null);

            // The timer drives the flush of buffered P/L values in TimerTick. VisibleChanged stops
            // it while hidden and starts it again when shown.
            timer.Core = Core;
            timer.Interval = Core.TimerService.DefaultGuiNormalUpdateTimeout;
            timer.Start();

            // Every subscription here must have a matching unsubscription in OnClosed, or the
            // trading manager keeps calling into a closed control.
            ITradingManager tradingManager = Core.TradingManager;
		    tradingManager.TradingDatafeedChanged += TradingManagerTradingDatafeedChanged;
            tradingManager.NewTrade += TradingManagerNewTrade;
            tradingManager.TradeChanged += TradingManagerTradeChanged;
			tradingManager.TradeClosed += TradingManagerTradeClosed;
            tradingManager.TradeRemoved += TradingManagerTradeRemoved;
            tradingManager.TradeProfitLostChanged += TradingManagerTradeProfitLostChanged;
			tradingManager.TradeState += TradingManagerTradeState;

			Core.PreferenceManager.PreferencesUpdated += OnPreferenceManagerPreferencesUpdated;

			UpdateThousandsSeparator();

			// Closed and open P/L use the positive, negative and default colours. Commission gets
			// the negative colour for all three cases.
			_summationColumnsHandler.SetColumnColors(clmClosedPL.Index, TradingGui.PositiveColor, TradingGui.NegativeColor, dgvTrades.DefaultCellStyle.ForeColor);
			_summationColumnsHandler.SetColumnColors(clmOpenPL.Index, TradingGui.PositiveColor, TradingGui.NegativeColor, dgvTrades.DefaultCellStyle.ForeColor);
			_summationColumnsHandler.SetColumnColors(clmCommission.Index, TradingGui.NegativeColor, TradingGui.NegativeColor, TradingGui.NegativeColor);
            FillTrades();
		}

        /// <summary>
        /// Stops the timer and detaches from the same events the constructor subscribed to, in the
        /// same set.
        /// </summary>
        public override void OnClosed()
        {
            if (DesignMode)
            {
                return;
            }

            timer.Stop();
            ITradingManager tradingManager = Core.TradingManager;
            tradingManager.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;
            tradingManager.NewTrade -= TradingManagerNewTrade;
            tradingManager.TradeChanged -= TradingManagerTradeChanged;
            tradingManager.TradeClosed -= TradingManagerTradeClosed;
            tradingManager.TradeRemoved -= TradingManagerTradeRemoved;
            tradingManager.TradeProfitLostChanged -= TradingManagerTradeProfitLostChanged;
            tradingManager.TradeState -= TradingManagerTradeState;

            Core.PreferenceManager.PreferencesUpdated -= OnPreferenceManagerPreferencesUpdated;
        }

        private void UpdateColumnsFormat()
        {
            // Percent values get three decimals and amounts get two. Called from Clear and
            // whenever the percent mode is toggled.
            clmOpenPL.DefaultCellStyle.Format = _usePLPercent ? "F3" : "F2";
            clmClosedPL.DefaultCellStyle.Format = _usePLPercent ? "F3" : "F2";
        }

        private void UpdateThousandsSeparator()
        {
            // An empty format leaves the quantity and volume values without digit grouping.
            string format = Core.PreferenceManager.UseDigitGrouping ? GUIHelper.GetQuantityFormatString() : string.Empty;
            clmQuantity.DefaultCellStyle.Format = format;
            clmVolume.DefaultCellStyle.Format = format;
        }

        private void OnPreferenceManagerPreferencesUpdated(object sender, EventArgs eventArgs)
        {
            UpdateThousandsSeparator();
        }

        private void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            if (Visible)
            {
                FillTrades();
            }
        }

        /// <summary>
        /// Only trades already shown get their Url, which feeds the snapshot link column, refreshed
        /// from the state; the grid is then rebuilt.
        /// </summary>
        private void TradingManagerTradeState(object sender, TradingTradeStateEventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            DataGridViewRow row;
            if (!_trade2Row.TryGetValue((e.State).TradeId, out row))
            {
                return;
            }
            var trade = row.Tag as ITradingTrade;
            if (trade != null)
            {
                trade.Url = e.State.Url;
                TradingManagerTradeStateChanged(trade);
            }
        }

        private void TradingManagerTradeClosed(object sender, TradeEventArgs e)
        {
            if (Visible)
            {
                TradingManagerTradeStateChanged(e.Trade);
            }
        }

        private void TradingManagerTradeChanged(object sender, TradeEventArgs e)
        {
            if (Visible)
            {
                TradingManagerTradeStateChanged(e.Trade);
            }
        }

        private void TradingManagerNewTrade(object sender, TradeEventArgs e)
        {
            if (Visible)
            {
                FillTrades();
            }
        }

        /// <summary>
        /// Unlike the other trade events, a removal deletes the trade's rows in place through
        /// RemoveTrade instead of rebuilding the grid.
        /// </summary>
        private void TradingManagerTradeRemoved(object sender, TradeEventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            RemoveTrade(e.Trade);
        }

        private void TradingManagerTradeProfitLostChanged(object sender, TradeEventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            // Only records the value. The grid cell is written on the next timer tick, and a newer
            // value for the same trade overwrites an older one that has not been written yet.
            _trade2ProfitLost[e.Trade.Id] = _usePLPercent ? e.Trade.OpenProfitLossPercent : e.Trade.OpenProfitLoss;
        }

        /// <summary>
        /// Sums are cleared before the rows are removed, so no stale totals remain. The decimals
        /// handler and the P/L column formats are reset for the next fill.
        /// </summary>
        private void Clear()
        {
            _summationColumnsHandler.Clear(clmOpenPL.Index);
            _summationColumnsHandler.Clear(clmClosedPL.Index);
            _summationColumnsHandler.Clear(clmCommission.Index);
            _summationColumnsHandler.Clear(clmSwap.Index);
            dgvTrades.Rows.Clear();
            _trade2Row.Clear();
            _virtualTrade2Row.Clear();
            _dgvColumnsPriceDecimalsHandler.Init();
            UpdateColumnsFormat();
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It returns early when the columns are not created yet,
        /// and leaves the grid empty when the trading manager cannot trade.
        /// </summary>
        private void FillTrades()
		{
            if (dgvTrades.ColumnCount == 0)
            {
                return;
            }

            ITradingManager tradingManager = Core.TradingManager;
            Clear();
            if (!tradingManager.CanTrade(null))
            {
                return;
            }
	        // Only trades on accounts that pass IsFAAccount are considered.
	        var openedTrades = tradingManager.GetOpenedTrades().Where(item => tradingManager.IsFAAccount(item.Account)).ToArray();
            // Master-account trades are left out, and so are trades on any instrument that also
            // has a master-account trade in the set. The remaining trades are grouped by
            // instrument.
            foreach (var instrument2Trades in openedTrades.Where(item=>!item.Account.IsMaster && !openedTrades.Any(tradeItem=>tradeItem.Account.IsMaster && tradeItem.Instrument.Equals(item.Instrument))).ToItemsDictionary(item => item.Instrument))
			{
                // The virtual trade combines the group. Its price is the quantity-weighted average
                // over all trades, whatever their direction. Its quantity is the net of long minus
                // short, and its commission is the sum. Example: long 100 at 10 and short 40 at 12
                // give a price of (1000 + 480) / 140 ≈ 10.571 and a net quantity of 60.
                var virtualTrade = new Trade(tradingManager);
			    int quantity = 0;
			    foreach (ITradingTrade trade in instrument2Trades.Value)
			    {
			        quantity += trade.Quantity;
                    virtualTrade.Price += trade.Price * trade.Quantity;
                    virtualTrade.Commission += trade.Commission;
                    virtualTrade.Quantity += trade.Type == PositionType.Long ? trade.Quantity : -trade.Quantity;
			    }
			    virtualTrade.Price /= quantity;
                // A net quantity of zero makes the virtual row flat. Otherwise the sign gives the
                // direction and the absolute value is kept; a net of -60 becomes Short 60.
                if (virtualTrade.Quantity == 0)
                {
                    virtualTrade.OriginType = PositionType.Flat;
                }
                else
                {
                    virtualTrade.OriginType = virtualTrade.Quantity > 0 ? PositionType.Long : PositionType.Short;
                    virtualTrade.Quantity = Math.Abs(virtualTrade.Quantity);
                }

                virtualTrade.Instrument = instrument2Trades.Key;

                // The virtual row is added before its member rows, so each group appears as a
                // header row followed by its trades.
                AddTrade(virtualTrade, true);
                foreach (ITradingTrade trade in instrument2Trades.Value)
				{
                    AddTrade(trade, false);
				}
			}

            // Selects the first row after a rebuild, which resets any earlier selection.
            if (dgvTrades.RowCount > 0)
            {
                dgvTrades.Rows[0].Selected = true;
            }
            dgvTrades.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>
		/// Every change to a single trade rebuilds the whole grid, because the virtual row of its
		/// instrument also has to be recomputed.
		/// </summary>
		private void TradingManagerTradeStateChanged(ITradingTrade trade)
		{
            FillTrades();
        }

        /// <summary>
        /// The new row is registered in the map that matches its kind before it is filled, and is
        /// passed to the decimals handler afterwards.
        /// </summary>
        private void AddTrade(ITradingTrade trade, bool isVirtual)
        {
            int rowIndex = dgvTrades.Rows.Add();
            DataGridViewRow row = dgvTrades.Rows[rowIndex];
            if (isVirtual)
            {
                _virtualTrade2Row[trade.Instrument] = row;
            }
            else
            {
                _trade2Row[trade.Id] = row;
            }
            FillDataGridViewRow(row, trade, isVirtual);
            _dgvColumnsPriceDecimalsHandler.ProcessNewRow(row);
        }

        /// <summary>
        /// Removes one real trade's row and its buffered P/L. Trades that are not in _trade2Row,
        /// virtual ones included, are ignored.
        /// </summary>
        private void RemoveTrade(ITradingTrade trade)
        {
            DataGridViewRow row;
            if (!_trade2Row.TryGetValue(trade.Id, out row))
            {
                return;
            }
            _trade2Row.Remove(trade.Id);
            _trade2ProfitLost.Remove(trade.Id);
            // Sums are withdrawn only for visible rows. The virtual row of the instrument is not
            // recomputed here.
            if (row.Visible)
            {
                _summationColumnsHandler.RemoveCellValue(row, clmOpenPL.Index, true);
                _summationColumnsHandler.RemoveCellValue(row, clmClosedPL.Index, true);
                _summationColumnsHandler.RemoveCellValue(row, clmCommission.Index, true);
                _summationColumnsHandler.RemoveCellValue(row, clmSwap.Index, true);
            }
            dgvTrades.Rows.Remove(row);
            // The virtual row is removed only when no opened trade on this instrument is left at
            // all. The check covers every opened trade from the trading manager, not only the
            // trades that pass the filters of FillTrades.
            if (!Core.TradingManager.GetOpenedTrades().Any(item => item.Instrument.Equals(trade.Instrument)) && _virtualTrade2Row.TryGetValue(trade.Instrument, out row))
            {
                dgvTrades.Rows.Remove(row);
                _virtualTrade2Row.Remove(trade.Instrument);
            }
        }

        private void FillDataGridViewRow(DataGridViewRow row, ITradingTrade trade, bool isVirtualTrade)
        {
            // A trade that is now flat but was opened long or short shows, for example, "Long
            // (Flat)". In all other cases it shows just its origin type.
            string direction = trade.Type == PositionType.Flat && trade.OriginType != PositionType.Flat
                                   ? trade.OriginType.ToString() + " (Flat)"
                                   : Convert.ToString(trade.OriginType);
            
            // Real trades are indented by four spaces so they read as children of the virtual row
            // above them.
            row.Cells[clmAccount.Index].Value = isVirtualTrade ? "Virtual FA" : "    " + GUIHelper.Account2String(trade.Account, true);
            row.Cells[clmExchange.Index].Value = trade.Instrument.Exchange;
            row.Cells[clmType.Index].Value = trade.Instrument.InstrumentType;
            row.Cells[clmSymbol.Index].Value = trade.Instrument.Symbol;
            row.Cells[clmInstName.Index].Value = trade.Instrument.Name;
            // Virtual rows leave the time frame, direction, times, reasons and entry and exit
            // prices empty, because these have no meaning for an aggregate.
            if (!isVirtualTrade)
            {
                row.Cells[clmTimeFrame.Index].Value = trade.TimeFrame;
                row.Cells[clmDirection.Index].Value = direction;
                row.Cells[clmEntryTime.Index].Value = trade.CreatedDateTime;
                row.Cells[clmExitTime.Index].Value = trade.LastChangeDateTime;
                row.Cells[clmEntryReason.Index].Value = trade.EntryReason;
                row.Cells[clmEntryPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.EntryPrice, trade.Instrument);
                row.Cells[clmExitPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.ExitPrice, trade.Instrument);
                row.Cells[clmExitAvgPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.AvgExitPrice, trade.Instrument);
            }
            row.Cells[clmAvgPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Price, trade.Instrument);
            // A quantity of zero or less leaves the cell empty instead of showing 0.
            row.Cells[clmQuantity.Index].Value = trade.Quantity > 0 ? (object) trade.Quantity : null;
            // Current value is price times quantity, rounded for the instrument; a virtual row of
            // 60 at 10.571 shows about 634.26.
            row.Cells[clmCurrentValue.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Price * trade.Quantity, trade.Instrument);
            if (!isVirtualTrade)
            {
                row.Cells[clmVolume.Index].Value = trade.Volume > 0 ? (object) trade.Volume : null;
                row.Cells[clmExitReason.Index].Value = trade.ExitReason;
                row.Cells[clmComment.Index].Value = trade.CommentPreview;
                // The exit currency is only shown once the trade is flat.
                row.Cells[clmExitCurrency.Index].Value = trade.Type == PositionType.Flat ? (trade.ExitCurrency.ToString()): string.Empty;
                row.Cells[clmSnapShot.Index].Value = GlobalHelper.TranslateFromBaseAppDirRelativePath(trade.Url, Core);
                row.Cells[clmSwap.Index].Value = GUIHelper.ConvertRoundedPrice2Object(trade.Swap, trade.Instrument);
            }
            // The Tag is the link every handler uses to get back from a row to its trade, so it
            // must be set on every row.
            row.Tag = trade;
            
            SetCellsValues(row, trade, isVirtualTrade);
        }

	    private void SetCellsValues(DataGridViewRow row, ITradingTrade trade, bool isVirtualTrade)
	    {
            // Real rows pass true as the last argument and virtual rows pass false. RemoveTrade
            // and TimerTick pass true for real rows in the same way.
            _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, GetOpenPL(trade), !isVirtualTrade);
            _summationColumnsHandler.SetCellValue(row, clmClosedPL.Index, GetClosedPL(trade), !isVirtualTrade);
            _summationColumnsHandler.SetCellValue(row, clmSwap.Index, trade.Swap, !isVirtualTrade);
            // Commission is converted to the display currency before it is stored; swap is stored
            // without conversion.
            double commission = GUIHelper.Convert2DisplayCurrency(trade.Commission, trade.Instrument, Core);
            _summationColumnsHandler.SetCellValue(row, clmCommission.Index, commission, !isVirtualTrade);
	    }

        private void ClearCellsValues(DataGridViewRow row, ITradingTrade trade, bool isVirtual)
        {
            _summationColumnsHandler.RemoveCellValue(row, clmOpenPL.Index, !isVirtual);
            _summationColumnsHandler.RemoveCellValue(row, clmClosedPL.Index, !isVirtual);
            _summationColumnsHandler.RemoveCellValue(row, clmCommission.Index, !isVirtual);
            _summationColumnsHandler.RemoveCellValue(row, clmSwap.Index, !isVirtual);
        }

	    /// <summary>
	    /// Flat trades always show 0 open P/L, and the value follows the current percent mode.
	    /// </summary>
	    private double GetOpenPL(ITradingTrade trade)
	    {
	        if (trade.Type == PositionType.Flat)
	        {
	            return 0;
	        }
	        return _usePLPercent ? trade.OpenProfitLossPercent : trade.OpenProfitLoss;
	    }

        /// <summary>
        /// Trades without a previous state show 0 closed P/L.
        /// </summary>
        private double GetClosedPL(ITradingTrade trade)
        {
            if (trade.PrevState == null)
            {
                return 0;
            }
            return _usePLPercent ? trade.ClosedProfitLossPercent : trade.ClosedProfitLoss;
        }

        private void TimerTick(object sender, EventArgs e)
		{
            // Trades that have left the grid or whose row is hidden are skipped. Flat trades are
            // written as 0. The buffer is emptied after each pass, so every value is written at
            // most once.
            Dictionary<int, double> trade2ProfitLost = _trade2ProfitLost;
			if(trade2ProfitLost.Count > 0)
			{
                foreach (KeyValuePair<int, double> tradeId2PLItem in trade2ProfitLost)
				{
                    DataGridViewRow row;
                    if (!_trade2Row.TryGetValue(tradeId2PLItem.Key, out row))
                    {
                        continue;
                    }
                    var trade = row.Tag as ITradingTrade;
                    if (trade == null || !row.Visible)
                    {
                        continue;
                    }
				    double value = trade.Type != PositionType.Flat ? tradeId2PLItem.Value : 0;
                    _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, value, true);
                }

                _trade2ProfitLost.Clear();
            }
		}

        /// <summary>
        /// Disabled for virtual rows in CntxMenuShowing, so it acts only on a selected real trade.
        /// </summary>
        private void CmdShowExecutionsListClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
            {
                return;
            }
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null)
            {
                return;
            }
            TradingGui.Current.ShowPopupExecutions(trade);
        }

        private void CmdShowStatesClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
            {
                return;
            }
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade != null)
            {
                TradingGui.Current.ShowPopupTradeStates(trade);
            }
        }

        private void DgvTradesMouseUp(object sender, MouseEventArgs e)
        {
            GUIHelper.ShowDgvContextMenu(dgvTrades, cntxMenu, e);
        }

        /// <summary>
        /// Enables each command for the selected row before the menu opens: strategy and time-frame
        /// commands need a real trade with no running strategy for its time frame, and closing the
        /// whole instrument is allowed from any selected row.
        /// </summary>
        private void CntxMenuShowing(object sender, CancelEventArgs e)
        {
            ITradingTrade trade = dgvTrades.SelectedRows.Count > 0 ? dgvTrades.SelectedRows[0].Tag as ITradingTrade : null;
            bool tradeSelected = trade != null;

            bool isVirtualTrade = tradeSelected && !_trade2Row.ContainsKey(trade.Id);

            if (tradeSelected)
            {
                IAccount account = Core.TradingManager.GetAccount(trade.Instrument);

                // A strategy already found for this account, instrument and time frame blocks both
                // starting a strategy and assigning a new time frame.
                var timeFrameRunning = trade.TimeFrame != null && Core.StrategyManager.FindStrategies(account, trade.Instrument, trade.TimeFrame).Any();
                cmdStartStrategy.Enabled = !isVirtualTrade && !timeFrameRunning && Core.ApiManager.GetValmeTorStrategy() != null;
                cmdAssignTimeFrame.Enabled = !isVirtualTrade && !timeFrameRunning && Core.PreferenceManager.Countertrading;
                cmdClose.Enabled = !isVirtualTrade;
                cmdCloseTrades.Enabled = true;
            }
            else
            {
                cmdStartStrategy.Enabled = false;
                cmdAssignTimeFrame.Enabled = false;
                cmdClose.Enabled = false;
                cmdCloseTrades.Enabled = false;
            }

            cmdEdit.Enabled = tradeSelected;
            cmdEditComment.Enabled = tradeSelected && !isVirtualTrade;
            cmdShowStates.Enabled = tradeSelected && !isVirtualTrade;
            cmdShowExecutionsList.Enabled = tradeSelected && !isVirtualTrade;
            // The command that hides this control is only visible when some account passes
            // IsFAAccount.
            cmdShowTrades.Properties.Visible = Core.TradingManager.Accounts.Any(account => Core.TradingManager.IsFAAccount(account));

            // The submenu is rebuilt every time the menu opens, so it lists the static instrument
            // lists that exist at that moment, sorted by name.
            IOrderedEnumerable<IInstrumentsList> staticInstrumentLists = Core.InstrumentManager.GetStaticInstrumentLists().OrderBy(o => o.Name);
            GUIHelper.FillMenuItems(cmdReplaceInstrumentList, staticInstrumentLists, o => o.Name, o => o.Name, null, CmdReplaceInstrumentList);

            cmdEdit.Properties.Visible = tradeSelected && !isVirtualTrade;
        }

        /// <summary>
        /// The clicked submenu item carries the target list name in its Tag. The list is replaced
        /// by the distinct, valid instruments of all visible rows, virtual rows included;
        /// duplicates collapse in the HashSet.
        /// </summary>
        private void CmdReplaceInstrumentList(object sender, CommandEventArgs e)
        {
            var instrumentListName = (string)((NCommand)sender).Properties.Tag;
            var instruments = new HashSet<Instrument>();
            foreach (DataGridViewRow row in dgvTrades.Rows)
            {
                if (!row.Visible)
                {
                    continue;
                }
                var trade = row.Tag as ITradingTrade;
                if (trade == null)
                {
                    continue;
                }
                Instrument instrument = trade.Instrument;
                if (!instrument.IsValid || instruments.Contains(instrument))
                {
                    continue;
                }
                instruments.Add(instrument);
            }
            Core.InstrumentManager.ReplaceInstrumentList(instrumentListName, instruments);
        }

        /// <summary>
        /// Collects instruments the same way as CmdReplaceInstrumentList, but creates a new list
        /// from them.
        /// </summary>
        private void CmdCreateNewInstrumentList(object sender, CommandEventArgs e)
        {
            var instruments = new HashSet<Instrument>();
            foreach (DataGridViewRow row in dgvTrades.Rows)
            {
                if (!row.Visible)
                {
                    continue;
                }
                var trade = row.Tag as ITradingTrade;
                if (trade == null)
                {
                    continue;
                }
                Instrument instrument = trade.Instrument;
                if (!instrument.IsValid || instruments.Contains(instrument))
                {
                    continue;
                }
                instruments.Add(instrument);
            }
            Core.InstrumentManager.CreateNewInstrumentList(instruments);
        }

        /// <summary>
        /// Resolves a time frame for the selected open trade, starts a strategy from
        /// CreateValmeTorStrategy when the strategy manager allows it, and reloads every chart.
        /// </summary>
        private void CmdStartStrategyClick(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
            {
                return;
            }
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat)
            {
                return;
            }
            TimeFrame timeFrame;
            // When countertrading is on, the time frame is assigned to the trade itself and read
            // back from it; a cancelled or failed assignment leaves it null and ends the command.
            // Otherwise the chosen value is used only for this start.
            if(trade.TimeFrame == null)
            {
                if(Core.PreferenceManager.Countertrading)
                {
                    AssignTimeFrame2Trade();
                    timeFrame = trade.TimeFrame;
                    if (timeFrame == null)
                    {
                        return;
                    }
                }
                else
                {
                    using (var timeFrameControl = new CtrTimeFrame(Core, trade.TimeFrame))
                    {
                        timeFrameControl.AllowNoTimeFrame = false;
                        using (var window = Core.GuiManager.HostManager.CreateWindow(timeFrameControl, Resources.Str_CtlTrades_StrategyTimeFrame))
                        {
                            // The trade can turn flat while the modal window is open, so its type
                            // is checked again after the dialog closes.
                            if (window.ShowModal() != true || trade.Type == PositionType.Flat)
                            {
                                return;
                            }
                            timeFrame = (TimeFrame) timeFrameControl.TimeFrame;
                            if(timeFrame == null || timeFrame.IsEmpty)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                timeFrame = trade.TimeFrame;
            }

            IAccount account = Core.TradingManager.GetAccount(trade.Instrument);

            // Uses the local timeFrame, since trade.TimeFrame stays null on the non-countertrading
            // path where only the local timeFrame was chosen.
            if (trade.Type != PositionType.Flat && Core.StrategyManager.CanRunATppStrategy(account, trade.Instrument, timeFrame))
            {
                IStrategy valmeTorStrategy = Core.ApiManager.CreateValmeTorStrategy();
                if (valmeTorStrategy != null)
                {
                    Core.StrategyManager.StartStrategy(trade.Instrument, timeFrame, valmeTorStrategy);
                }
            }

            // Charts are reloaded whether or not a strategy was started.
            foreach (var chart in Core.ChartManager.AllCharts)
            {
                chart.ReloadChart();
            }
        }

        private void CmdAssignTimeFrameClick(object sender, CommandEventArgs e)
        {
            AssignTimeFrame2Trade();
        }

        /// <summary>
        /// Requires countertrading and an open, non-flat selected trade. Flatness is checked again
        /// after the dialog. An empty time frame is treated as null, so it clears the assignment.
        /// </summary>
        private void AssignTimeFrame2Trade()
        {
            if (!Core.PreferenceManager.Countertrading)
            {
                return;
            }

            if(dgvTrades.SelectedRows.Count == 0) return;
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat) return;

            using (var timeFrameControl = new CtrTimeFrame(Core, trade.TimeFrame))
            {
                if (Core.GuiManager.HostManager.CreateWindow(timeFrameControl, Resources.CtlTrades_AssignTimeFrame).ShowModal() != true ||
                    trade.Type == PositionType.Flat)
                {
                    return;
                }
                var tf = timeFrameControl.TimeFrame;
                if (tf != null && tf.IsEmpty)
                {
                    tf = null;
                }
                // An unchanged selection returns without calling EditTradeParams.
                if (TimeFrame.IsEquals(tf, trade.TimeFrame))
                {
                    return;
                }
                // A failed edit is logged and the trade keeps its old time frame, which
                // CmdStartStrategyClick then reads back as null.
                try
                {
                    var param = new TradeChangeParams(trade)
                    {
                        TimeFrame = (TimeFrame) tf,
                    };
                    Core.TradingManager.EditTradeParams(trade, param);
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
            {
                return;
            }
            var trade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (trade == null || trade.Type == PositionType.Flat)
            {
                return;
            }

            // The confirmation text shows the symbol, the quantity and the direction of the trade
            // about to be closed.
            string message = string.Format(Resources.CtlTrades_CloseConfirmation, trade.Instrument.Symbol, trade.Quantity, trade.Type);
			if (GUIHelper.ShowConfirmationDialog(this, message, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}

		    // A failed close is logged and nothing else is shown to the user.
		    try
		    {
				Core.TradingManager.CloseTrade(trade, true);
			}
			catch (Exception ex)
			{
				Core.Log.InfoException("Default", ex);
			}
		}

        private void CmdEditCommentClick(object sender, CommandEventArgs e)
        {
            EditComment();
        }

        private void DgvTradesCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Only double-clicks on the comment column open the comment editor.
            if (e.ColumnIndex == clmComment.Index)
            {
                EditComment();
            }
        }
        /// <summary>
        /// Clicking a snapshot cell opens the file stored in the trade's Url, after turning it from
        /// a path relative to the application directory into a full path.
        /// </summary>
        private void DgvTradesCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dgvTrades.RowCount)
                return;

            if (e.ColumnIndex != clmSnapShot.Index)
                return;

            var trade = dgvTrades.Rows[e.RowIndex].Tag as ITradingTrade;
            if (trade == null || string.IsNullOrEmpty(trade.Url)) return;

            var filepath = GlobalHelper.TranslateFromBaseAppDirRelativePath(trade.Url, Core);
            // The file is opened on a pool thread so the launch does not block the UI. Failures
            // are only logged.
            Task.Run(() =>
                  {
                      try
                      {
                          System.Diagnostics.Process.Start(filepath);
                      }
                      catch (Exception ex)
                      {
                          Core.Log.InfoException("Default", "Failed to open file '" + filepath + "'", ex);
                      }
                  });

            
        }
        private void EditComment()
        {
            if (dgvTrades.SelectedRows.Count > 0)
            {
                CtlEditComment.EditTradeComment(Core, dgvTrades.SelectedRows[0].Tag as ITradingTrade);
            }
        }

        private void CmdExport2ExcelClick(object sender, CommandEventArgs e)
        {
            GlobalExporter.Export2ExcelAsync(dgvTrades, Core);
        }

        /// <summary>
        /// Toggles percent mode and reformats the P/L columns. Buffered open P/L values are
        /// recomputed in the new mode, and closed P/L is rewritten for every visible real row.
        /// </summary>
        private void CmdShowPLPercentClick(object sender, CommandEventArgs e)
        {
            _usePLPercent = cmdShowPLPercent.Checked = !cmdShowPLPercent.Checked;
            UpdateColumnsFormat();

            // The loop runs over a copy because it writes back into _trade2ProfitLost while going
            // through it. Entries whose row is gone or hidden are reset to 0.
            foreach (KeyValuePair<int, double> tradeId2ProfitLost in new Dictionary<int, double>(_trade2ProfitLost))
            {
                double newValue = 0;
                DataGridViewRow row;
                if (_trade2Row.TryGetValue(tradeId2ProfitLost.Key, out row))
                {
                    if (row.Tag != null && row.Visible)
                    {
                        var trade = (ITradingTrade) row.Tag;
                        newValue = GetOpenPL(trade);
                        _summationColumnsHandler.SetCellValue(row, clmOpenPL.Index, trade.Type == PositionType.Flat ? 0 : newValue, true);
                    }
                }
                _trade2ProfitLost[tradeId2ProfitLost.Key] = newValue;
            }

            foreach (var row in _trade2Row.Values.Where(r => r.Visible))
            {
                var trade = (ITradingTrade) row.Tag;
                double newValue = GetClosedPL(trade);
                _summationColumnsHandler.SetCellValue(row, clmClosedPL.Index, newValue, true);
            }
        }

        private void CmdEdit_Click(object sender, CommandEventArgs e)
        {
            ITradingTrade trade = SelectedTrade;
            if (trade == null)
            {
                return;
            }
            Core.TradingManager.ShowEditTradeDialog(trade);
        }

        private void CtlTrades_Load(object sender, EventArgs e)
        {
            dgvTrades.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Hiding the control triggers VisibleChanged, which stops the timer.
        /// </summary>
        private void CmdShowTrades_Click(object sender, CommandEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Showing the control restarts the timer and rebuilds the grid, which makes up for the
        /// events ignored while it was hidden.
        /// </summary>
        private void CtlLeftOverTrades_VisibleChanged(object sender, EventArgs e)
        {
            if (DesignMode || TradingGui.Current == null)
            {
                return;
            }
            if (Visible)
            {
                timer.Start();
                if (!DesignMode)
                {
                    FillTrades();
                }
            }
            else
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Closes every opened trade on the selected row's instrument, whether the row is virtual
        /// or real. The trades are taken from all opened trades, not only those shown in the grid.
        /// </summary>
        private void CmdCloseTrades_Click(object sender, CommandEventArgs e)
        {
            if (dgvTrades.SelectedRows.Count <= 0)
            {
                return;
            }
            var virtualTrade = dgvTrades.SelectedRows[0].Tag as ITradingTrade;
            if (virtualTrade == null)
            {
                return;
            }
            ITradingTrade[] instrumentTrades = Core.TradingManager.GetOpenedTrades().Where(item => item.Instrument.Equals(virtualTrade.Instrument)).ToArray();
            if (instrumentTrades.Length == 0)
            {
                return;
            }

            var message = string.Format(Properties.Resources.Str_CtlLeftOverTrades_CloseSubAccountTrades, virtualTrade.Instrument);
            if (GUIHelper.ShowConfirmationDialog(this, message, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            
            // The trades are closed one after another inside a single try block, so an exception
            // logs the error and leaves the remaining trades open.
            try
            {
                foreach (ITradingTrade trade in instrumentTrades)
                {
                    Core.TradingManager.CloseTrade(trade, true);
                }
            }
            catch (Exception ex)
            {
                Core.Log.InfoException("Default", ex);
            }
        }
    }
}
