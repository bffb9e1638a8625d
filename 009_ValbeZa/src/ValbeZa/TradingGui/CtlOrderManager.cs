/*
 * Shows the trading manager's orders in a grid and lets the user cancel, replace, edit, group and
 * export them. RefreshOrders rebuilds every row from the trading manager whenever the filter, the
 * active-only switch or the datafeed changes. Between refreshes, the trading manager's order
 * events update single rows through UpdateOrder, AddOrder and RemoveOrder. All of these keep the
 * _order2Row map in step with the grid, and each row's Tag holds its order. The context menu
 * enables its commands from the current selection, and the selected order's instrument is pushed
 * to connected instrument holders and to the linked chart.
 */
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.TradingGui.Properties;

namespace ValbeZa.TradingGui
{
    internal partial class CtlOrderManager : AlroniaBaseUserControl, IWorkspaceItem, IControl, ICaptionProvider, IInstrumentConnector, IOrderManager
    {
        #region Helpers

        private ICore Core
        {
            get
            {
                return TradingGui.Current.Core;
            }
        }

        #endregion

        #region Tradingrelevant stuff

        /// <summary>
        /// The first selected row's order, or null when nothing is selected, when that row is
        /// hidden by the active-only switch, or when its Tag is not an order. Most commands act on
        /// this row only.
        /// </summary>
        private ITradingOrder SelectedOrder
        {
            get
            {
                return dgvOrders.SelectedRows.Count > 0 && dgvOrders.SelectedRows[0].Visible ? (dgvOrders.SelectedRows[0].Tag) as ITradingOrder : null;
            }
        }

        /// <summary>
        /// The top grid row's order, or null if the grid is empty or that row is hidden. AddOrder
        /// inserts at index 0, so after a refresh this is the most recently created order.
        /// </summary>
        private ITradingOrder FirstOrder
        {
            get
            {
                return dgvOrders.Rows.Count > 0 && dgvOrders.Rows[0].Visible ? (dgvOrders.Rows[0].Tag) as ITradingOrder : null;
            }
        }

        private bool ShowActiveOrdersOnly
        {
            get
            {
                return _showActiveOrdersOnly;
            }

            // The setter only stores the flag and syncs the menu check mark. Callers must request
            // a refresh themselves, because row visibility is set in FillDataGridViewRow and
            // history orders are only loaded when the flag is off.
            set
            {
                if (_showActiveOrdersOnly == value)
                {
                    return;
                }

                _showActiveOrdersOnly = value;
                cmdActiveOrdersOnly.Checked = value;
            }
        }

        private bool _showActiveOrdersOnly;

        /// <summary>
        /// Expanded height of the top row that holds the trading panel. It is set once in the
        /// constructor from the panel's preferred height plus 3, and btHide_Click compares against
        /// it.
        /// </summary>
        private readonly int _maxHeight;
        /// <summary>
        /// Maps order Id to its grid row, with one row per order. AddOrder, RemoveOrder and
        /// RefreshOrders must change this map and dgvOrders together, or UpdateOrder will write
        /// into a removed row or add a duplicate.
        /// </summary>
        private readonly Dictionary<int, DataGridViewRow> _order2Row = new Dictionary<int, DataGridViewRow>();
        private readonly List<IInstrumentHolder> _connectedInstrumentHolders = new List<IInstrumentHolder>();
        /// <summary>
        /// True only for drags started from the context menu, so that
        /// CtnConnectChartQueryContinueDrag decides the drag action itself. Drags started from the
        /// filter's button leave it false and use the default drag rules.
        /// </summary>
        private bool _isContinueDragAllowed;
        /// <summary>
        /// Predicate built by UpdateOrdersFilter from the filter's checked accounts and
        /// _additionalOrderFilter. It must be rebuilt after the filter changes, because it holds a
        /// snapshot of the account list.
        /// </summary>
        private Func<ITradingOrder, bool> _ordersFilter;
        private bool _isDefaultCaption = true;
        private DgvColumnsPriceDecimalsHandler _dgvColumnsPriceDecimalsHandler;
        /// <summary>
        /// Used by the grid's SortCompare handler. It is built with a comparison that puts the
        /// order with the later LastChange first.
        /// </summary>
        private readonly TradingInfoRowComparer<ITradingOrder> _rowComparer = new TradingInfoRowComparer<ITradingOrder>((x, y) => y.LastChange.CompareTo(x.LastChange));
        /// <summary>
        /// Cleared by SetReadOnlyState. While false, GvContextMenuShowing disables the
        /// selection-based commands.
        /// </summary>
        private bool _allowContextMenu = true;

        /// <summary>
        /// Routes RequestRefresh calls to GuiUpdateHandlerRefreshAsync. While its IsRefreshNeeded
        /// is true, UpdateOrder skips single-row work because the pending rebuild will replace
        /// every row.
        /// </summary>
        private readonly LazyGuiUpdateHandler _guiUpdater;
        private CtlTrading _ctlTrading;
        private readonly Func<ITradingOrder, bool> _additionalOrderFilter;

        #endregion

        #region Overhead

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before InitControls and
        /// SignEvents use them. _additionalOrderFilter is assigned after InitControls has built
        /// _ordersFilter, which still works because the lambda reads the field each time it runs.
        /// Without a trading license the grid and trading panel are disabled, but they are still
        /// built. The panel starts collapsed and hidden.
        /// </summary>
        public CtlOrderManager(Func<ITradingOrder, bool> ordersFilter = null)
        {
            if (!DesignMode)
            {
                TradingGui.Current.Core.FeatureManager.EnsureFeatureAvailable("Orders");
            }

            InitializeComponent();

            Name = @"TradingInformation_OrderManager";

            _guiUpdater = new LazyGuiUpdateHandler(this, GuiUpdateHandlerRefreshAsync, false);

            InitControls();
            SignEvents();
            UpdateThousandsSeparator();
            _additionalOrderFilter = ordersFilter;
            _guiUpdater.RequestRefresh();

            if (!LicenseRulesHelper.IsTrading(TradingGui.Current.Core.LicenseValidator))
            {
                dgvOrders.Enabled = false;
                _ctlTrading.Enabled = false;
            }

            ShowActiveOrdersOnly = true;
            HideTradeControl();
            _ctlTrading.Visible = false;
            // The +3 is the margin that btHide_Click and ShowTradeControl use as the expanded row
            // height.
            _maxHeight = _ctlTrading.PreferredSize.Height + 3;

            lccOrders.ChartTradeMarkersViewMode = ChartTradeMarkersViewMode.OrderTimeSpan;
            lccOrders.SetLinkedControl(dgvOrders, GetHistoryRequest, RetrieveDateRange);
            ctlFilter.ToggleChartExpanded += OnToggleChartExpanded;
        }

