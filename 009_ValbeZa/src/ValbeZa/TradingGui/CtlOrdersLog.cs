/*
 * A grid control that shows an orders log in one of two ways. It can poll the trading manager's
 * log through LoadOrders on each timer tick, narrowed by the date pickers. It can also show the
 * records of an outside source handed to FillDgv. Its layout moves to and from
 * OrdersLogWorkspaceItemState through WorkspacePersistenceUtil. Custom filter names are read from
 * an INI file into a combo box whenever the workspace reports a refresh. SortGrid reorders the
 * rows held in _orderLogTable, rebuilds the grid from them and recolors each row by status through
 * ColorNewRow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.CommonResources;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.TradingGui
{
    public partial class CtlOrdersLog : AlroniaBaseUserControl, ValbeZa.Plugins.IWorkspaceItem, ValbeZa.Plugins.IControl, ValbeZa.Plugins.ICaptionProvider, ValbeZa.Plugins.ICaptionImageProvider
    {
        #region Properties

        /// <summary>
        /// Rows as object arrays, each indexed by column position. SortGrid sorts this list in
        /// place and adds every array back to the grid, so it must hold rows before a sort runs.
        /// </summary>
        private List<object[]> _orderLogTable;

        /// <summary>
        /// The source last passed to FillDgv, kept alongside the snapshot of its records that the
        /// grid is bound to.
        /// </summary>
        private IExternalOrdersLogSource _source;
        private int _cncxlIndex = 19;
        /// <summary>
        /// Set to true by SortGrid once the user has sorted the rows.
        /// </summary>
        private bool _userSort;
        private bool _firstFill;

        public int ImageIndex { get; set; }

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private AlroniaDataGridView dgvOrders;
        private AlroniaExpander expanderFilter;
        private AlroniaDateTimePicker dtpDay;
        private AlroniaDateTimePicker dtpMonth;
        private AlroniaDateTimePicker dtpHour;
        private AlroniaDateTimePicker dtpYear;
        private AlroniaDateTimePicker dtpFromMonth;
        private AlroniaDateTimePicker dtpFromYear;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private NCheckBox chkDateFilter;
        private NCheckBox checkBox2;
        private Label label7;
        private NTextBox textBox1;
        private Label label8;
        private NTextBox textBox2;
        private Label label9;
        private AlroniaComboBox cmbCustomFilter;
        private Label label10;
        private AlroniaComboBox comboBox2;
        private Label label11;
        private NTextBox textBox3;
        private Label label12;
        private NButton button1;
        private NButton button2;
        private NContextMenu contextMenu;
        private ToolbarCommand toolbarCommand1;
        private ToolbarCommand toolbarCommand2;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private DataGridViewTextBoxColumn column11;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;
        private DataGridViewTextBoxColumn column21;
        private DataGridViewTextBoxColumn column22;
        private DataGridViewTextBoxColumn column23;
        private DataGridViewTextBoxColumn column24;
        private DataGridViewTextBoxColumn column25;
        private DataGridViewTextBoxColumn column26;
        private DataGridViewTextBoxColumn column27;
        private DataGridViewTextBoxColumn column28;
        private DataGridViewTextBoxColumn column29;
        private DataGridViewTextBoxColumn column30;
        private DataGridViewTextBoxColumn column31;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

        #endregion

        #region Columns constants and definitions

        /// <summary>
        /// Builds a new list of 28 text columns on every read, so each caller gets its own column
        /// objects that no other grid shares. Headers pass through Language.T at the time of the
        /// read, so a read after a language change picks up the new text. ColorNewRow finds the
        /// status cell by the name "Status" given here.
        /// </summary>
        public IEnumerable<DataGridViewColumn> Columns
        {
            get
            {
                List<DataGridViewColumn> columns = new List<DataGridViewColumn>
                {
                    new DataGridViewTextBoxColumn
                    {
                        // The header of this first column is a literal and is not translated. The
                        // last column, ASysID, also shows a translated "ID", so the two headers
                        // can read the same.
                        Name = "id",
                        HeaderText = @"ID",
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },               
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Account",
                        HeaderText = Language.T("Account"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ASymbol",
                        HeaderText = Language.T("Symbol"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Status",
                        HeaderText = Language.T("Status"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AType",
                        HeaderText = Language.T("Type"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Limit",
                        HeaderText = Language.T("Limit"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "SLimit",
                        HeaderText = Language.T("Stop Limit"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AltLimit",
                        HeaderText = Language.T("Alternate Limit"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Stop",
                        HeaderText = Language.T("Stop"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AAction",
                        HeaderText = Language.T("Action"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Fees",
                        HeaderText = Language.T("Fees"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AFill",
                        HeaderText = Language.T("Fill"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Filled",
                        HeaderText = Language.T("Filled"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "MinFill",
                        HeaderText = Language.T("Min Fill"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ALocks",
                        HeaderText = Language.T("Locks"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AMinFillFlag",
                        HeaderText = Language.T("Min Fill Flag"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ADurationIndex",
                        HeaderText = Language.T("Valid for"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ADurationDateTime",
                        HeaderText = Language.T("Until"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Cust",
                        HeaderText = Language.T("Cust"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Firm",
                        HeaderText = Language.T("Firm"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "Rule80A",
                        HeaderText = Language.T("Rule80A"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "GatewayRefId",
                        HeaderText = Language.T("Gateway Ref"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AOrderNR",
                        HeaderText = Language.T("Order No."),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AText",
                        HeaderText = Language.T("Text"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "AOCA",
                        HeaderText = Language.T("OCA"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ATime",
                        HeaderText = Language.T("Received Time"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ATypeIndex",
                        HeaderText = Language.T("Typeindex"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    },
                    new DataGridViewTextBoxColumn
                    {
                        Name = "ASysID",
                        HeaderText = Language.T("ID"),
                        SortMode = DataGridViewColumnSortMode.Automatic
                    }
                };

                return columns;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// InitForm runs first so the controls exist before State2Control writes the saved values
        /// into them. Passing false means this control reads from the trading manager rather than
        /// an outside source.
        /// </summary>
        public CtlOrdersLog(OrdersLogWorkspaceItemState state)
        {
            InitForm(false);
            WorkspacePersistenceUtil.State2Control(state, this);
        }

        /// <summary>
        /// With no arguments the control uses the trading manager's log. Passing true makes
        /// LoadOrders return at once, so only FillDgv fills the grid.
        /// </summary>
        public CtlOrdersLog(bool isExternalDataSource = false, bool displayFilter = true)
        {
            InitForm(isExternalDataSource);
        }

        #endregion 

        /// <summary>
        /// Whether the rows come from an outside source (FillDgv) rather than the trading manager's
        /// orders log; InitForm sets it from its argument.
        /// </summary>
        public bool IsExternalDataSource { get; set; } = true;

        /// <summary>
        /// The orders log has no nested workspace items.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        /// <summary>
        /// The states dictionary is not consulted. The state is built only from this control's
        /// current values through Control2State.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return WorkspacePersistenceUtil.Control2State<OrdersLogWorkspaceItemState>(this);
        }

        #region Caption
        /// <summary>
        /// Starts true and is part of the saved state, so a restored control keeps whether it uses
        /// the default caption.
        /// </summary>
        public bool IsDefaultCaption { get; set; } = true;
        /// <summary>
        /// Translated on every read, so the caption follows the current language.
        /// </summary>
        public string DefaultCaption => "Cockpit - " + Language.T("Orders");

        #endregion

        #region Update Custom Filter

        /// <summary>
        /// The order matters. The file is created if absent so the two reads that follow cannot
        /// fail for a missing file. The combo box is then refilled, and only after that can the
        /// saved name be found in it. Passing false lets the saved selection replace whatever the
        /// user had picked.
        /// </summary>
        private void UpdateCustomFilter()
        {
            CheckCustomFilterSettingsInINIFile();
            PopulateCustomFilterComboBox();
            LoadINIToController(false);
        }

        /// <summary>
        /// The custom filters are kept in an INI file in the user directory (beside the program when
        /// no core runs): a [CustomFilters] section listing one filter name a line, and the selected
        /// one as Selected=name.
        /// </summary>
        private static string CustomFilterIniFile =>
            Path.Combine(TradingGui.Current?.Core?.GetUserDirectory() ?? Application.StartupPath, "OrdersLogCustomFilters.ini");

        /// <summary>
        /// A new file gets the section header and an empty Selected= entry, so both readers find
        /// the layout they expect.
        /// </summary>
        private void CheckCustomFilterSettingsInINIFile()
        {
            if (!File.Exists(CustomFilterIniFile))
                File.WriteAllLines(CustomFilterIniFile, new[] { "[CustomFilters]", "Selected=" });
        }

        private void PopulateCustomFilterComboBox()
        {
            // Cleared first so repeated refreshes do not add the same names twice.
            cmbCustomFilter.Items.Clear();
            foreach (var line in File.ReadAllLines(CustomFilterIniFile))
                if (line.Trim().Length > 0 && !line.StartsWith("[") && !line.StartsWith("Selected="))
                    cmbCustomFilter.Items.Add(line.Trim());
        }

        /// <summary>
        /// Selects the saved filter in the combo box; with keepSelection a current selection stays.
        /// </summary>
        private void LoadINIToController(bool keepSelection)
        {
            // With keepSelection set, an existing choice in the combo box wins over the file.
            if (keepSelection && cmbCustomFilter.SelectedItem != null)
                return;
            // Only the first Selected= line counts. For example, "Selected=Intraday" yields the
            // name "Intraday", which IndexOf looks up among the items. A name that is not in the
            // list gives -1, and the current selection is left as it is.
            var selected = File.ReadAllLines(CustomFilterIniFile).FirstOrDefault(l => l.StartsWith("Selected="));
            var index = selected == null ? -1 : cmbCustomFilter.Items.IndexOf(selected.Substring("Selected=".Length));
            if (index >= 0)
                cmbCustomFilter.SelectedIndex = index;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Gives the year, month, day and hour pickers the caption "Date".
        /// </summary>
        private void HeaderDateMonth_SelectedValueChanged(object sender, EventArgs e)
        {
            AddDateUpDownItems(dtpYear, dtpMonth, dtpDay, dtpHour, Language.T("Date"));
        }

        /// <summary>
        /// Passes the from-year and from-month pickers plus dtpYear and dtpMonth. Those last two
        /// then carry "From Date" until the other handler runs, so whichever handler ran last
        /// decides their caption.
        /// </summary>
        private void FilterDateMonth_SelectedValueChanged(object sender, EventArgs e)
        {
            AddDateUpDownItems(dtpFromYear, dtpFromMonth, dtpYear, dtpMonth, Language.T("From Date"));
        }

        /// <summary>
        /// Turns the pickers of one date into up-down pickers named after the date they set.
        /// </summary>
        private static void AddDateUpDownItems(AlroniaDateTimePicker first, AlroniaDateTimePicker second,
            AlroniaDateTimePicker third, AlroniaDateTimePicker fourth, string caption)
        {
            foreach (var picker in new[] { first, second, third, fourth })
            {
                // Every picker passed in, all four of them, gets up-down mode and the same
                // accessible name.
                picker.ShowUpDown = true;
                picker.AccessibleName = caption;
            }
        }

        #endregion

        #region Filter
        /// <summary>
        /// With the date box unchecked the filter has no Timestamp. When it is checked, the window
        /// covers exactly one hour starting on the picked hour.
        /// </summary>
        private OrdersLogFilter GetCurrentOrdersLogFilter()
        {
            var newOrderLogFilter = new OrdersLogFilter();

            if (chkDateFilter.Checked)
            {
                try
                {
                    // Minutes and seconds are fixed at zero. For example, month 3, day 5 and hour
                    // 14 give a start of 14:00 on that day.
                    DateTime selectedDateTime = new DateTime(
                        Convert.ToInt32(dtpYear.Value),
                        Convert.ToInt32(dtpMonth.Value),
                        Convert.ToInt32(dtpDay.Value),
                        Convert.ToInt32(dtpHour.Value), 0, 0);

                    // The end is one hour after the start, so the example above spans 14:00 to
                    // 15:00. The range type decides whether 15:00 itself is included.
                    newOrderLogFilter.Timestamp = new DateTimeRange(selectedDateTime, selectedDateTime.AddHours(1));
                }
                catch (Exception)
                {
                }
            }

            return newOrderLogFilter;
        }

        #endregion

        #region Onscreen Update Refresh LoadOrders

        /// <summary>
        /// Stores the source and shows its records, one a row.
        /// </summary>
        public void FillDgv(IExternalOrdersLogSource source)
        {
            // Kept before binding. If source is null, the field is already overwritten when
            // source.Logs throws.
            _source = source;
            // Copies the records into a new list, so the grid shows a snapshot. Later changes to
            // source.Logs appear only after another call to FillDgv.
            dgvOrders.DataSource = new List<OrdersLogRecord>(source.Logs);
        }

        /// <summary>
        /// Shows the trading manager's orders log under the current filter; the rows are rebound only when the
        /// records differ from the shown ones.
        /// </summary>
        private void LoadOrders()
        {
            // The null-conditional chain yields null when there is no current GUI, core or
            // manager. In that case, or for an outside source, nothing changes, and a timer tick
            // never overwrites rows given to FillDgv.
            var tradingManager = TradingGui.Current?.Core?.TradingManager;
            if (IsExternalDataSource || tradingManager == null)
                return;
            // A null log is treated as empty, so the grid can be bound to an empty list rather
            // than to null.
            var logs = (tradingManager.GetOrdersLog(GetCurrentOrdersLogFilter()) ?? Enumerable.Empty<OrdersLogRecord>()).ToList();
            var shown = dgvOrders.DataSource as List<OrdersLogRecord>;
            // Compares the shown and new records in order, using their default equality. Only a
            // real difference rebinds, so an unchanged log does not reset the grid on every tick.
            if (shown == null || !shown.SequenceEqual(logs))
                dgvOrders.DataSource = logs;
        }

        #endregion

        #region Eventhandlers
        private void DgvOrders_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        private void uiButton1_Cmd(object sender, CommandEventArgs e)
        {
        }

        private void Button1_Click2(object sender, MouseEventArgs e)
        {
        }

        private void DgvOrders_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        // sorting
        private void SortGrid(DataGridView dgv, int column, SortOrder order)
        {
            // The given order is the current one, and the switch turns it into the next one. None
            // becomes Descending and Descending becomes Ascending, while Ascending goes back to
            // Descending. So the first sort is descending, and later sorts alternate.
            switch (order)
            {
                case SortOrder.None:
                    order = SortOrder.Descending;
                    break;
                case SortOrder.Descending:
                    order = SortOrder.Ascending;
                    break;
                case SortOrder.Ascending:
                    order = SortOrder.Descending;
                    break;
            }

            _userSort = true;

            // The sorted column index is stored in the grid's Tag so other code can tell which
            // column was sorted.
            dgv.Tag = column;

            _orderLogTable.Sort((row1, row2) =>
            {
                // Comparer.Default compares through IComparable, with null ordered before any
                // value. Values that cannot be compared with each other make the sort throw. For
                // example, 3, 1, 2 sorted descending give 3, 2, 1.
                int result = Comparer.Default.Compare(row1[column], row2[column]);
                return order == SortOrder.Ascending ? result : -result;
            });

            dgv.ClearSelection();
            // The selection is cleared and all rows removed, then the rows are added back one
            // array each in sorted order.
            dgv.Rows.Clear();

            foreach (object[] x in _orderLogTable)
                dgv.Rows.Add(x);

            // Rows added this way carry the default style, so every row is colored again.
            for (int i = 0; i < dgv.Rows.Count; i++)
                ColorNewRow(dgv.Rows[i]);
        }

        /// <summary>
        /// The record's instrument, account and time frame show under their names.
        /// </summary>
        private void DgvOrders_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only instruments, accounts and time frames are handled here. Every other value keeps
            // the grid's own formatting.
            if (!(e.Value is IInstrument || e.Value is IAccount || e.Value is ITimeFrame))
                return;
            e.Value = e.Value.ToString();
            // Tells the grid the value is final, so it applies no further formatting to the string
            // from ToString.
            e.FormattingApplied = true;
        }

        #endregion

        #region Extras & Updates

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Each tick may rebind the grid, but LoadOrders does so only when the log has changed.
            LoadOrders();
        }

        private void ClearRowSelection(int first, int second)
        {
            // Deselects every row one at a time. The two arguments play no part.
            for (int i = 0; dgvOrders.Rows.Count > i; i++)
                dgvOrders.Rows[i].Selected = false;
        }

        private static void ResetSelection(DataGridViewRow dgvr)
        {
        }

        #endregion

        #region DGV Population
        /// <summary>
        /// Colors a row by its order status.
        /// </summary>
        private void ColorNewRow(DataGridViewRow row)
        {
            // A status beginning with "Part", such as "Partial", takes the "Partially filled"
            // color. One beginning with "Fill" takes the "Filled" color. Any other status is
            // looked up by its own text, which the cast requires to be a string. A null status
            // throws here.
            if (row.Cells["Status"].Value.ToString().StartsWith("Part"))
                row.DefaultCellStyle.BackColor = LanguageHelper.TranslateStatus2Color("Partially filled");
            else if (row.Cells["Status"].Value.ToString().StartsWith("Fill"))
                row.DefaultCellStyle.BackColor = LanguageHelper.TranslateStatus2Color("Filled");
            else
                row.DefaultCellStyle.BackColor = LanguageHelper.TranslateStatus2Color((string)row.Cells["Status"].Value);

            // The same "Dark" registry color serves both normal and selected text, so selection
            // changes only the background.
            var ForeColor = NColorRegistry.FindName("Dark").ToColor();
            row.DefaultCellStyle.ForeColor = ForeColor;
            // Selected rows take the palette's control back color rather than the grid's default
            // highlight.
            row.DefaultCellStyle.SelectionBackColor = NUIManager.Palette.ControlBackColor;
            row.DefaultCellStyle.SelectionForeColor = ForeColor;
            row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
        }

        #endregion

        #region New Events

        private void OnWorkspaceCommand(object sender, CommandEventArgs e)
        {
            // Only the "WorkspaceItemRefreshed" command reloads the custom filters from the INI
            // file. Every other command is ignored.
            if (e.CommandName == "WorkspaceItemRefreshed")
                UpdateCustomFilter();
        }

        public void AddCustomButton(AlroniaButton control)
        {
        }

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            // The base dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void SetMinSqrMessSize()
        {
        }

        private void AdjustColumnWidths(AlroniaDataGridView grid)
        {
        }
       
        #endregion
    }
}
