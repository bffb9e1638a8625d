/*
 * Shows the fundamental values of the chart's current instrument in a grid, one row per screener
 * column, with a favourite check box, a name and a value. SetParameters attaches the pad to a
 * chart and listens to its HistoryRequestChanged event. That event and SetParameters both go
 * through UpdateValueList, which picks the instrument and starts LoadValueListAsync without
 * awaiting it. Each load cancels the one before it through the shared _CancellationTokenSource,
 * asks the provider for the values of every column id, and passes the finished rows to the grid.
 * DisposeControl cancels a running load and removes the event handlers. The state classes at the
 * end carry the pad's plugin id and settings for the workspace, and Save returns the pad's state
 * object.
 */
namespace ValbeZa.EODScreener.Fundamentals
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using ValbeZa.Plugins;
    using ValbeZa.EODScreener;
    using ValbeZa.EODScreener.InternalEod;
    using ValbeZa.EODScreener.InternalEod.Columns;
    using ValbeZa.EODScreener.InternalEod.PluginStates;
    using ValbeZa.EODScreener.Grid;
    using ValbeZa.UserInterface.Common;
    using Nevron.UI.WinForm.Controls;
    using System.Threading.Tasks;

    #endregion

    public class CtlFundamentalsPad : AlroniaBaseUserControl, IChartTradingPad, IControl, IDisposable, IWorkspaceItem
    {
        #region Fields

        #region Data

        /// <summary>
        /// Supplies Core and GetFundamentalsAsync; LoadValueListAsync uses it without a null check.
        /// </summary>
        private readonly FundamentalsChartTradingPadProvider _ChartTradingPadManager;

        /// <summary>
        /// Returned as-is by Save; it is a new default state when the caller passes none.
        /// </summary>
        private FundamentalsPadWorkspaceItemState _State;

        private readonly ICore _ICore;

        /// <summary>
        /// The column definitions shown as rows. The order they are listed in is the row order in
        /// the grid.
        /// </summary>
        private readonly Columns _Columns;

        /// <summary>
        /// Belongs to the latest load only. Each new load cancels and replaces it, and disposal
        /// cancels it.
        /// </summary>
        private CancellationTokenSource _CancellationTokenSource;

        #endregion

        #region Sync

        /// <summary>
        /// The last instrument whose values were requested. UpdateValueList compares against it by
        /// reference, not by value.
        /// </summary>
        private IInstrument _Instrument;
        private IChart _Chart;

        #endregion

        #region ZigZag

        private readonly Dictionary<string, int> _DicColumns;
        private readonly Dictionary<string, string> _DicGetColumns;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private EodDataGridView eodScreenerDataGridView1;
        private TableLayoutPanel tableLayoutPanel1;
        private ValbeZa.Controls.AlroniaOptionButton optCached;
        private DataGridViewTextBoxColumn colName;
        private EodColoredColumn colValue;
        private AgenaDataGridViewCheckBoxColumn colFavorite;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Columns gets the result of the pro-feature license check. Column headers are set after
        /// InitializeComponent because the columns do not exist before it runs.
        /// </summary>
        public CtlFundamentalsPad(FundamentalsChartTradingPadProvider manager, FundamentalsPadWorkspaceItemState state = null)
        {
            this._ChartTradingPadManager = manager;
            this._State = state ?? new FundamentalsPadWorkspaceItemState();
            this._ICore = manager?.Core;
            this._Columns = new Columns(ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureProFeatures));
            this._DicColumns = new Dictionary<string, int>();
            this._DicGetColumns = new Dictionary<string, string>();
            this.InitializeComponent();
            this.colName.HeaderText = "Name";
            this.colValue.HeaderText = "Value";
            // The grid shows its rows from the list SetData gives it.
            this.eodScreenerDataGridView1.AutoGenerateColumns = false;
            // In virtual mode the grid takes its cell values from the row lists given to SetData,
            // not from a bound source.
            this.eodScreenerDataGridView1.VirtualMode = true;
        }
        #endregion

        #region Event-Handling

        #region OnLoad

        /// <summary>
        /// The group provider is set before base.OnLoad, so Load handlers already see it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.eodScreenerDataGridView1.GroupProvider = this.eodScreenerDataGridView1.GetEodGroupProvider();
            base.OnLoad(e);
        }
        #endregion

        #region OnPadDockStateChanged
        private void OnPadDockStateChanged()
        {
        }
        #endregion

        #region InitializePad

        private void InitializePad()
        {
        }
        #endregion

        #region DisposeControl
        /// <summary>
        /// Unhooking the chart event stops the chart from calling a disposed pad. Cancelling lets a
        /// load that is still waiting drop its result.
        /// </summary>
        protected override void DisposeControl(bool disposing)
        {
            if (disposing)
            {
                if (this._Chart != null)
                {
                    this._Chart.HistoryRequestChanged -= this.OnChartHistoryRequestChanged;
                }
                this._CancellationTokenSource?.Cancel();

                this.eodScreenerDataGridView1.CurrentCellDirtyStateChanged -= this.OnGridCurrentCellDirtyStateChanged;
                this.eodScreenerDataGridView1.CellFormatting -= this.OnGridCellFormatting;
                this.eodScreenerDataGridView1.CellClick -= this.OnGridCellClick;
            }

            base.DisposeControl(disposing);
        }
        #endregion

        #region Toolbar / DataGridView

        #region OnGridCurrentCellDirtyStateChanged

        private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region OnToolbarButtonClicked

        private void OnToolbarButtonClicked(object sender, CommandEventArgs e)
        {
        }
        #endregion

        #region OnGridCellFormatting

        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        #endregion

        #region OnGridVisibleColumnsChanged

        private void OnGridVisibleColumnsChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region OnGridCellClick

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region SelectSection
        private void SelectSection(string section)
        {
        }
        #endregion

        #region ExecuteAction
        private void ExecuteAction(string actionIdentifier)
        {
        }

        #endregion

        #region GetFavoriteColumns

        private IList<Column> GetFavoriteColumns()
        {
            return null;
        }
        #endregion

        #region RefreshColumnSettings

        private void RefreshColumnSettings()
        {
        }
        #endregion

        #region UpdateGroupedBy
        private void UpdateGroupedBy(string field)
        {
        }

        #endregion
        #endregion

        #region UpdateFavorites

        internal void UpdateFavorites(IList<Column> favoriteColumns)
        {
        }
        #endregion


        #endregion

        #region Interface

        #region IChartTradingPad Members
        /// <summary> 
        /// Übernimmt Chart und Instrument
        /// </summary>
        public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
        {

            // Follows the chart's instrument: a new history request reloads the values.
            if (this._Chart != null)
                this._Chart.HistoryRequestChanged -= this.OnChartHistoryRequestChanged;
            this._Instrument = instrument;
            this._Chart = chart;
            if (this._Chart != null)
                this._Chart.HistoryRequestChanged += this.OnChartHistoryRequestChanged;
            // A forced update reloads even when the instrument object is the same one as before.
            this.UpdateValueList();
        }
        #endregion

        #region Sync

        #region OnChartHistoryRequestChanged

        /// <summary>
        /// Not forced, so a history change reloads only when the chart now reports a different
        /// instrument object.
        /// </summary>
        private void OnChartHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
            this.UpdateValueList(false);
        }
        #endregion

        #region UpdateSelectedCell

        private void UpdateSelectedCell()
        {
        }
        #endregion

        #region AddIndicator

        private void AddIndicator()
        {
        }
        #endregion

        #region Chart_IndicatorRemoved

        private void OnChartIndicatorRemoved(object sender, ChartIndicatorEventArgs e)
        {

        }
        private void OnChartIndicatorAdded(object sender, ChartIndicatorEventArgs e)
        {

        }
        #endregion
        #region SetSecondLevelCommands

        private void SetSecondLevelCommands(string panelName)
        {
        }
        #endregion

        #region UpdateValueList
        /// <summary>
        /// Loads the values of the chart's instrument; unless forced, only when the instrument changed.
        /// </summary>
        private void UpdateValueList(bool force = true)
        {
            // The chart's instrument wins; the stored one is used only when there is no chart or
            // the chart has no instrument.
            var instrument = (IInstrument)this._Chart?.Instrument ?? this._Instrument;
            // && binds tighter than ||: it returns for a null instrument, or for the same
            // instrument when not forced. With force true, the same instrument loads again. With
            // no instrument at all, the rows already shown stay.
            if (instrument == null || !force && ReferenceEquals(instrument, this._Instrument))
                return;
            this._Instrument = instrument;
            // The task is not awaited; LoadValueListAsync catches its own exceptions.
            var task = this.LoadValueListAsync(instrument);
        }
        #endregion

        #region LoadValueListAsync

        /// <summary>
        /// One row a column: its name and the instrument's value, from the screener's server; a newer load
        /// cancels this one.
        /// </summary>
        private async Task LoadValueListAsync(IInstrument instrument)
        {
            // The new source is stored before the await, so any call that starts meanwhile cancels
            // this load.
            this._CancellationTokenSource?.Cancel();
            var cancellation = this._CancellationTokenSource = new CancellationTokenSource();
            try
            {
                var values = await this._ChartTradingPadManager.GetFundamentalsAsync(instrument, this._Columns.Select(c => c.Id), cancellation.Token);
                // A load cancelled by a newer one, or finishing after disposal, discards its
                // result instead of overwriting the grid.
                if (cancellation.IsCancellationRequested || this.IsDisposed)
                    return;
                var rows = new List<IList<object>>();
                foreach (var column in this._Columns)
                {
                    object value = null;
                    // With a null result every value is null; a column id missing from the result
                    // also gives null.
                    values?.TryGetValue(column.Id, out value);
                    // The order of entries matches the grid columns: favourite (false), name,
                    // value. The name falls back to Name when DisplayName is null.
                    rows.Add(new List<object> { false, column.DisplayName ?? column.Name, value });
                }
                this.eodScreenerDataGridView1.SetData(rows);
                this.eodScreenerDataGridView1.Invalidate();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Other failures are only logged; the grid keeps its previous rows.
                ValbeZa.Helper.Log.Print($"Fundamentals of {instrument.Symbol}: {ex.Message}");
            }
        }

        #endregion

        #endregion

        #endregion

        #region IWorkspaceItem Members
        /// <summary>
        /// Returns a new empty list on each call; the pad has no child items.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                return new List<IWorkspaceItem>();
            }
        }

        /// <summary>
        /// Returns the same state object the pad was built with. The states dictionary is not read.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return this._State;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The option button sits in an auto-sized top row and the grid fills the rest. The column
        /// order favourite, name, value has to match the row lists built in LoadValueListAsync.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.eodScreenerDataGridView1 = new EodDataGridView();
            this.optCached = new ValbeZa.Controls.AlroniaOptionButton();
            this.colName = new DataGridViewTextBoxColumn();
            this.colValue = new EodColoredColumn();
            this.colFavorite = new AgenaDataGridViewCheckBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eodScreenerDataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.optCached, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.eodScreenerDataGridView1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            //
            // eodScreenerDataGridView1
            //
            this.eodScreenerDataGridView1.AllowUserToAddRows = false;
            this.eodScreenerDataGridView1.AllowUserToResizeColumns = false;
            this.eodScreenerDataGridView1.AllowUserToResizeRows = false;
            this.eodScreenerDataGridView1.BorderStyle = BorderStyle.None;
            this.eodScreenerDataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.eodScreenerDataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.colFavorite,
            this.colName,
            this.colValue});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = ColorSchema.Current.DataGridView.Cell.Background.Pen.Color;
            dataGridViewCellStyle1.Font = ColorSchema.Current.DataGridView.Cell.SelectedFont.Font;
            dataGridViewCellStyle1.ForeColor = ColorSchema.Current.DataGridView.Cell.SelectedFont.Pen.Color;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((System.Int32)(((System.Byte)(237)))), ((System.Int32)(((System.Byte)(237)))), ((System.Int32)(((System.Byte)(237)))));
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(((System.Int32)(((System.Byte)(237)))), ((System.Int32)(((System.Byte)(237)))), ((System.Int32)(((System.Byte)(237)))));
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.eodScreenerDataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.eodScreenerDataGridView1.Dock = DockStyle.Fill;
            this.eodScreenerDataGridView1.Cursor = (Cursor)(Cursors.Hand);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(((System.Int32)(((System.Byte)(240)))), ((System.Int32)(((System.Byte)(240)))), ((System.Int32)(((System.Byte)(240)))));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.eodScreenerDataGridView1.HeadRowStyle = dataGridViewCellStyle2;
            this.eodScreenerDataGridView1.Localize = true;
            this.eodScreenerDataGridView1.MinimumSize = new System.Drawing.Size(450, 0);
            this.eodScreenerDataGridView1.Name = "eodScreenerDataGridView1";
            this.eodScreenerDataGridView1.ReadOnly = true;
            this.eodScreenerDataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = ColorSchema.Current.DataGridView.HeaderCell.Background.Pen.Color;
            dataGridViewCellStyle3.Font = ColorSchema.Current.DataGridView.HeaderCell.SelectedFont.Font;
            dataGridViewCellStyle3.ForeColor = ColorSchema.Current.DataGridView.HeaderCell.SelectedFont.Pen.Color;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.eodScreenerDataGridView1.RowStyle = dataGridViewCellStyle3;
            this.eodScreenerDataGridView1.Size = new System.Drawing.Size(789, 150);
            this.eodScreenerDataGridView1.TabIndex = 3;
            this.eodScreenerDataGridView1.VisibleColumnsChanged += new System.EventHandler(this.OnGridVisibleColumnsChanged);
            //
            // colFavorite
            //
            this.colFavorite.Name = "colFavorite";
            //
            // colName
            //
            this.colName.Name = "colName";
            //
            // colValue
            //
            this.colValue.Name = "colValue";

            //
            // optCached
            //
            this.optCached.Consume.Item = 1;
            this.optCached.Margin = new Padding(0);
            this.optCached.Name = "optCached";


            // ctlPad
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CtlFundamentalsPad";
            this.Size = new System.Drawing.Size(800, 210);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eodScreenerDataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private async Task LoadDataAsync()
        {
        }
        #endregion
        #region static

        static CtlFundamentalsPad()
        {
        }
        #endregion
    }

    #region sub types
    #region FundamentalsPadWorkspaceState

    /// <summary>
    /// Workspace state that holds column states under the provider's plugin id.
    /// </summary>
    public class FundamentalsPadWorkspaceState : BaseWorkspaceItemState
    {
        #region Properties

        public override Guid PluginId
        {
            get { return FundamentalsChartTradingPadProvider.PluginId; }
        }

        public List<EndOfDayScreenerColumnState> ColumnStates { get; set; }

        #endregion

        #region Constructors
        public FundamentalsPadWorkspaceState()
        {
        }
        #endregion

        #region static
        static FundamentalsPadWorkspaceState()
        {
        }
        #endregion
    }
    #endregion

    #region FundamentalsChartTradingPadWorkspaceItemState

    /// <summary>
    /// The state type the pad keeps and saves. Indicators stays null until it is set.
    /// </summary>
    public class FundamentalsPadWorkspaceItemState : WorkspaceItemState
    {
        #region Fields

        private List<string> _Indicators;
        #endregion

        #region Properties

        public override Guid PluginId
        {
            get { return FundamentalsChartTradingPadProvider.PluginId; }
        }

        public List<string> Indicators
        {
            get
            {
                return this._Indicators;
            }
            set
            {
                this._Indicators = value;
            }
        }


        #endregion

        #region Constructors
        public FundamentalsPadWorkspaceItemState()
        {
        }
        #endregion

        #region static
        static FundamentalsPadWorkspaceItemState()
        {
        }
        #endregion
    }
    #endregion
    #endregion
}