        /// <summary>
        /// Restores a saved workspace state on top of the default construction. When saved filter
        /// state exists, the order predicate is rebuilt from the restored accounts and a new
        /// refresh is requested. The active-only switch is applied last; as with any change of that
        /// switch, no refresh is requested for it.
        /// </summary>
        public CtlOrderManager(OrderManagerWorkspaceItemState state) : 
            this((Func<ITradingOrder, bool>)null)
        {
            GUIHelper.RestoreDataGridViewVollsState(TradingGui.Current.Core, dgvOrders,
                state.DGV);

            IsDefaultCaption = state.IsDefaultCaption;

            if (state.FilterState != null)
            {
                ctlFilter.LoadState(state.FilterState);
                UpdateOrdersFilter();
                _guiUpdater.RequestRefresh();
            }
            
            ShowActiveOrdersOnly = state.ShowActiveOrders;
        }

        /// <summary>
        /// Unsubscribes from trading-manager and preference events first, so no order event reaches
        /// a control that is being torn down. It then releases the runtime-created trading panel
        /// and the refresh handler.
        /// </summary>
        protected override void DisposeControl(bool disposing)
        {
            UnSignEvents();
            TradingGui.Current.TradingControlClosed(this);
            _ctlTrading.Dispose();
            _guiUpdater.Dispose();
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Captures the grid layout, caption mode, filter state and active-only switch. The state
        /// constructor reads these same four values back.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new OrderManagerWorkspaceItemState
            {
                DGV = GUIHelper.SaveDataGridViewState(TradingGui.Current.Core, dgvOrders),
                IsDefaultCaption = IsDefaultCaption,
                FilterState = ctlFilter.SaveState(),
                ShowActiveOrders = ShowActiveOrdersOnly,
            };
        }

        #region ICaptionProvider

        public bool IsDefaultCaption
		{
			get
			{
                return _isDefaultCaption;
			}
			set
			{
                _isDefaultCaption = value;
			}
		}

		public string DefaultCaption
		{
			get
			{
				return Resources.TradingGui_msg3;
			}
		}
        #endregion
        #endregion

        #region LinkedChartControl event handlers
        /// <summary>
        /// Gives the linked chart the time span to mark for a row: from the order's CreationTime to
        /// its LastChange. Rows whose Tag is not an order get null.
        /// </summary>
        private DateTimeRange RetrieveDateRange(DataGridViewRow row)
        {
            var order = row.Tag as ITradingOrder;

            if (order != null)
            {
                return new DateTimeRange(order.CreationTime, order.LastChange);
            }

            return null;
		}

        /// <summary>
        /// Tells the linked chart which instrument and time frame to load history for, taken from
        /// the row's order. Rows without an order get null.
        /// </summary>
        private Tuple<IInstrument, ITimeFrame> GetHistoryRequest(DataGridViewRow row)
        {
            var order = row.Tag as ITradingOrder;
            if (order != null)
            {
                return Tuple.Create<IInstrument, ITimeFrame>(order.Instrument, order.TimeFrame);
            }

            return null;
        }
        #endregion

        #region Event Stuff

        /// <summary>
        /// Every handler added here must be removed again in UnSignEvents, which DisposeControl
        /// calls.
        /// </summary>
        private void SignEvents()
        {
            ICore core = TradingGui.Current.Core; // get new core, if it has been recreated

            ITradingManager tm = core.TradingManager;

            tm.NewOrder += TradingManagerNewOrder;
            tm.RegisteredOrderChanged +=
                TradingManagerRegisteredOrderChanged;
            tm.OrderStateChanged +=
                TradingManagerOrderStateChanged;
            tm.OrderRemoved +=
                TradingManagerOrderRemoved;
            tm.TradingDatafeedChanged +=
                TradingManagerTradingDatafeedChanged;
            tm.OrdersGroupChanged +=
                TradingManagerOrdersGroupChanged;

            core.PreferenceManager.PreferencesUpdated += OnPreferenceManagerPreferencesUpdated;
        }

        private void UnSignEvents()
        {
            ICore core = TradingGui.Current.Core; // get new core, if it has been recreated

            ITradingManager tm = core.TradingManager;

            tm.NewOrder -= TradingManagerNewOrder;
            tm.RegisteredOrderChanged -=
                TradingManagerRegisteredOrderChanged;
            tm.OrderStateChanged -=
                TradingManagerOrderStateChanged;
            tm.OrderRemoved -=
                TradingManagerOrderRemoved;
            tm.TradingDatafeedChanged -= TradingManagerTradingDatafeedChanged;
            tm.OrdersGroupChanged -= TradingManagerOrdersGroupChanged;

            core.PreferenceManager.PreferencesUpdated -= OnPreferenceManagerPreferencesUpdated;
        }
        #endregion

        #region UI
        /// <summary>
        /// The trading panel is created in code and placed in panel1 next to btHide. It fills the
        /// top row of the table layout, whose height HideTradeControl and ShowTradeControl change.
        /// </summary>
        private void CreateCtlTrading()
        {
            _ctlTrading = new CtlTrading
            {
                Dock = DockStyle.Fill,
                Location = new Point(3, 3),
                Name = "ctlTrading",
                Size = new Size(845, 101),
                TabIndex = 2,
            };

            panel1.Controls.Add(_ctlTrading);
        }

        /// <summary>
        /// With digit grouping on, both quantity columns use the shared quantity format. With it
        /// off, the empty format gives the plain default formatting. This runs at construction and
        /// again on every preferences update.
        /// </summary>
        private void UpdateThousandsSeparator()
        {
            string quantityFormat = Core.PreferenceManager.UseDigitGrouping ? GUIHelper.GetQuantityFormatString() : string.Empty;
            clmQuantity.DefaultCellStyle.Format = quantityFormat;
            clmFilledQuantity.DefaultCellStyle.Format = quantityFormat;
        }

