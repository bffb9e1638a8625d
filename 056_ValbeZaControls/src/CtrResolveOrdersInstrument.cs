/*
 * Lists order or execution items in a grid so a user can map each one to an instrument, tick rows
 * and cancel orders, writing these choices back into the items. Grid row i stands for _items[i]:
 * rows are added in list order, and users cannot add, delete or sort rows. Every handler indexes
 * _items by row index. Editing the instrument cell sets OutputInstrument, while Cancel orders and
 * the core's ClosingComponents event set OutputIsCancelled. UpdateRowColors greys a row and locks
 * its Apply cell whenever the item cannot be applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class CtrResolveOrdersInstrument : AlroniaBaseUserControl
    {
        private readonly ICore _core;

        private DataGridViewComboBoxEditingControl _currentGridEditingControl;
        /// <summary>
        /// Fixed at construction. In execution mode the button reads Close, and ticked rows are not
        /// marked as cancelled.
        /// </summary>
        private readonly bool _isExecutions;
        /// <summary>
        /// This is the caller's list. Rows map to it by index, and the outputs are written into its
        /// items.
        /// </summary>
        private readonly IList<ResolveOrderInstrumentItem> _items;

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NDataGridView dataGridView;
        private Nevron.UI.WinForm.Controls.NButton buttonCancelOrders;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnApply;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnBroker;
        private AlroniaDataGridViewComboBoxColumn columnInstrument;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSignal;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnOrderNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnAccount;
        private System.Windows.Forms.LinkLabel linkLabelClearInstrumentSelection;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnArrival;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSide;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDisplayStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnOpenBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution1;
        private AlroniaDataGridViewComboBoxColumn columnExecutionInstrument;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution2;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution3;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution4;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution5;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution6;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution7;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution8;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExecution9;

        /// <summary>
        /// Returns whether this instance is showing executions or orders
        /// </summary>
        public bool IsExecutions => _isExecutions;

        /// <summary>
        /// Gets the items.
        /// </summary>
        public IList<ResolveOrderInstrumentItem> Items => _items;

        private ICore Core => _core;

        public CtrResolveOrdersInstrument(ICore core, bool isExecutions, IList<ResolveOrderInstrumentItem> items)
        {
            // The fields are set before InitializeComponent because it reads _isExecutions for the
            // button text and Core to subscribe to ClosingComponents.
            _core = core;
            _isExecutions = isExecutions;
            _items = items;

            InitializeComponent();

            // These values override the size set in InitializeComponent.
            this.MinimumSize = new System.Drawing.Size(800, 200);
            this.Size = new System.Drawing.Size(962, 288);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            dataGridView.AutoSize = true;

            // Instruments are loaded before any rows are added, so each instrument cell value can
            // be matched against the combo column's item list.
            LoadInstruments();

            foreach (var instrumentAssignment in _items)
            {
                // The values are positional and follow the column order in InitializeComponent:
                // Apply false, account, arrival, an empty broker, symbol, instrument and so on.
                // Adding a column means adding a matching slot here.
                var data = new object[]
                                        {
                                            false,
                                            instrumentAssignment.AccountName,
                                            instrumentAssignment.ArrivalTimeUtc.ToDisplayTime(),
                                            null,
                                            instrumentAssignment.InputSymbol,
                                            instrumentAssignment.InputInstrument,
                                            instrumentAssignment.InputType,
                                            instrumentAssignment.InputSignalName,
                                            instrumentAssignment.InputQty,
                                            instrumentAssignment.InputPrice,
                                            instrumentAssignment.InputStatus,
                                            instrumentAssignment.InputReason,
                                            instrumentAssignment.InputOrderNumber,
                                            instrumentAssignment.InputOrderTimeUtc.ToDisplayTime(),
                                            instrumentAssignment.InputSide,
                                            instrumentAssignment.InputDisplayStatus,
                                            instrumentAssignment.InputBalToOpen,
                                        };

                dataGridView.Rows.Add(data);
                
                // The row just added is the last one, which sits at this item's index in _items.
                UpdateRowColors(dataGridView.Rows[dataGridView.Rows.Count - 1], instrumentAssignment);
            }
        }

        private void LoadInstruments()
        {
            // Clearing first keeps a repeated load from duplicating entries, and the predicate
            // accepts every instrument.
            columnInstrument.Items.Clear();

            // load the instruments
            columnInstrument.Items.AddRange(
                Core.InstrumentManager.GetInstruments(i => true).Cast<object>().ToArray());
        }

        private void UpdateItemRow(ResolveOrderInstrumentItem instrumentAssignment)
        {
            var index = _items.IndexOf(instrumentAssignment);
            // An item not in the list, or an index with no row, is ignored.
            if (index < 0 || index >= dataGridView.Rows.Count)
                return;

            UpdateRowColors(dataGridView.Rows[index], instrumentAssignment);
        }

        private void UpdateRowColors(DataGridViewRow row, ResolveOrderInstrumentItem instrumentAssignment)
        {
            dataGridView.AccessorForControl(() =>
            {
                // A row is not ready when its item came with an instrument that differs from
                // Instrument, or when the item is already cancelled. Otherwise the row is ready.
                if (instrumentAssignment.InputInstrument != null &&
                    instrumentAssignment.InputInstrument != instrumentAssignment.Instrument)
                {
                    SetRowState(row, false);
                    return;
                }

                if (instrumentAssignment.OutputIsCancelled)
                {
                    SetRowState(row, false);
                    return;
                }

                SetRowState(row, true);
            });
        }

        private bool CanBeApplied(DataGridViewRow row)
        {
            // The only check is that the row's instrument cell holds a non-null IInstrument.
            return IsInstrumentValid(row.Cells[columnInstrument.Name].Value as IInstrument);
        }

        private void SetRowState(DataGridViewRow row, bool isReady)
        {
            row.DefaultCellStyle.ForeColor = isReady
                ? System.Drawing.SystemColors.ControlText
                : System.Drawing.SystemColors.GrayText;

            // A row that is not ready is drawn in grey text, and its Apply cell becomes read-only.
            row.Cells[columnApply.Name].ReadOnly = !isReady;
        }

        private void OnCancelOrdersClick(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // A null Apply value counts as not ticked.
                if (!((bool?) row.Cells[columnApply.Name].Value ?? false))
                    continue;

                // Only orders are flagged, and items are untouched in execution mode.
                if (!_isExecutions)
                    _items[row.Index].OutputIsCancelled = true;
            }
        }

        private void OnClosingComponents(object sender, ClosingEventArgs e)
        {
            MarkAllCancelled();
        }

        /// <summary>
        /// Runs when the core closes components and flags every listed item as cancelled, whatever
        /// its Apply state.
        /// </summary>
        private void MarkAllCancelled()
        {
            // mark all as cancelled
            foreach (DataGridViewRow row in dataGridView.Rows)
                _items[row.Index].OutputIsCancelled = true;
        }

        private void OnClearInstrumentSelectionClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each item's chosen instrument goes back to its Instrument value.
            foreach (var instrumentAssignment in _items)
                instrumentAssignment.OutputInstrument = instrumentAssignment.Instrument;
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control's type is matched by name, and the last combo editor shown is
            // kept in _currentGridEditingControl.
            if (e.Control.GetType().Name == "DataGridViewComboBoxEditingControl")
            {
                _currentGridEditingControl = (DataGridViewComboBoxEditingControl) e.Control;
            }
        }

        private void OnCellValueChanged(object sender, System.EventArgs e)
        {
            // The handler takes EventArgs and casts it back. A header row, or a row index past the
            // list, is ignored.
            var cellArgs = e as DataGridViewCellEventArgs;
            if (cellArgs == null || cellArgs.RowIndex < 0 || cellArgs.RowIndex >= _items.Count)
                return;

            var row = dataGridView.Rows[cellArgs.RowIndex];
            var instrumentAssignment = _items[cellArgs.RowIndex];

            // Only an IInstrument value is copied; any other cell value stores null.
            if (cellArgs.ColumnIndex == columnInstrument.Index)
                instrumentAssignment.OutputInstrument = row.Cells[columnInstrument.Name].Value as IInstrument;

            // Ticking Apply on a row without an instrument is undone at once. This raises the
            // handler again for the same cell with false, which passes through.
            if (cellArgs.ColumnIndex == columnApply.Index
                && ((row.Cells[columnApply.Name].Value as bool?) ?? false)
                && !CanBeApplied(row))
            {
                row.Cells[columnApply.Name].Value = false;
            }

            // Row colors are recomputed after every change that passes the guard.
            UpdateItemRow(instrumentAssignment);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are made non-sortable in this method so that row order stays aligned with
        /// _items.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.dataGridView = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.buttonCancelOrders = new Nevron.UI.WinForm.Controls.NButton();
            this.linkLabelClearInstrumentSelection = new System.Windows.Forms.LinkLabel();
            this.columnApply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnBroker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnInstrument = new AlroniaDataGridViewComboBoxColumn();
            this.columnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSignal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnOrderNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnArrival = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSide = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDisplayStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnOpenBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize) (this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.buttonCancelOrders)).BeginInit();

            this.SuspendLayout();

            // Data Grid View Events
            this.dataGridView.CellValueChanged += this.OnCellValueChanged;
            this.dataGridView.EditingControlShowing += this.OnEditingControlShowing;

            // Button Events
            this.buttonCancelOrders.Click += this.OnCancelOrdersClick;

            // Link Event
            this.linkLabelClearInstrumentSelection.LinkClicked += this.OnClearInstrumentSelectionClicked;

            // Event Handler Events
            this.Core.ClosingComponents += this.OnClosingComponents;

            // dataGridView
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            this.dataGridView.Columns.AddRange(this.columnApply, this.columnAccount, this.columnArrival, this.columnBroker,
                this.columnSymbol, this.columnInstrument, this.columnType, this.columnSignal, this.columnQuantity,
                this.columnPrice, this.columnStatus, this.columnReason, this.columnOrderNumber, this.columnTime,
                this.columnSide, this.columnDisplayStatus, this.columnOpenBalance);

            foreach (DataGridViewColumn column in this.dataGridView.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dataGridView.Location = new System.Drawing.Point(3, 3);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            this.dataGridView.Size = new System.Drawing.Size(1042, 245);
            this.dataGridView.TabIndex = 1;

            // buttonCancelOrders
            this.buttonCancelOrders.ButtonDisplayMode = Nevron.UI.WinForm.Controls.NButtonDisplayMode.ImageAndText;
            this.buttonCancelOrders.ImageAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            this.buttonCancelOrders.Location = new System.Drawing.Point(462, 250);
            this.buttonCancelOrders.Name = "buttonCancelOrders";
            this.buttonCancelOrders.Size = new System.Drawing.Size(120, 27);
            this.buttonCancelOrders.TabIndex = 2;
            this.buttonCancelOrders.Text = _isExecutions ? "&Close" : "Cancel orders";
            this.buttonCancelOrders.TextAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;

            // linkLabelClearInstrumentSelection
            this.linkLabelClearInstrumentSelection.ActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.linkLabelClearInstrumentSelection.AutoSize = true;
            this.linkLabelClearInstrumentSelection.LinkColor = System.Drawing.SystemColors.ActiveBorder;
            this.linkLabelClearInstrumentSelection.Location = new System.Drawing.Point(7, 254);
            this.linkLabelClearInstrumentSelection.Name = "linkLabelClearInstrumentSelection";
            this.linkLabelClearInstrumentSelection.Size = new System.Drawing.Size(124, 23);
            this.linkLabelClearInstrumentSelection.TabIndex = 3;
            this.linkLabelClearInstrumentSelection.TabStop = true;
            this.linkLabelClearInstrumentSelection.Text = "Reset instrument mapping";
            this.linkLabelClearInstrumentSelection.VisitedLinkColor =
                System.Drawing.SystemColors.InactiveBorder;

            // columnApply
            this.columnApply.Frozen = true;
            this.columnApply.HeaderText = "Apply";
            this.columnApply.Name = "columnApply";
            this.columnApply.ReadOnly = false;
            this.columnApply.Width = 40;
            this.columnApply.Resizable = DataGridViewTriState.False;

            this.columnSymbol.DataPropertyName = "DisplaySymbol";
            this.columnSymbol.HeaderText = "Symbol";
            this.columnSymbol.Name = "columnSymbol";
            this.columnSymbol.ReadOnly = true;
            this.columnSymbol.FillWeight = 15;

            this.columnBroker.DataPropertyName = "BrokerLabel";
            this.columnBroker.HeaderText = "Broker";
            this.columnBroker.Name = "columnBroker";
            this.columnBroker.ReadOnly = true;
            this.columnBroker.FillWeight = 15;

            // columnInstrument
            this.columnInstrument.DataPropertyName = "RequestedInstrumentLabel";
            this.columnInstrument.HeaderText = "Requested Instrument";
            this.columnInstrument.Name = "columnInstrument";
            this.columnInstrument.ReadOnly = false;
            this.columnInstrument.FillWeight = 20;

            this.columnType.DataPropertyName = "DisplayType";
            this.columnType.HeaderText = "Type";
            this.columnType.Name = "columnType";
            this.columnType.ReadOnly = true;
            this.columnType.Width = 60;

            this.columnSignal.DataPropertyName = "DisplaySignal";
            this.columnSignal.HeaderText = "Signal";
            this.columnSignal.Name = "columnSignal";
            this.columnSignal.ReadOnly = true;
            this.columnSignal.Width = 87;

            this.columnQuantity.DataPropertyName = "DisplayQuantity";
            this.columnQuantity.HeaderText = "Qty.";
            this.columnQuantity.Name = "columnQuantity";
            this.columnQuantity.ReadOnly = true;
            this.columnQuantity.Width = 65;

            this.columnPrice.DataPropertyName = "DisplayPrice";
            this.columnPrice.HeaderText = "Price";
            this.columnPrice.Name = "columnPrice";
            this.columnPrice.ReadOnly = true;
            this.columnPrice.Width = 90;

            this.columnStatus.DataPropertyName = "DisplayStatus";
            this.columnStatus.HeaderText = "Status";
            this.columnStatus.Name = "columnStatus";
            this.columnStatus.ReadOnly = true;
            this.columnStatus.Width = 90;

            this.columnReason.DataPropertyName = "StatusReason";
            this.columnReason.HeaderText = "Reason";
            this.columnReason.Name = "columnReason";
            this.columnReason.ReadOnly = true;
            this.columnReason.Width = 150;

            this.columnOrderNumber.DataPropertyName = "DisplayOrderNumber";
            this.columnOrderNumber.HeaderText = "#";
            this.columnOrderNumber.Name = "columnOrderNumber";

            this.columnOrderNumber.ReadOnly = true;
            this.columnOrderNumber.FillWeight = 20;

            this.columnAccount.DataPropertyName = "AccountLabel";
            this.columnAccount.HeaderText = "Account";
            this.columnAccount.Name = "columnAccount";
            this.columnAccount.ReadOnly = true;
            this.columnAccount.FillWeight = 20;

            this.columnArrival.DataPropertyName = "DisplayArrivalTime";
            this.columnArrival.HeaderText = "Arrival";
            this.columnArrival.Name = "columnArrival";
            this.columnArrival.ReadOnly = true;
            this.columnArrival.Width = 130;

            // Time Columm
            this.columnTime.DataPropertyName = "DisplayTime";
            this.columnTime.HeaderText = "Time";
            this.columnTime.Name = "columnTime";
            this.columnTime.ReadOnly = true;
            this.columnTime.Width = 40;

            this.columnSide.DataPropertyName = "DisplaySide";
            this.columnSide.HeaderText = "Side";
            this.columnSide.Name = "columnSide";
            this.columnSide.ReadOnly = true;
            this.columnSide.Width = 40;

            this.columnDisplayStatus.DataPropertyName = "DisplayStatus";
            this.columnDisplayStatus.HeaderText = "Disp. Status";
            this.columnDisplayStatus.Name = "columnDisplayStatus";
            this.columnDisplayStatus.ReadOnly = true;
            this.columnDisplayStatus.Width = 50;

            this.columnOpenBalance.DataPropertyName = "OpenBalance";
            this.columnOpenBalance.HeaderText = "Open Balance";
            this.columnOpenBalance.Name = "columnOpenBalance";
            this.columnOpenBalance.ReadOnly = true;
            this.columnOpenBalance.Width = 70;

            // ResolveOrderInstrument
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.linkLabelClearInstrumentSelection);
            this.Controls.Add(this.buttonCancelOrders);
            this.Controls.Add(this.dataGridView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ResolveOrderInstrument";
            this.Size = new System.Drawing.Size(1044, 282);

            ((System.ComponentModel.ISupportInitialize) (this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.buttonCancelOrders)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private bool IsInstrumentValid(IInstrument instrument)
        {
            return instrument != null;
        }
    }
}
