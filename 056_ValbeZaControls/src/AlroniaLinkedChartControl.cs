/*
 * Hosts a data grid that fills the control and holds delegates that turn a grid row into something
 * to chart. There are two setup paths: one stores a row-to-(instrument, time frame) factory, and
 * the other stores a row-to-external-data-source factory and sets a flag recording that choice.
 * Both paths store their delegates first, then hand the grid to the one-argument SetLinkedControl,
 * which docks it and adds it as a child. The row-to-date-range delegate is shared by both paths,
 * and whichever setup call runs last overwrites it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Controls
{
    /// <summary>
    /// ValbeZa Custom User Control
    /// </summary>
    public class AlroniaLinkedChartControl : AlroniaBaseUserControl, IWorkspaceItem
    {
        public event CancelEventHandler CreatingLinkedChart;
        public event EventHandler<IChart> LinkedChartChanged;

        public bool IsInChartCreating =>
            true;

        public bool IsExpanded
        {
            get => true;
            set
            {
                // unused
            }
        }

        private ValbeZa.Plugins.ChartTradeMarkersViewMode _tradeMarkerViewMode
            = ValbeZa.Plugins.ChartTradeMarkersViewMode.All;
        public ChartTradeMarkersViewMode ChartTradeMarkersViewMode
        {
            get { return _tradeMarkerViewMode; }
            set
            {
                // unused
            }
        }

        private System.Nullable<bool> m_initialStateShowHiddenValues;
        /// <summary>
        /// Maps a grid row to the instrument and time frame to chart. Only the three-argument
        /// SetLinkedControl overload assigns it.
        /// </summary>
        private Func<DataGridViewRow, Tuple<IInstrument, ITimeFrame>> m_funcCreateChart;
        /// <summary>
        /// Maps a grid row to an external chart data source. Only SetLinkedControlWithSource
        /// assigns it, and that method also raises m_externalChartDataSourceCreate.
        /// </summary>
        private Func<DataGridViewRow, IExternalChartDataSource> m_funcExternalChartDataSource;
        /// <summary>
        /// Both setup paths write this field, so after two setup calls it holds the delegate from
        /// the later one.
        /// </summary>
        private Func<DataGridViewRow, ValbeZa.Plugins.Utils.DateTimeRange> m_funcGetDateRanges;
        public Func<DataGridViewRow, Tuple<double, double>> GetMinMax;
        private AlroniaDataGridView m_dataViewGrid;
        private ICore m_core;
        private IExternalChartDataSource m_externalChartSource;
        /// <summary>
        /// Starts false and becomes true only in SetLinkedControlWithSource. No shown code sets it
        /// back to false, so a later call to the instrument/time-frame overload leaves it true.
        /// </summary>
        private bool m_externalChartDataSourceCreate = false;

        private bool m_multipleReadOnly = false;

        /// <summary>
        /// The instrument and time frame of the chart a workspace links to this control.
        /// </summary>
        public IInstrument Instrument { get; set; }
        public ITimeFrame TimeFrame { get; set; }

        public AlroniaLinkedChartControl()
            : base()
        {
        }

        /// <summary>
        /// External-source setup path. It keeps the row-to-source factory and the date-range
        /// function, marks this path as chosen, then docks the grid. The delegates are in place
        /// before the grid becomes a child, so they are already set once the grid is hosted.
        /// </summary>
        public void SetLinkedControlWithSource(
            AlroniaDataGridView dgv,
            Func<DataGridViewRow, IExternalChartDataSource> createChart,
            Func<DataGridViewRow, ValbeZa.Plugins.Utils.DateTimeRange> getDateRange)
        {
            m_funcExternalChartDataSource = createChart;
            m_externalChartDataSourceCreate = true;
            m_funcGetDateRanges = getDateRange;
            SetLinkedControl(dgv);
        }


        /// <summary>
        /// Instrument/time-frame setup path. It stores the row-to-pair factory and the date-range
        /// function, then docks the grid. It does not touch the external-source factory or its
        /// flag, so values from an earlier SetLinkedControlWithSource call remain.
        /// </summary>
        public void SetLinkedControl(
            AlroniaDataGridView dgv,
            Func<DataGridViewRow, Tuple<IInstrument, ITimeFrame>> createChart,
            Func<DataGridViewRow, ValbeZa.Plugins.Utils.DateTimeRange> getDateRange)
        {
            m_funcCreateChart = createChart;
            m_funcGetDateRanges = getDateRange;
            SetLinkedControl(dgv);
        }

        /// <summary>
        /// The grid the chart is linked to: it fills this control.
        /// </summary>
        public void SetLinkedControl(AlroniaDataGridView dgv)
        {
            // The field keeps only the latest grid. A second call adds another child control, and
            // the field then points at the newer one.
            m_dataViewGrid = dgv;
            // Fill makes the grid take the control's whole client area. In Windows Forms, adding
            // it to Controls also removes it from any earlier parent's collection.
            dgv.Dock = DockStyle.Fill;
            Controls.Add(dgv);
        }

        public void ShowOnChart(
            DateTime startTime,
            DateTime endTime,
            double? min, double? max)
        {
        }

        public IChart GetLinkedChart()
        {
            return null;
        }

        private void OnCurrentRowChanged(object sender, EventArgs e)
        {
        }

        private void OnCreatingLinkedChart(object sender, CancelEventArgs e)
        {
        }

        private IChart CreateChartForRow(DataGridViewRow row)
        {
            return null;
        }

        private IChart CreateChartForSource(IExternalChartDataSource source)
        {
            return null;
        }

        private void AssignChartToSource(IExternalChartDataSource source, IChart chart)
        {
        }

        AlroniaShowHideSplitContainer m_splitContainerShowHide;

        private IChart CreateChart(IInstrument instrument, ITimeFrame periodicity)
        {
            return null;
        }

        private void LoadViewChartData(IChart chart)
        {
        }

        private DatafeedHistoryRequest CreateHistoryRequest(IInstrument instrument, ITimeFrame periodicity)
        {
            // The request spans from GlobalConstants.MinDate to GlobalConstants.MaxDate, so it asks
            // for the whole date range rather than a window tied to the selected row.
            DatafeedHistoryRequest historyRequest
                        = new DatafeedHistoryRequest(instrument, periodicity, GlobalConstants.MinDate, GlobalConstants.MaxDate);
            return historyRequest;
        }

        private bool ContainsPeriodicity(IInstrument instrument, ITimeFrame periodicity)
        {
            return true;
        }

        private void OnShowHiddenValuesChanged(object sender, bool visible)
        {
        }

        private void OnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
        }

        private void UpdateChartState()
        {
            // nothing
        }
        private void ResetChartState()
        {
            // nothing
        }

        private DataGridViewRow GetSelectedRow()
        {
            return null;
        }

        #region IWorkspaceItem Members

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }

        public void Restore(AlroniaLinkedChartWorkspaceItemState state)
        {
        }

        #endregion
    }
}