        private void OnPreferenceManagerPreferencesUpdated(object sender, EventArgs eventArgs)
        {
            UpdateThousandsSeparator();
        }

        /// <summary>
        /// An empty list of checked accounts means orders from every account pass. For example,
        /// with accounts A and B checked, an order on account C is rejected before
        /// _additionalOrderFilter is even consulted.
        /// </summary>
        private void UpdateOrdersFilter()
        {
            var accountsToShow = ctlFilter.CheckedAccounts.ToArray();

            _ordersFilter = order =>
                {
                    if (accountsToShow.Length > 0 && !accountsToShow.Contains(order.Account))
                    {
                        return false;
                    }

                    if (_additionalOrderFilter != null)
                    {
                        if (!_additionalOrderFilter(order))
                        {
                            return false;
                        }
                    }

                    return true;
                };
        }

        /// <summary>
        /// Hides the per-row cancel button, disables the commands that change orders or connect
        /// charts, and blocks the selection-based context menu commands through _allowContextMenu.
        /// </summary>
        public void SetReadOnlyState()
        {
            clmCancel.Visible = false;
            cmdActiveOrdersOnly.Enabled = false;
            cmdCancelAllOrder.Enabled = false;
            cmdEdit.Enabled = false;
            cmdConnectWithChart.Enabled = false;
            _allowContextMenu = false;
        }

        #endregion

        #region Init

        /// <summary>
        /// Only ByTime and Open are offered as filter types, and ByTime is the default. The
        /// price-decimals handler covers the three price columns and finds each row's instrument
        /// through the order in its Tag.
        /// </summary>
        private void InitControls()
        {
            ctlFilter.Core = TradingGui.Current.Core;

            // Update filter settings
            ctlFilter.IsFilterByTypeVisible = true;
            ctlFilter.FilterTypeItems = new DateRangeFilterType[]
                {
                    DateRangeFilterType.ByTime,
                    DateRangeFilterType.Open,
                };

            ctlFilter.FilterType = DateRangeFilterType.ByTime;

            UpdateOrdersFilter();

            CreateCtlTrading();

            _dgvColumnsPriceDecimalsHandler = new DgvColumnsPriceDecimalsHandler(new[] {
                clmPrice,
                clmAvgFillPrice,
                clmStopPrice,
            }, row => row.Tag is ITradingOrder
                ? ((ITradingOrder)row.Tag).Instrument
                : null);
        }

        #endregion

