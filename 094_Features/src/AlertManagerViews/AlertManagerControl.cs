using ValbeZa.AlertManager;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlertManagerViews
{
    /// <summary>
    /// Grid panel listing price alerts; it subscribes to the manager's AlertTriggered in the
    /// constructor and unsubscribes in OnClosed, so each instance must be closed to release that
    /// handler.
    /// </summary>
    internal sealed class AlertManagerControl : AlroniaBaseUserControl, IWorkspaceItem, IControl, IDisposable, ICaptionProvider, ICaptionImageProvider
    {
        readonly AlertManager _alertManager;
        /// <summary>
        /// Maps each alert to its grid row so an alert can find its row again without scanning the
        /// grid.
        /// </summary>
        readonly Dictionary<IPriceAlert, DataGridViewRow> _rows = new Dictionary<IPriceAlert, DataGridViewRow>();

        #region private Members

        bool isDefaultCaption = true;
        DateTimeRange _selectedTime;
        IPriceAlert _selectedAlert;
        int _selectedIndex;

        #endregion

        #region Constructors

        public AlertManagerControl(AlertManager alertManager)
        {
            _alertManager = alertManager;
            InitializeComponent();

            // Subscribing here ties this control's lifetime to the manager until OnClosed removes
            // the handler.
            _alertManager.AlertTriggered += alertManager_OnAlertTriggered;
        }

        /// <summary>
        /// The saved state is accepted but not applied, so a restored panel starts with its default
        /// layout and caption flag.
        /// </summary>
        public AlertManagerControl(AlertManager alertManager, PriceAlertsWorkspaceItemState state)
            : this(alertManager)
        {
        }
        #endregion

        #region IWorkspaceItem Members

        public IEnumerable<IWorkspaceItem> SubItems
        {
            // Null, not an empty sequence, means this panel has no child items; callers must check
            // for null.
            get { return null; }
        }

        /// <summary>
        /// Captures the caption flag and the current grid layout into a new price alerts state; the
        /// savedStates map is not read.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> savedStates)
        {
            PriceAlertsWorkspaceItemState state = new PriceAlertsWorkspaceItemState
            {
                IsDefaultCaption = IsDefaultCaption,
                DGV = grdAlert.GetState()
            };
            return state;
        }

        #endregion

        private void chart_OnChartReadyEventHandler(object sender, IChart chart)
        {
        }

        #region AlertTable

        private Tuple<IInstrument, ITimeFrame> GetInstrumentAndBarInterval(DataGridViewRow row)
        {
            return new Tuple<IInstrument, ITimeFrame>(row.Cells["instrumentCol"].Value as IInstrument, row.Cells["timeFrameCol"].Value as ITimeFrame);
        }

        private Tuple<double, double> GetIndicatorValues(DataGridViewRow row)
        {
            // Both cells must hold text that parses as a double in the current culture; a null
            // cell throws NullReferenceException and other text throws FormatException.
            return new Tuple<double, double>(double.Parse(row.Cells["triggerIndicatorValueCol"].Value.ToString()), double.Parse(row.Cells["triggerPriceValueCol"].Value.ToString()));
        }

        private DateTimeRange GetSelectedTime(DataGridViewRow row)
        {
            // Yields null when the cell is empty or holds anything other than a DateTimeRange.
            return row.Cells["periodCol"].Value as DateTimeRange;
        }

        public override void OnClosed()
        {
            // Unsubscribing before the base close stops the manager from keeping this control
            // alive or calling into it after it closes.
            _alertManager.AlertTriggered -= alertManager_OnAlertTriggered;
            base.OnClosed();
        }

        private void FillGrid()
        {
        }

        private void RemoveAlert()
        {
        }

        private void grdAlert_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        private void grdAlert_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void AddAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
        }

        private void RemoveAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
        }

        private void ShowAlertCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
        }

        private void MakeDefaultCaptionCommand_Executed(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
        }

        private void grdAlert_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grdAlert_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grdAlert_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void alertManager_OnAlertTriggered(object sender, AlertEventArgs e)
        {
        }

        private void UpdateCommandStates()
        {
        }

        private void ShowSelectedAlert()
        {
        }

        private void AddAlert()
        {
        }

        private void EditAlert()
        {
        }

        private void AddRow(IPriceAlert alert)
        {
        }

        private void UpdateRow(IPriceAlert alert)
        {
        }

        private void RefreshRows()
        {
        }

        private void RemoveRows(IEnumerable<DataGridViewRow> rows)
        {
        }

        private void ChangeCaption()
        {
        }

        #endregion

        #region ICaptionProvider Members

        public bool IsDefaultCaption
        {
            get { return isDefaultCaption; }
            set { isDefaultCaption = value; }
        }

        public string DefaultCaption
        {
            // Null means this panel offers no default caption text.
            get { return null; }
        }

        public int ImageIndex
        {
            get { return 0; }
            // Assignments are ignored; the image index is always 0.
            set { }
        }

        #endregion

        private void grdAlert_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// This override does not call the base Dispose, so components created by the base class
        /// are not disposed through this path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        #region Designer
        private IContainer components;
        private AlroniaDataGridView grdAlert;
        private Nevron.UI.WinForm.Controls.NContextMenu contextMenu;
        private Nevron.UI.WinForm.Controls.NCommand AddAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand removeAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand showAlertCommand;
        private Nevron.UI.WinForm.Controls.NCommand makeDefaultCaptionCommand;

        private DataGridViewCheckBoxColumn activeCol;
        private DataGridViewTextBoxColumn referenceCol;
        private DataGridViewTextBoxColumn instrumentCol;
        private DataGridViewTextBoxColumn timeFrameCol;
        private DataGridViewTextBoxColumn messageCol;
        private DataGridViewTextBoxColumn lastTriggerCol;
        private DataGridViewTextBoxColumn triggerAtCol;
        private DataGridViewTextBoxColumn periodCol;
        private DataGridViewTextBoxColumn triggerIndicatorValueCol;
        private DataGridViewTextBoxColumn triggerPriceValueCol;
        private DataGridViewButtonColumn showColumn;

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
