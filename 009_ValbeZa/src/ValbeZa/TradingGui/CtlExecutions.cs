/*
 * Shows trade executions in a grid for one of four scopes, fixed by the constructor: one order,
 * one trade, one trade state, or every account over the filter's date range. Rows arrive in two
 * ways. A full reload (RequestRefresh → GuiUpdaterRefreshAsync → RefreshData) clears the grid and
 * refills it from TradingManager. Live TradingManager events add, update or remove single rows,
 * and they are skipped while a refresh is pending. Both paths share the account predicate built by
 * UpdateExecutionsFilter. The selected row's instrument is pushed to connected instrument holders,
 * and the linked chart reads instrument, time frame and date range from a row's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Plugins.Utils;
using DateRange = ValbeZa.Plugins.Utils.DateTimeRange;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Summary description for CtlExecutions.
    /// </summary>
    internal partial class CtlExecutions : AlroniaBaseUserControl, IWorkspaceItem, ICaptionProvider, IInstrumentConnector
    {
        #region Members

        /// <summary>
        /// Scope fields: each scoped constructor sets at most one of these three, and all stay null
        /// for the all-accounts view; they pick the subscription branch and the reload branch.
        /// </summary>
        private readonly ITradingOrder _order;
        private readonly ITradingTrade _trade;
        private readonly ITradingTradeState _tradeState;
        /// <summary>
        /// Taken from the scoped order, trade or trade state; null in the all-accounts view.
        /// </summary>
        private readonly Instrument _instrument;
        private DgvColumnsPriceDecimalsHandler _dgvColumnsPriceDecimalsHandler;
        /// <summary>
        /// Holders receive the selected execution's instrument; each removes itself when it raises
        /// Closed.
        /// </summary>
        private readonly List<IInstrumentHolder> _connectedInstrumentHolders = new List<IInstrumentHolder>();
        /// <summary>
        /// Invoked without a null check by AddExecution and RefreshData, so the constructor builds
        /// it before any row can be added.
        /// </summary>
        private Func<ExecutionHistory, bool> _executionsFilter;
        private readonly LazyGuiUpdateHandler _guiUpdater;

        /// <summary>
        /// The lambda swaps its arguments, so of two executions the one with the later LastChange
        /// compares as smaller and sorts first.
        /// </summary>
        private readonly TradingInfoRowComparer<ExecutionHistory> _rowComparer = new TradingInfoRowComparer<ExecutionHistory>((x, y) => y.LastChange.CompareTo(x.LastChange));

        #endregion

        #region Properties
        /// <summary>
        /// Resolved through the global TradingGui instance on every access rather than cached.
        /// </summary>
        private ITradingManager TradingManager => TradingGui.Current.Core.TradingManager;

        /// <summary>
        /// Returns the order shown in this control. If no order was specified null is returned!
        /// </summary>
        public ITradingOrder Order => _order;
        private ICore Core => TradingGui.Current.Core;

        /// <summary>
        /// With several rows selected, only the first entry of SelectedRows is used; null when
        /// nothing is selected or the Tag is not an ExecutionHistory.
        /// </summary>
        private ExecutionHistory SelectedExecution => dgvExecutions.SelectedRows.Count > 0 ? dgvExecutions.SelectedRows[0].Tag as ExecutionHistory : null;

        /// <summary>
        /// Top row in current display order, used as the fallback when nothing is selected.
        /// </summary>
        private ExecutionHistory FirstExecution => dgvExecutions.Rows.Count > 0 ? dgvExecutions.Rows[0].Tag as ExecutionHistory : null;
        #endregion

        #region Constructor
        public CtlExecutions()
        {
            // The feature check runs before InitializeComponent, so it happens before any child
            // control is created.
            if (!DesignMode) TradingGui.Current.Core.FeatureManager.EnsureFeatureAvailable("Executions");

            InitializeComponent();
            Name = "TradingInformation_ExecutionList";
            // Reloads are queued through this handler instead of running RefreshData directly, so
            // several requests can coalesce into one rebuild.
            _guiUpdater = new LazyGuiUpdateHandler(this, GuiUpdaterRefreshAsync);
            
            CreateDgvColumnsPriceDecimalsHandler();
            _order = null;

            ctlFilter.Core = TradingGui.Current.Core;
            // Must run before any refresh, because _executionsFilter would otherwise be null when
            // rows are added.
            UpdateExecutionsFilter();

            UpdateThousandsSeparator();
            
            // The chart asks these callbacks for the instrument, time frame and date range of a
            // given row.
            lccExecutions.SetLinkedControl(dgvExecutions, GetHistoryRequest, RetrieveDateRange);
            ctlFilter.ToggleChartExpanded += OnToggleChartExpanded;
        }

        public CtlExecutions(ExecutionManagerWorkspaceItemState state) : this()
        {
            // Restores grid layout from the saved workspace state; the filter is then reloaded and
            // the predicate rebuilt, since UpdateExecutionsFilter reads the checked accounts from
            // ctlFilter.
            GUIHelper.RestoreDataGridViewVollsState(TradingGui.Current.Core, dgvExecutions, state.DGV);
            IsDefaultCaption = state.IsDefaultCaption;
            if (state.FilterState != null)
            {
                ctlFilter.LoadState(state.FilterState);
                UpdateExecutionsFilter();
                _guiUpdater.RequestRefresh();
            }
        }

        public CtlExecutions(ITradingOrder order) : this()
        {
            // this() has already run, so scope fields are set only after base setup; this is early
            // enough because subscriptions wait for OnLoad. A null order throws
            // NullReferenceException on the next line.
            _order = order;
            _instrument = order.Instrument;
        }

        public CtlExecutions(ITradingTrade trade) : this()
        {
            _trade = trade;
            _instrument = trade.Instrument;
        }

        public CtlExecutions(ITradingTradeState tradeState) : this()
        {
            _tradeState = tradeState;
            _instrument = tradeState.Instrument;
        }

        private void CreateDgvColumnsPriceDecimalsHandler()
        {
            // The handler finds a row's instrument through its Tag, so a row must be tagged before
            // it is handed to ProcessNewRow.
            _dgvColumnsPriceDecimalsHandler = new DgvColumnsPriceDecimalsHandler(
                new[] {clmPrice},
                r => r.Tag is ExecutionHistory ? ((ExecutionHistory) r.Tag).Instrument : null);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;

            // Subscriptions and the first load happen only at runtime, never in the designer.
            SubscribeTradingEvents();

            _guiUpdater.RequestRefresh();
        }

        public override void OnClosed()
        {
            // Handlers are detached before the updater is disposed, because the datafeed handler
            // calls RequestRefresh on it.
            UnSubscribeTradingEvents();
            _guiUpdater.Dispose();

            TradingGui.Current.TradingControlClosed(this);

            base.OnClosed();
        }

        /// <summary>
        /// Gives the chart a window from the order's creation to the execution. Example: order
        /// created 10:00, filled 10:15 → 10:00–10:15. If the order is no longer known, the range is
        /// the single instant 10:15.
        /// </summary>
        private DateRange RetrieveDateRange(DataGridViewRow row)
        {
            if (row.Tag is ExecutionHistory execution)
            {
                DateTime From = TradingManager.GetOrder(execution.OrderId)?.CreationTime ?? execution.LastChange;
                DateTime To = execution.LastChange;
                return new DateRange(From, To);
            }
            return null;
        }

        private Tuple<IInstrument, ITimeFrame> GetHistoryRequest(DataGridViewRow row)
        {
            if (row.Tag is ExecutionHistory execution)
            {
                Instrument instrument = execution.Instrument;
                // Null when the order cannot be found; the tuple is still returned with a null
                // time frame.
                TimeFrame barInterval = TradingManager.GetOrder(execution.OrderId)?.TimeFrame;
                return Tuple.Create((IInstrument)instrument,(ITimeFrame)barInterval);
            }
            return null;
        }

        private void SubscribeTradingEvents()
        {
            // Order and all-accounts views listen for new and changed executions, the trade view
            // only for trade executions, and the trade-state view for neither.
            // UnSubscribeTradingEvents must mirror these branches exactly; the readonly scope
            // fields keep the chosen branch the same in both.
            if (_order != null)
            {
                TradingManager.NewExecution += TradingManagerNewExecution;
                TradingManager.ExecutionChanged += TradingManagerExecutionChanged;
            }
            else if (_trade != null)
            {
                TradingManager.TradeExecution += TradingManagerTradeExecution;
            }
            else if (_tradeState == null)
            {
                TradingManager.NewExecution += TradingManagerNewExecution;
                TradingManager.ExecutionChanged += TradingManagerExecutionChanged;
            }
            // Removal and datafeed changes apply in every scope.
            TradingManager.ExecutionRemoved += TradingManagerExecutionRemoved;
            TradingManager.TradingDatafeedChanged += TradingManagerTradingDatafeedChanged;
            
            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated += OnPreferenceManagerPreferencesUpdated;
        }
        
        private void UnSubscribeTradingEvents()
        {
            if (_order != null)
            {
                TradingManager.NewExecution -= TradingManagerNewExecution;
                TradingManager.ExecutionChanged -= TradingManagerExecutionChanged;
            }
            else if (_trade != null)
            {
                TradingManager.TradeExecution -= TradingManagerTradeExecution;
            }
            else if (_tradeState == null)
            {
                TradingManager.NewExecution -= TradingManagerNewExecution;
                TradingManager.ExecutionChanged -= TradingManagerExecutionChanged;
            }
            TradingManager.ExecutionRemoved -= TradingManagerExecutionRemoved;
            TradingManager.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;
            
            TradingGui.Current.Core.PreferenceManager.PreferencesUpdated -= OnPreferenceManagerPreferencesUpdated;
        }
        
        /// <summary>
        /// The account list may change with the datafeed, so the filter control is refreshed first,
        /// then the predicate is rebuilt from its checked accounts, then the grid is reloaded.
        /// </summary>
        private void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            ctlFilter.RefreshFilter();
            UpdateExecutionsFilter();
            _guiUpdater.RequestRefresh();
        }

        private void FillExecutions(DateTime fromDate, DateTime toDate)
        {
            // When trading is unavailable, the grid stays empty because RefreshData has already
            // cleared it.
            if (!TradingManager.CanTrade(null)) return;

            var executions = new List<ExecutionHistory>();
            try
            {
                foreach (IAccount account in TradingManager.Accounts)
                {
                    executions.AddRange(_instrument != null
                        ? TradingManager.GetExecutions(account, _instrument, fromDate, toDate)
                        : TradingManager.GetExecutions(account, fromDate, toDate));
                }
            }
            catch (Exception ex)
            {
                // Executions collected before the failure are still shown below.
                GUIHelper.ShowExceptionDialog(this, ex);
            }

            foreach (ExecutionHistory execution in executions)
            {
                if (_executionsFilter(execution)) AddExecution(execution);
            }

            // Selecting the top row raises SelectionChanged, which pushes its instrument to
            // connected holders.
            if (dgvExecutions.RowCount > 0) dgvExecutions.Rows[0].Selected = true;
        }

        private void TradingManagerNewExecution(object sender, ExecutionEventArgs e)
        {
            OnNewExecution(e.Execution);
        }

        private void TradingManagerExecutionChanged(object sender, ExecutionEventArgs e)
        {
            OnExecutionChanged(e.Execution);
        }

        private void TradingManagerExecutionRemoved(object sender, ExecutionEventArgs e)
        {
            RemoveExecution(e.Execution);
        }

        private void OnNewExecution(ITradingExecution execution)
        {
            // While a reload is pending, live events are dropped; the reload rebuilds the grid
            // from TradingManager.
            if (_guiUpdater.IsRefreshNeeded) return;

            // In the all-accounts view _order is null, so every execution passes; in the order
            // view only that order's executions do.
            if (_order == null || _order.Id == execution.Order.Id)
            {
                ExecutionHistory newExecution = new ExecutionHistory
                {
                    Account = execution.Order.Account,
                    DatafeedMessage = execution.DatafeedMessage,
                    Id = execution.Id,
                    LastChange = execution.LastChange,
                    OrderDirection = execution.Order.OrderDirection,
                    OrderId = execution.Order.Id,
                    OrderName = execution.Order.Name,
                    Price = execution.Price,
                    Quantity = execution.Quantity,
                    Instrument = execution.Order.Instrument
                };

                AddExecution(newExecution);
            }
        }

        private void OnExecutionChanged(ITradingExecution execution)
        {
            if (_guiUpdater.IsRefreshNeeded) return;
            
            // The changed execution is rebuilt as a fresh ExecutionHistory and matched to its row
            // by Id in UpdateExecution.
            if (_order == null || _order.Id == execution.Order.Id)
            {
                ExecutionHistory newExecution = new ExecutionHistory
                {
                    Account = execution.Order.Account,
                    DatafeedMessage = execution.DatafeedMessage,
                    Id = execution.Id,
                    LastChange = execution.LastChange,
                    OrderDirection = execution.Order.OrderDirection,
                    OrderId = execution.Order.Id,
                    OrderName = execution.Order.Name,
                    Price = execution.Price,
                    Quantity = execution.Quantity,
                    Instrument = execution.Order.Instrument
                };

                UpdateExecution(newExecution);
            }
        }

        private void TradingManagerTradeExecution(object sender, TradeExecutionEventArgs e)
        {
            OnNewTradeExecution(e.Trade, e.Execution);
        }

        private void OnNewTradeExecution(ITradingTrade trade, ITradingExecution execution)
        {
            if (_guiUpdater.IsRefreshNeeded) return;

            // Only subscribed in the trade view, so _trade is non-null here.
            if (_trade.Id == trade.Id)
            {
                ExecutionHistory newExecution = new ExecutionHistory
                {
                    Account = execution.Order.Account,
                    DatafeedMessage = execution.DatafeedMessage,
                    Id = execution.Id,
                    LastChange = execution.LastChange,
                    OrderDirection = execution.Order.OrderDirection,
                    OrderId = execution.Order.Id,
                    OrderName = execution.Order.Name,
                    Price = execution.Price,
                    Quantity = execution.Quantity,
                    Instrument = execution.Order.Instrument
                };

                AddExecution(newExecution);
            }
        }

        private void AddExecution(ExecutionHistory execution)
        {
            // Live and reloaded rows both pass through the account predicate here.
            if (_executionsFilter(execution))
            {
                // Inserting at index 0 puts the newest live execution on top. Rows are appended
                // out of sort order, which is why RefreshData re-sorts afterwards.
                dgvExecutions.Rows.Insert(0, new DataGridViewRow());
                DataGridViewRow gridViewRow = dgvExecutions.Rows[0];
                // The row is created with new DataGridViewRow rather than from the template, so
                // its height is copied from RowTemplate explicitly.
                gridViewRow.Height = dgvExecutions.RowTemplate.Height;
                FillDataGridViewRow(gridViewRow, execution);
                // FillDataGridViewRow has set the Tag by now, which the handler's instrument
                // lookup needs.
                _dgvColumnsPriceDecimalsHandler.ProcessNewRow(gridViewRow);
            }
        }

        /// <summary>
        /// Only rows already in the grid are refreshed; a changed execution with no row is not
        /// added, and the account predicate and price handler are not re-run.
        /// </summary>
        private void UpdateExecution(ExecutionHistory execution)
        {
            foreach (DataGridViewRow row in dgvExecutions.Rows)
            {
                if (row.Tag is ExecutionHistory historyExecution && (historyExecution.Id == execution.Id))
                {
                    FillDataGridViewRow(row, execution);
                    break;
                }
            }
        }

        private void RemoveExecution(ITradingExecution execution)
        {
            // Removes at most one row, the first whose Tag has the same Id.
            if (_guiUpdater.IsRefreshNeeded) return;

            foreach (DataGridViewRow row in dgvExecutions.Rows)
            {
                if (row.Tag is ExecutionHistory historyExecution && (historyExecution.Id == execution.Id))
                {
                    dgvExecutions.Rows.Remove(row);
                    break;
                }
            }
        }

        /// <summary>
        /// Tag is set last; UpdateExecution, RemoveExecution, the selection properties and the
        /// chart callbacks all read the execution back from it.
        /// </summary>
        private void FillDataGridViewRow(DataGridViewRow row, ExecutionHistory execution)
        {
            row.Cells[clmTime.Index].Value = execution.LastChange;
            row.Cells[clmSymbol.Index].Value = execution.Instrument.ExtendedSymbol;
            row.Cells[clmInstName.Index].Value = execution.Instrument.Name;
            row.Cells[clmExchange.Index].Value = execution.Instrument.Exchange;
            row.Cells[clmQuantity.Index].Value = execution.Quantity;
            row.Cells[clmPrice.Index].Value = GUIHelper.Price2Object(execution.Price, execution.Instrument);
            row.Cells[clmOrderName.Index].Value = execution.OrderName;
            row.Cells[clmDirection.Index].Value = execution.OrderDirection;
            row.Cells[clmAccount.Index].Value = GUIHelper.Account2String(execution.Account);
            row.Cells[clmDatafeedMessage.Index].Value = execution.DatafeedMessage;
            row.Cells[clmDatafeedMessage.Index].ToolTipText = execution.DatafeedMessage;
            row.Cells[clmInternalOrderId.Index].Value = execution.OrderId;
            // The external number is looked up from TradingManager on every fill rather than
            // stored on the execution.
            row.Cells[clmExternalOrderId.Index].Value = TradingManager.GetOrderNumber(execution.OrderId);

            row.Tag = execution;
        }

        private void gvContextMenu_Showing(object sender, CancelEventArgs e)
        {
            if (dgvExecutions.SelectedRows.Count > 0)
            {
                // Edit works on a single order, so it is enabled only when exactly one row is
                // selected.
                cmdEdit.Enabled = dgvExecutions.SelectedRows.Count == 1;
                cmdReplaceInstrumentList.Enabled = true;
                // The submenu is rebuilt on every opening from the current static lists, sorted by
                // name; the click handler reads the list name back from the command's Tag.
                IOrderedEnumerable<IInstrumentsList> lists = Core.InstrumentManager.GetStaticInstrumentLists().OrderBy(o => o.Name);
                GUIHelper.FillMenuItems(cmdReplaceInstrumentList, lists, o => o.Name, o => o.Name, 
                                        null, CmdReplaceInstrumentListClick);
            }
            else
            {
                cmdEdit.Enabled = false;
                cmdReplaceInstrumentList.Enabled = false;
            }
        }

        private void CmdReplaceInstrumentListClick(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            string listName = (string)((Nevron.UI.WinForm.Controls.NCommand)sender).Properties.Tag;
            // A set, so an instrument traded in several selected executions is added once.
            HashSet<Instrument> instruments = new HashSet<Instrument>();
            foreach (DataGridViewRow row in dgvExecutions.SelectedRows)
            {
                // Only visible selected rows with valid instruments contribute; the named list is
                // replaced by exactly this set, which may be empty.
                if (row.Visible && row.Tag is ExecutionHistory execution) 
                {
                    Instrument instrument = execution.Instrument;
                    if (instrument.IsValid) instruments.Add(instrument);
                }
            }
            Core.InstrumentManager.ReplaceInstrumentList(listName, instruments);
        }
        
        private void DgvExecutionsMouseUp(object sender, MouseEventArgs e)
        {
            // Right clicks on the column header area are ignored.
            if (e.Button == MouseButtons.Right && e.Location.Y > dgvExecutions.ColumnHeadersHeight)
            {
                gvContextMenu.Show(dgvExecutions, dgvExecutions.PointToScreen(e.Location));
            }
        }

        private void CmdExport2ExcelClick(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            GlobalExporter.Export2ExcelAsync(dgvExecutions, TradingGui.Current.Core);
        }

        #region CtlRangeFilter event handlers

        private void OnApplyFilter(object sender, EventArgs e)
        {
            UpdateExecutionsFilter();
            _guiUpdater.RequestRefresh();
        }
        
        private void UpdateExecutionsFilter()
        {
            // The checked accounts are copied now, so later changes in the filter control have no
            // effect until this method runs again.
            IAccount[] accountsToShow = ctlFilter.CheckedAccounts.ToArray();

            _executionsFilter = execution => 
            {
                // An empty selection means no account restriction. Example: accounts {A} checked,
                // execution from B → false; nothing checked → true.
                if (accountsToShow.Length != 0 && !accountsToShow.Contains(execution.Account)) return false;
                return true;
            };
        }

        #endregion

        private Task GuiUpdaterRefreshAsync()
        {
            // Runs synchronously on the caller's thread and returns an already completed task.
            RefreshData();
            return Task.CompletedTask;
        }

        private void RefreshData()
        {
            DateTime fromDate = ctlFilter.From;
            // Makes the upper bound exclusive at the next midnight, so the whole last day is
            // included. Example: To = 5 March 14:30 → toDate = 6 March 00:00.
            DateTime toDate = ctlFilter.To.Date.AddDays(1);

            // The date check in this predicate applies to the scoped views; the all-accounts view
            // passes the dates to GetExecutions and uses only the account predicate.
            RefreshData(fromDate, toDate, execution =>
            {
                if(!_executionsFilter(execution)) return false;
                return (execution.LastChange >= fromDate && execution.LastChange < toDate); 
            });
        }
        
       
        private void RefreshData(DateTime fromDate, DateTime toDate, Func<ExecutionHistory, bool> filter)
        {
            // Drawing is suspended while the grid is cleared and refilled.
            GUIHelper.UpdateControlInSuspendDrawing(dgvExecutions, () =>
            {
                dgvExecutions.Rows.Clear();
                // The price-decimals handler is reset together with the rows, so it only sees rows
                // added after this point.
                _dgvColumnsPriceDecimalsHandler.Init();

                if (_order != null)
                {
                    foreach (ExecutionHistory execution in TradingManager.GetExecutions(_order.Id))
                        if (filter(execution)) AddExecution(execution);
                }
                else if (_trade != null)
                {
                    foreach (ExecutionHistory execution in TradingManager.GetTradeExecutions(_trade.Id))
                        if (filter(execution)) AddExecution(execution);
                }
                else if (_tradeState != null)
                {
                    foreach (ExecutionHistory execution in TradingManager.GetTradeStateExecutions(_tradeState))
                        if (filter(execution)) AddExecution(execution);
                }
                else
                {
                    FillExecutions(fromDate, toDate);
                }
                // Rows were inserted at the top, out of sort order, so the user's current sort
                // column and direction are applied again.
                if (dgvExecutions.SortedColumn != null && dgvExecutions.SortOrder != SortOrder.None)
                {
                    ListSortDirection sortOrder = dgvExecutions.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    dgvExecutions.Sort(dgvExecutions.SortedColumn, sortOrder);
                }
            });
        }

        #region PreferenceManager handling

        private void UpdateThousandsSeparator()
        {
            // An empty format string leaves quantity cells with default, ungrouped formatting.
            string format = TradingGui.Current.Core.PreferenceManager.UseDigitGrouping ? GUIHelper.GetQuantityFormatString() : string.Empty;
            clmQuantity.DefaultCellStyle.Format = format;
        }

        private void OnPreferenceManagerPreferencesUpdated(object sender, EventArgs eventArgs)
        {
            UpdateThousandsSeparator();
        }

        #endregion

        private void UpdateInstrumentHoldersInstrument(ExecutionHistory execution)
        {
            // A null execution, such as an empty grid or no selection, leaves the holders' current
            // instrument unchanged.
            if (execution != null)
            {
                foreach (IInstrumentHolder holder in InstrumentHolders)
                {
                    holder.SetInstrument(execution.Instrument);
                }
            }
        }

        #region IWorkspaceItem

        public IEnumerable<IWorkspaceItem> SubItems => null;

        /// <summary>
        /// Saves grid layout, caption flag and filter state, the same three parts the state
        /// constructor restores.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new ExecutionManagerWorkspaceItemState
            {
                DGV = GUIHelper.SaveDataGridViewState(TradingGui.Current.Core, dgvExecutions),
                IsDefaultCaption = IsDefaultCaption,
                FilterState = ctlFilter.SaveState()
            };
        }

        #endregion

        #region ICaptionProvider

        private bool _isDefaultCaption = true;

        public bool IsDefaultCaption
        {
            get => _isDefaultCaption;
            set => _isDefaultCaption = value;
        }

        public string DefaultCaption => Properties.Resources.TradingGui_msg1;

        #endregion

        #region IInstrumentConnector

        public IEnumerable<IInstrumentHolder> InstrumentHolders => _connectedInstrumentHolders;

        public void Connect(IInstrumentHolder instrumentHolder)
        {
            // Null holders and holders already connected are ignored, so each holder is stored
            // once.
            if (instrumentHolder != null && !_connectedInstrumentHolders.Contains(instrumentHolder))
            {
                _connectedInstrumentHolders.Add(instrumentHolder);
                // The holder removes itself on close, so closed holders are not updated later.
                instrumentHolder.Closed += (sender, args) => _connectedInstrumentHolders.Remove((IInstrumentHolder)sender);

                //initially update the instrument holders
                UpdateInstrumentHoldersInstrument(SelectedExecution ?? FirstExecution);

                //update the active doc
                TradingGui.Current.Core.GuiManager.HostManager.UpdateActiveDocument();
            }
        }

        private void OnConnectToChart(object sender, EventArgs e)
        {
            // Starts a link drag that carries this control as the connector, for a drop target to
            // connect to.
            dgvExecutions.DoDragDrop(new InstrumentConnectorDragDropState(this), DragDropEffects.Link);
        }

        #endregion
        
        private void DgvExecutionsSelectionChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, SelectedExecution is null and the holders keep their
            // instrument.
            UpdateInstrumentHoldersInstrument(SelectedExecution);
        }
        
        private void DgvExecutionsSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            _rowComparer.DoComparation(e);
        }

        private void CmdEditClick(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            ExecutionHistory execution = SelectedExecution;
            if (execution != null)
            {
                // If the execution's order is no longer known to TradingManager, no dialog is
                // shown.
                ITradingOrder order = TradingManager.GetOrder(execution.OrderId);
                if (order != null)
                    TradingManager.ShowEditTradeDialog(order);
            }
        }

        private void OnToggleChartExpanded(object sender, EventArgs e)
        {
            // Toggles the linked chart each time the filter control raises its event.
            lccExecutions.IsExpanded = !lccExecutions.IsExpanded;
        }
    }
}