        #region Cancel
        /// <summary>
        /// Without force, an order already in PendingCancel is only cancelled again after the user
        /// confirms a message that names its connection. That path, and the forced path, pass the
        /// extra true argument. Any other state is cancelled directly with no dialog. The forced
        /// path always asks first, and its dialog defaults to the second button (No). A null order
        /// does nothing.
        /// </summary>
        private void CancelOrder(ITradingOrder order, bool force)
        {
            if (order == null)
            {
                return;
            }

            if (force == false)
            {
                if (order.State == OrderState.PendingCancel)
                {
                    string message = string.Format(Resources.CtlOrderManager_ForceRemovePendingCancel,
                                                           order.Account.AccountConnection.ConnectionName);
                    if (GUIHelper.ShowConfirmationDialog(this,
                                                         message, MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                    {
                        TradingGui.Current.Core.TradingManager.CancelOrder(order, true, true);
                    }
                }
                else
                {
                    TradingGui.Current.Core.TradingManager.CancelOrder(order, true);
                }
            }
            else
            {
                string message = Resources.Str_CtlOrderManager_CancelOrderForceConfirmation;
                if (GUIHelper.ShowConfirmationDialog(this,
                             message, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    TradingGui.Current.Core.TradingManager.CancelOrder(order, true, true);
                }
            }
        }
        #endregion

        #region GUI fill and update
        /// <summary>
        /// Runs the whole refresh synchronously and returns an already completed task.
        /// </summary>
        private Task GuiUpdateHandlerRefreshAsync()
        {
            RefreshOrders();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Rebuilds the grid with drawing suspended. Rows, decimal tracking and the Id map are
        /// cleared first, so if the manager cannot trade the grid stays empty.
        /// </summary>
        private void RefreshOrders()
        {
            GUIHelper.UpdateControlInSuspendDrawing(dgvOrders, () =>
            {
                dgvOrders.Rows.Clear();
                _dgvColumnsPriceDecimalsHandler.Init();
                _order2Row.Clear();

                ITradingManager tm = TradingGui.Current.Core.TradingManager;
                if (!tm.CanTrade(null))
                {
                    return;
                }

                DateRangeFilterType filterType = ctlFilter.FilterType;
                DateTime from = ctlFilter.From;
                // The filter's To date is treated as inclusive by extending it one day, so orders
                // from the whole last day are fetched; the bound is midnight after that day, also
                // for a To value with a time of day.
                DateTime to = ctlFilter.To.Date.AddDays(1);

                var ordersToShow = new List<ITradingOrder>();

                // Order history per account is fetched only when the active-only switch is off;
                // open and registered orders are always added.
                if (!ShowActiveOrdersOnly)
                {
                    foreach (IAccount account in tm.Accounts)
                    {
                        ordersToShow.AddRange(tm.GetOrders(account, filterType, from, to).Where(_ordersFilter));
                    }
                }

                ordersToShow.AddRange(tm.OpenedOrders.Where(_ordersFilter));
                ordersToShow.AddRange(tm.RegisteredOrders.Where(_ordersFilter));

                // Sorting oldest first while AddOrder inserts each row at index 0 leaves the grid
                // newest first. For example, orders created at 10:00, 10:05 and 10:10 are inserted
                // in that order, and the grid then shows 10:10, 10:05, 10:00.
                ordersToShow.Sort((x, y) => x.CreationTime.CompareTo(y.CreationTime));

                foreach (ITradingOrder to1 in ordersToShow)
                {
                    // The same order can come from both the history and the open or registered
                    // lists. The Id map keeps only its first occurrence.
                    if (!_order2Row.ContainsKey(to1.Id))
                    {
                        AddOrder(to1);
                    }
                }

                // The selected rows are copied to a list before being deselected, so the selection
                // collection is not changed while it is enumerated. The top, newest row is then
                // selected, which fires SelectionChanged and updates connected instrument holders.
                foreach (DataGridViewRow row in new List<DataGridViewRow>(dgvOrders.SelectedRows.Cast<DataGridViewRow>()))
                {
                    row.Selected = false;
                }

                if (dgvOrders.RowCount > 0)
                {
                    dgvOrders.Rows[0].Selected = true;
                }
            });
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// A datafeed change can change the available accounts. The filter's account list is
        /// reloaded before the predicate is rebuilt from it, then a full refresh and a caption
        /// update follow.
        /// </summary>
        private void TradingManagerTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            ctlFilter.RefreshFilter();
            UpdateOrdersFilter();
            _guiUpdater.RequestRefresh();
            UpdateCaption();
        }
        private void TradingManagerOrderStateChanged(object sender, OrderEventArgs e)
        {
            TradingManagerOrderStateChanged(e.Order);
        }

        private void TradingManagerOrderStateChanged(ITradingOrder order)
        {
            UpdateOrder(order);
            UpdateCaption();
        }

        /// <summary>
        /// New orders and changes to registered orders take the same path as state changes:
        /// UpdateOrder decides whether to update an existing row or add a new one.
        /// </summary>
        private void TradingManagerNewOrder(object sender, OrderEventArgs e)
        {
            TradingManagerOrderStateChanged(e.Order);
        }

        private void TradingManagerRegisteredOrderChanged(object sender, OrderEventArgs e)
        {
            TradingManagerOrderStateChanged(e.Order);
        }

        /// <summary>
        /// The caption counts open and registered orders across the trading manager, so it is
        /// updated after removals too.
        /// </summary>
        private void TradingManagerOrderRemoved(object sender, OrderEventArgs e)
        {
            RemoveOrder(e.Order);
            UpdateCaption();
        }

        /// <summary>
        /// A group change updates rows already shown, either the single order given or each member
        /// of the group. It never adds orders that are not in the grid yet.
        /// </summary>
        private void TradingManagerOrdersGroupChanged(object sender, OrdersGroupChangedEventArgs e)
        {
            if (e.Order != null)
            {
                if (_order2Row.ContainsKey(e.Order.Id))
                {
                    UpdateOrder(e.Order);
                }
            }
            else
            {
                foreach (ITradingOrder order in e.OrdersGroup)
                {
                    if (_order2Row.ContainsKey(order.Id))
                    {
                        UpdateOrder(order);
                    }
                }
            }
        }
        #endregion

        #region Datagridview

        /// <summary>
        /// A row already in the grid is refreshed whatever the current filter is. An unknown order
        /// is added only if it passes _ordersFilter and the manager lists it among its opened,
        /// registered or submitted orders, so finished orders from history do not appear through
        /// events.
        /// </summary>
        private void UpdateOrder(ITradingOrder order)
        {
            if (_guiUpdater.IsRefreshNeeded || IsControlInvalid)
            {
                return;
            }

            DataGridViewRow row;

            if (_order2Row.TryGetValue(order.Id, out row))
            {
                FillDataGridViewRow(row, order);
                return;
            }

            if (_ordersFilter(order) == false)
            {
                return;
            }

            if (TradingGui.Current.Core.TradingManager.OpenedOrders.Any(item => item.Id == order.Id) ||
                TradingGui.Current.Core.TradingManager.RegisteredOrders.Any(item => item.Id == order.Id) ||
                TradingGui.Current.Core.TradingManager.SubmittedOrders.Any(item => item.Id == order.Id))
            {
                AddOrder(order);
            }
        }

        /// <summary>
        /// Inserting at index 0 keeps the newest orders at the top. The row takes the template
        /// height, is mapped by order Id before it is filled, and is then passed to the decimals
        /// handler so the price columns can adjust to its instrument.
        /// </summary>
        private void AddOrder(ITradingOrder order)
        {
            if (order == null || IsControlInvalid)
            {
                return;
            }

            dgvOrders.Rows.Insert(0, new DataGridViewRow());

            DataGridViewRow row = dgvOrders.Rows[0];

            row.Height = dgvOrders.RowTemplate.Height;

            _order2Row[order.Id] = row;

            FillDataGridViewRow(row, order);
            _dgvColumnsPriceDecimalsHandler.ProcessNewRow(row);
        }

        /// <summary>
        /// Orders that are not in the grid are ignored. The map entry and the grid row are removed
        /// together.
        /// </summary>
        private void RemoveOrder(ITradingOrder order)
        {
            DataGridViewRow row;
            if (_order2Row.TryGetValue(order.Id, out row) == false || IsControlInvalid)
            {
                return;
            }

            _order2Row.Remove(order.Id);
            dgvOrders.Rows.Remove(row);
        }

        private void FillDataGridViewRow(DataGridViewRow row, ITradingOrder order)
        {
            row.Cells[clmSymbol.Index].Value = order.Instrument.ExtendedSymbol;
            row.Cells[clmInstName.Index].Value = order.Instrument.Name;
            row.Cells[clmExchange.Index].Value = order.Instrument.Exchange;
            row.Cells[clmCreationDate.Index].Value = order.CreationTime;
            row.Cells[clmLastChange.Index].Value = order.LastChange;
            row.Cells[clmName.Index].Value = order.Name;
            row.Cells[clmTimeFrame.Index].Value = order.TimeFrame;
            row.Cells[clmType.Index].Value = order.Type;
            row.Cells[clmMode.Index].Value = order.Mode;
            row.Cells[clmState.Index].Value = order.State;
            row.Cells[clmIsProposal.Index].Value = order.IsProposal;
            // The state cell's tooltip shows the datafeed message after a localized prefix. When
            // there is no message the tooltip is cleared.
            row.Cells[clmState.Index].ToolTipText =
                string.IsNullOrEmpty(order.DatafeedMessage) ? null : Resources.CtlOrderManager_msg31 + order.DatafeedMessage;

            row.Cells[clmOrderAction.Index].Value = order.OrderDirection;
            // The direction cell gets the same color for normal and selected display, so the
            // buy/sell color stays visible on the selected row.
            row.Cells[clmOrderAction.Index].Style.SelectionBackColor = row.Cells[clmOrderAction.Index].Style.BackColor =
                                                                           GetBackgroundColor(order);

            // The quantity column shows the part not yet filled. For example, an order for 100
            // with 30 filled shows 70 here and 30 in the filled column.
            row.Cells[clmQuantity.Index].Value = order.Quantity - order.FilledQuantity;
            row.Cells[clmFilledQuantity.Index].Value = order.FilledQuantity;
            // Stop orders show their stop price in the price column. Stop-limit orders show the
            // limit price here and the stop price in the next column, and every other type leaves
            // the stop column empty.
            row.Cells[clmPrice.Index].Value = GUIHelper.RoundedPrice2Object(
                    order.Type == OrderType.Stop ? order.StopPrice : order.Price, order.Instrument);

            if (order.Type == OrderType.StopLimit)
            {
                row.Cells[clmStopPrice.Index].Value = GUIHelper.RoundedPrice2Object(order.StopPrice, order.Instrument);
            }
            else
            {
                row.Cells[clmStopPrice.Index].Value = null;
            }

            row.Cells[clmAvgFillPrice.Index].Value = GUIHelper.ConvertRoundedPrice2Object(
                order.AvgFillPrice, order.Instrument);
            row.Cells[clmAccount.Index].Value = GUIHelper.Account2String(order.Account, true);
            row.Cells[clmTif.Index].Value = order.Tif;

            // The good-till-date value is shown only for GTD orders. Other orders get an empty
            // string rather than null.
            if (order.Tif == TimeInForce.Gtd)
            {
                row.Cells[clmGtd.Index].Value = order.Gtd;
            }
            else
            {
                row.Cells[clmGtd.Index].Value = String.Empty;
            }

            row.Cells[clmOCOGroup.Index].Value = order.OCOGroup?.Id;
			row.Cells[clmORO.Index].Value = order.OROGroup?.Id;
			row.Cells[clmIfDone.Index].Value = order.IfDoneGroup?.Id;
			row.Cells[clmComboStrategy.Index].Value = order.ComboStrategy?.Id;
            // A combo-strategy row gets a tint, but other rows do not have their default back
            // color reset here.
            if (order.IsComboStrategy)
            {
                SetRowBackColor(row, order);
            }

            // The token and external id columns both show the order number.
            row.Cells[clmToken.Index].Value = order.OrderNumber;
            row.Cells[clmInternalId.Index].Value = order.Id;
            row.Cells[clmExternalId.Index].Value = order.OrderNumber;

            row.Tag = order;

            // With the active-only switch on, orders that are no longer opened stay in the grid
            // and in the map but are hidden. This is why most commands check row.Visible.
            row.Visible = !ShowActiveOrdersOnly || order.IsOrderOpened;
        }

        /// <summary>
        /// The tint comes from the first three bytes of an MD5 hash of the combo strategy Id's
        /// text, used as red, green and blue. It is then blended with the palette's control color
        /// using a factor of 0.5. The same Id always gives the same color, so all rows of one combo
        /// strategy share a tint.
        /// </summary>
        private static void SetRowBackColor(DataGridViewRow row, ITradingOrder order)
        {
            using (MD5 md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(order.ComboStrategy.Id.ToString()));
                    
                if (hash.Length > 2)
                {
                    var color = Color.FromArgb(hash[0], hash[1], hash[2]);

                    row.DefaultCellStyle.BackColor = color.Blend(NUIManager.Palette.Control, 0.5);
                }
            }
        }

        /// <summary>
        /// Option instruments use their own color pair, DarkCyan for sell and DeepPink for any
        /// other direction. All other instruments use Red for sell and Green otherwise.
        /// </summary>
        private static Color GetBackgroundColor(ITradingOrder order)
        {
            if (order.Instrument.HasOptionInfo)
            {
                return order.OrderDirection == OrderDirection.Sell ? Color.DarkCyan : Color.DeepPink;
            }

            return order.OrderDirection == OrderDirection.Sell ? Color.Red : Color.Green;
        }

        /// <summary>
        /// Clicks on the cancel column cancel only opened orders, without force. Header clicks give
        /// a negative row index and are ignored. Any exception from the cancel is shown in a dialog
        /// instead of being thrown.
        /// </summary>
        private void DgvOrdersCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.RowIndex < dgvOrders.RowCount)
                {
                    var order = dgvOrders.Rows[e.RowIndex].Tag as ITradingOrder;

                    if (order != null && order.IsOrderOpened)
                    {
                        if (e.ColumnIndex == clmCancel.Index)
                        {
                            CancelOrder(order, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GUIHelper.ShowExceptionDialog(this, ex);
            }
        }
        #endregion

        #region ContextMenu
        /// <summary>
        /// Turns on or off the commands that only make sense for exactly one selected order that is
        /// not a combo strategy.
        /// </summary>
        private void EnableCommand(bool state)
        {
            cmdShowExecutionList.Enabled = state;
            cmdCancelOrder.Enabled = state;
            cmdCancelOrderForce.Enabled = state;
            cmdEdit.Enabled = state;
        }

        /// <summary>
        /// The single-order commands are enabled only for one selected, non-combo order. Group
        /// removal is enabled if any selected order belongs to such a group, and group creation
        /// needs more than one selected row. Assigning a time frame needs the countertrading
        /// preference plus at least one open, unfilled selected order. The instrument-list submenu
        /// is rebuilt each time the menu opens, so lists created since the last opening appear too.
        /// </summary>
        private void GvContextMenuShowing(object sender, CancelEventArgs e)
        {
            if (_allowContextMenu && dgvOrders.SelectedRows.Count > 0 && dgvOrders.SelectedRows[0].Visible)
            {
                if (dgvOrders.SelectedRows.Count == 1 && SelectedOrder.IsComboStrategy == false)
                {
                    EnableCommand(true);
                }
                else
                {
                    EnableCommand(false);
                }

                cmdReplace.Enabled = SelectedOrder.IsOrderOpened && !SelectedOrder.IsComboStrategy;
                bool showAssignTimeFrameItem = false;
                bool removeOcoGroupEnabled = false;
                bool removeOroGroupEnabled = false;
                bool removeIfDoneGroupEnabled = false;

                cmdReplaceInstrumentList.Enabled = true;
                var instrumentsLists = 
                    Core.InstrumentManager.GetStaticInstrumentLists().OrderBy(o => o.Name);
                GUIHelper.FillMenuItems(cmdReplaceInstrumentList,
                    instrumentsLists,
                    o => o.Name,
                    o => o.Name,
                    null,
                    CmdReplaceInstrumentListClick);

                foreach (DataGridViewRow row in dgvOrders.SelectedRows)
                {
                    var order = row.Tag as ITradingOrder;
                    if (order != null)
                    {
                        if (order.IsOrderOpened && order.FilledQuantity == 0)
                        {
                            showAssignTimeFrameItem = true;
                        }

                        if (order.OCOGroup != null)
                        {
                            removeOcoGroupEnabled = true;
                        }

						if (order.OROGroup != null)
						{
							removeOroGroupEnabled = true;
						}

						if (order.IfDoneGroup != null)
                        {
                            removeIfDoneGroupEnabled = true;
                        }
                    }
                }

                cmdAssignTimeFrame.Enabled = TradingGui.Current.Core.PreferenceManager.Countertrading &
                                             showAssignTimeFrameItem;
                cmdRemoveOCOGroup.Enabled = removeOcoGroupEnabled;
                cmdCreateOCOGroup.Enabled = dgvOrders.SelectedRows.Count > 1;
				cmdRemoveOROGroup.Enabled = removeOroGroupEnabled;
				cmdCreateOROGroup.Enabled = dgvOrders.SelectedRows.Count > 1;
				cmdRemoveIfDone.Enabled = removeIfDoneGroupEnabled;
                cmdCreateIfDoneGroup.Enabled = dgvOrders.SelectedRows.Count > 1;
			}
            else
            {
                // No usable selection, or read-only mode: every selection-based command is
                // disabled.
                cmdShowExecutionList.Enabled = false;
                cmdCancelOrder.Enabled = false;
                cmdCancelOrderForce.Enabled = false;
                cmdReplace.Enabled = false;
                cmdAssignTimeFrame.Enabled = false;
                cmdCreateOCOGroup.Enabled = false;
				cmdCreateOROGroup.Enabled = false;
				cmdCreateIfDoneGroup.Enabled = false;
				cmdRemoveOCOGroup.Enabled = false;
				cmdRemoveOROGroup.Enabled = false;
				cmdRemoveIfDone.Enabled = false;
                cmdReplaceInstrumentList.Enabled = false;
            }
        }

        /// <summary>
        /// The target list is identified by the string stored in the clicked submenu command's Tag.
        /// The list is replaced with the unique valid instruments of the visible selected orders;
        /// the HashSet merges orders on the same instrument. If no instrument qualifies, an empty
        /// set is still passed.
        /// </summary>
        private void CmdReplaceInstrumentListClick(
            object sender, CommandEventArgs e)
        {
            var listName = (string)((NCommand)sender).Properties.Tag;
            var add = new HashSet<Instrument>();

            foreach (DataGridViewRow dr in dgvOrders.SelectedRows)
            {
                if (dr.Visible &&
                    dr.Tag is ITradingOrder order)
                {
                    var instrument = order.Instrument;
                    if (instrument.IsValid)
                    {
                        add.Add(instrument);
                    }
                }
            }

            Core.InstrumentManager.ReplaceInstrumentList(
                listName,
                add);
        }

        /// <summary>
        /// Right clicks on the column header area do not open the menu.
        /// </summary>
        private void DgvOrdersMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.Location.Y > dgvOrders.ColumnHeadersHeight)
                {
                    gvContextMenu.Show(dgvOrders, dgvOrders.PointToScreen(e.Location));
                }
            }
        }

        private void DgvOrdersCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ReplaceOrder();
        }

        private void CmdReplaceClick(object sender, CommandEventArgs e)
        {
            ReplaceOrder();
        }

        /// <summary>
        /// Double click and the Replace command both open the replace dialog, and only for an
        /// opened order in the first selected visible row.
        /// </summary>
        private void ReplaceOrder()
        {
            if (dgvOrders.SelectedRows.Count > 0 && dgvOrders.SelectedRows[0].Visible)
            {
                ITradingOrder order = (dgvOrders.SelectedRows[0].Tag) as ITradingOrder;
                if (order != null && order.IsOrderOpened)
                {
                    TradingGui.Current.ShowReplaceOrderDialog(order);
                }
            }
        }

        private void CmdShowExecutionListClick(object sender, CommandEventArgs e)
        {
            if (dgvOrders.SelectedRows.Count > 0 && dgvOrders.SelectedRows[0].Visible)
            {
                ITradingOrder order = (dgvOrders.SelectedRows[0].Tag) as ITradingOrder;
                if (order != null)
                {
                    TradingGui.Current.ShowPopupExecutions(order);
                }
            }
        }

        /// <summary>
        /// A full refresh is needed because history orders are only fetched while the switch is
        /// off.
        /// </summary>
        private void CmdActiveOrdersOnlyClick(object sender, CommandEventArgs e)
        {
            ShowActiveOrdersOnly = !ShowActiveOrdersOnly;
            _guiUpdater.RequestRefresh();
        }

        private void CmdCancelAllOrderClick(object sender, CommandEventArgs e)
        {
            TradingGui.Current.Core.TradingManager.CancelAllOrders(true);
        }

        private void CmdCancelOrderClick(object sender, CommandEventArgs e)
        {
            PerformCmdCancel(false);
        }

        private void CmdCancelOrderForceClick(object sender, CommandEventArgs e)
        {
            PerformCmdCancel(true);
        }

        /// <summary>
        /// Acts only on the first selected visible row, even when several rows are selected. Errors
        /// are shown in a dialog.
        /// </summary>
        private void PerformCmdCancel(bool force)
        {
            try
            {
                if (dgvOrders.SelectedRows.Count <= 0 || !dgvOrders.SelectedRows[0].Visible)
                {
                    return;
                }

                ITradingOrder order = (dgvOrders.SelectedRows[0].Tag) as ITradingOrder;
                CancelOrder(order, force);
            }
            catch (Exception exception)
            {
                GUIHelper.ShowExceptionDialog(this, exception);
            }
        }

        /// <summary>
        /// The dialog starts from the first selected order's time frame, and anything other than a
        /// true dialog result aborts. An empty time frame is passed on as null. Only orders that
        /// are still open and have no fills are sent, even though any visible selected order may
        /// have been collected before.
        /// </summary>
        private void CmdAssignTimeFrameClick(object sender, CommandEventArgs e)
        {
            if (!TradingGui.Current.Core.PreferenceManager.Countertrading)
            {
                return;
            }

            ITradingOrder[] orders = dgvOrders.SelectedRows.OfType<DataGridViewRow>()
                                              .Where(row => row.Visible)
                                              .Select(row => row.Tag as ITradingOrder)
                                              .Where(order => order != null)
                                              .ToArray();

            if (orders.Length == 0)
            {
                return;
            }

            using (var ctrTimeFrame = new CtrTimeFrame(TradingGui.Current.Core, orders[0].TimeFrame))
            {
                bool? dlgResult =
                    TradingGui.Current.Core.GuiManager.HostManager.CreateWindow(ctrTimeFrame, Resources.CtlTrades_AssignTimeFrame).ShowModal();
                if (dlgResult != true)
                {
                    return;
                }

                var temp = (TimeFrame)ctrTimeFrame.TimeFrame;
                if (temp != null && temp.IsEmpty)
                {
                    temp = null;
                }

                try
                {
                    orders = orders.Where(item => item.IsOrderOpened && item.FilledQuantity == 0).ToArray();
                    TradingGui.Current.Core.TradingManager.AssignTimeFrame(orders, temp);
                }
                catch (Exception exception)
                {
                    string message = string.Format(Resources.CtlOrderManager_AssignTimeFrameError, exception.Message);
                    GUIHelper.ShowExceptionDialog(this, message);
                }
            }
        }

        /// <summary>
        /// The query is lazy, so rows are read when the trading manager enumerates it, inside the
        /// try block. Any error shows a dialog with its message.
        /// </summary>
        private void CmdRemoveIfDoneClick(object sender, CommandEventArgs e)
        {
            IEnumerable<ITradingOrder> selectedOrdersInIfDoneGroup = dgvOrders.SelectedRows.OfType<DataGridViewRow>()
                                     .Where(row => row.Visible)
                                     .Select(row => row.Tag as ITradingOrder)
                                     .Where(order => order?.IfDoneGroup != null);
            try
            {
                TradingGui.Current.Core.TradingManager.RemoveOrdersFromIfDoneGroup(selectedOrdersInIfDoneGroup);
            }
            catch (Exception ex)
            {
                GUIHelper.ShowExceptionDialog(this, ex.Message);
            }
        }

        /// <summary>
        /// RemoveOCOGroup is called once per selected visible order in a group, so two selected
        /// orders in the same group lead to two calls for that group. Each failure shows its own
        /// dialog and the loop goes on.
        /// </summary>
        private void CmdRemoveOcoGroupClick(object sender, CommandEventArgs e)
        {
            foreach (DataGridViewRow dgvRow in dgvOrders.SelectedRows)
            {
                var order = dgvRow.Tag as ITradingOrder;
                if (dgvRow.Visible && order != null && order.OCOGroup != null)
                {
                    try
                    {
                        TradingGui.Current.Core.TradingManager.RemoveOCOGroup(order.OCOGroup);
                    }
                    catch (Exception ex)
                    {
                        GUIHelper.ShowExceptionDialog(this, ex.Message);
                    }
                }
            }
        }

        private void CmdRemoveOroGroupClick(object sender, CommandEventArgs e)
        {
            foreach (DataGridViewRow dgvRow in dgvOrders.SelectedRows)
            {
                var order = dgvRow.Tag as ITradingOrder;
                if (dgvRow.Visible && order != null && order.OROGroup != null)
                {
                    try
                    {
                        TradingGui.Current.Core.TradingManager.RemoveOROGroup(order.OROGroup);
                    }
                    catch (Exception ex)
                    {
                        GUIHelper.ShowExceptionDialog(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The menu item is enabled for more than one selected row, but hidden rows are dropped
        /// here, so the two-order minimum is checked again. The OCO and ORO handlers below follow
        /// the same pattern.
        /// </summary>
        private void CmdCreateIfDoneGroupClick(object sender, CommandEventArgs e)
        {
            ITradingOrder[] orders = dgvOrders.SelectedRows.OfType<DataGridViewRow>()
                                              .Where(row => row.Visible)
                                              .Select(row => row.Tag as ITradingOrder)
                                              .Where(order => order != null)
                                              .ToArray();
            if (orders.Length > 1)
            {
                try
                {
                    TradingGui.Current.Core.TradingManager.CreateIfDoneGroup(orders);
                }
                catch (Exception ex)
                {
                    GUIHelper.ShowExceptionDialog(this, ex.Message);
                }
            }
        }

        private void CmdCreateOcoGroupClick(object sender, CommandEventArgs e)
        {
            ITradingOrder[] orders = dgvOrders.SelectedRows.OfType<DataGridViewRow>()
                                              .Where(row => row.Visible)
                                              .Select(row => row.Tag as ITradingOrder)
                                              .Where(order => order != null)
                                              .ToArray();

            if (orders.Length > 1)
            {
                try
                {
                    TradingGui.Current.Core.TradingManager.CreateOCOGroup(orders);
                }
                catch (Exception ex)
                {
                    GUIHelper.ShowExceptionDialog(this, ex.Message);
                }
            }
        }

        private void CmdCreateOroGroupClick(object sender, CommandEventArgs e)
        {
            ITradingOrder[] orders = dgvOrders.SelectedRows.OfType<DataGridViewRow>()
                                              .Where(row => row.Visible)
                                              .Select(row => row.Tag as ITradingOrder)
                                              .Where(order => order != null)
                                              .ToArray();

            if (orders.Length > 1)
            {
                try
                {
                    TradingGui.Current.Core.TradingManager.CreateOROGroup(orders);
                }
                catch (Exception ex)
                {
                    GUIHelper.ShowExceptionDialog(this, ex.Message);
                }
            }
        }

        #endregion

        #region Order ControlsStates

        /// <summary>
        /// With the row at _maxHeight (within 0.01) the panel collapses, and below it the panel
        /// expands. For example, with a preferred panel height of 101, _maxHeight is 104: a row
        /// height of 104 collapses, 24 expands, and anything above 104 does nothing.
        /// </summary>
        private void btHide_Click(object sender, EventArgs e)
        {
            if (Math.Abs(_maxHeight - tableLayoutPanel.RowStyles[0].Height) < 0.01)
            {
                HideTradeControl();
                _ctlTrading.Visible = false;
            }
            else if (tableLayoutPanel.RowStyles[0].Height < _maxHeight)
            {
                ShowTradeControl();
                _ctlTrading.Visible = true;
            }
        }

        /// <summary>
        /// The do-while shrinks the row in steps of 3 until it is smaller than the hide button, and
        /// always runs at least once. The height then ends at the button height plus 6, whatever it
        /// was at the start.
        /// </summary>
        public void HideTradeControl()
        {
            do
            {
                this.tableLayoutPanel.RowStyles[0].Height -= 3;
            } while (tableLayoutPanel.RowStyles[0].Height >= this.btHide.Height);
            tableLayoutPanel.RowStyles[0].Height = this.btHide.Height + 6;
        }

        /// <summary>
        /// Grows the row in steps of 3 until it passes _maxHeight, then sets it to exactly
        /// _maxHeight, so btHide_Click's equality test recognises the expanded state.
        /// </summary>
        public void ShowTradeControl()
        {
            do
            {
                this.tableLayoutPanel.RowStyles[0].Height += 3;
            } while (tableLayoutPanel.RowStyles[0].Height <= _maxHeight);
            tableLayoutPanel.RowStyles[0].Height = _maxHeight;
        }

        #endregion

        /// <summary>
        /// The export is started without awaiting it, so the handler returns at once.
        /// </summary>
        private void CmdExport2ExcelClick(object sender, CommandEventArgs e)
        {
            GlobalExporter.Export2ExcelAsync(dgvOrders, TradingGui.Current.Core);
        }

        /// <summary>
        /// A trailing " (n)" is removed before the current count is appended. For example, "Orders
        /// (3)" with 5 open or registered orders becomes "Orders (5)", and with 0 it becomes
        /// "Orders". The count covers every order in the manager, not only the filtered ones.
        /// </summary>
        private void UpdateCaption()
        {
            if (ControlHost == null)
            {
                return;
            }

            string baseCaption = Regex.Replace(ControlHost.Text, " \\(\\d+\\)$", "");
            ITradingManager tm = TradingGui.Current.Core.TradingManager;
            int openOrders = tm.OpenedOrders.Count() + tm.RegisteredOrders.Count();
            ControlHost.Text = openOrders > 0
                                   ? String.Format("{0} ({1})", baseCaption, openOrders)
                                   : baseCaption;
        }

        private void OnToggleChartExpanded(object sender, EventArgs e)
        {
            lccOrders.IsExpanded = (lccOrders.IsExpanded) ? false : true;
        }


        #region IInstrumentConnector

        public IEnumerable<IInstrumentHolder> InstrumentHolders
        {
            get
            {
                return _connectedInstrumentHolders;
            }
        }

        /// <summary>
        /// Each holder is added only once, and it removes itself from the list when it closes. It
        /// is immediately set to the selected order's instrument, or to the top row's instrument
        /// when nothing is selected.
        /// </summary>
        public void Connect(IInstrumentHolder instrumentHolder)
        {
            if (instrumentHolder != null && !_connectedInstrumentHolders.Contains(instrumentHolder))
            {
                _connectedInstrumentHolders.Add(instrumentHolder);
                instrumentHolder.Closed += (sender, args) => { _connectedInstrumentHolders.Remove((IInstrumentHolder)sender); };
                UpdateInstrumentHoldersInstrument(SelectedOrder ?? FirstOrder);

                TradingGui.Current.Core.GuiManager.HostManager.UpdateActiveDocument();
            }
        }

        public void HighlightAll()
        {
            BackColor = GlobalHelper.HighlightColor;
        }
        #endregion

        private void DgvOrdersSelectionChanged(object sender, EventArgs e)
        {
            UpdateInstrumentHoldersInstrument(SelectedOrder);
        }

        /// <summary>
        /// A null order leaves every holder on its previous instrument. This happens when the
        /// selection is cleared or the selected row is hidden.
        /// </summary>
        private void UpdateInstrumentHoldersInstrument(ITradingOrder order)
        {
            if (order == null)
            {
                return;
            }

            foreach (var instrumentHolder in InstrumentHolders)
            {
                instrumentHolder.SetInstrument(order.Instrument, order.TimeFrame);
            }
        }

        /// <summary>
        /// The predicate must be rebuilt before the refresh, or the refresh would still use the old
        /// account snapshot.
        /// </summary>
        private void OnApplyFilter(object sender, EventArgs e)
        {
            UpdateOrdersFilter();
            _guiUpdater.RequestRefresh();
        }

        private void OnConnectToChart(object sender, EventArgs e)
        {
            _isContinueDragAllowed = false;
            BeginConnectWithChart();
        }

        private void CmdConnectWithChartClick(object sender, CommandEventArgs e)
        {
            _isContinueDragAllowed = true;
            BeginConnectWithChart();
        }

        /// <summary>
        /// The drag carries this control as an instrument connector. A chart that accepts the drop
        /// can then call Connect.
        /// </summary>
        private void BeginConnectWithChart()
        {
            dgvOrders.DoDragDrop(new InstrumentConnectorDragDropState(this), DragDropEffects.Link);
        }

        /// <summary>
        /// With the flag off, the handler returns and the default drag handling applies. With it
        /// on, Escape cancels, a KeyState of exactly 1 drops, and any other key state keeps the
        /// drag going.
        /// </summary>
        private void CtnConnectChartQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (!_isContinueDragAllowed)
            {
                return;
            }

            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
            else if (e.KeyState != 1)
            {
                e.Action = DragAction.Continue;
            }
            else
            {
                e.Action = DragAction.Drop;
            }
        }

        private void DgvOrdersSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            _rowComparer.DoComparation(e);
        }

        /// <summary>
        /// Opens the trading manager's edit dialog for the selected order. The call is skipped when
        /// SelectedOrder is null.
        /// </summary>
        private void CmdEditClick(object sender, CommandEventArgs e)
        {
            ITradingOrder order = SelectedOrder;
            if (order != null)
            {
                TradingGui.Current.Core.TradingManager.ShowEditTradeDialog(order);
            }
        }
    }
}
