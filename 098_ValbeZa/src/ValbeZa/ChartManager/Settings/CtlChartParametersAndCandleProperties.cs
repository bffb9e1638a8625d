/*
 * Hosts two tabbed editors, one for a chart's history request and one for candle colours, above a
 * bottom row holding a checkbox plus OK and Cancel buttons. When a chart is passed to the
 * constructor, OnLoad seeds both editors from it, and the chosen request is read back through
 * HistoryRequest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls.Chart;
using CandleTemplateEditors;

namespace ValbeZa.ChartManager.Settings
{
    public class CtlChartParametersAndCandleProperties : AlroniaBaseUserControl
    {
        private readonly DatafeedHistoryPeriodicity _periodicity;
        internal CandleTemplateEditor chartSettings;
        private CtrChartParameters _ctrlChartParameters;
        private readonly CtlChart _chart;
        private IContainer components;
        private NTabControl tabControl;
        private NTabPage tabPageChartParameters;
        private NTabPage tabPageCandleProperties;
        private TableLayoutPanel tableLayoutPanelButtons;
        private AlroniaButton btnFirst;
        private AlroniaButton btnSecond;
        private AlroniaCheckBox chkOption;

        #region History Request
        /// <summary>
        /// Returns whatever the chart-parameters editor holds, which OnLoad sets from the chart
        /// when one was given.
        /// </summary>
        public DatafeedHistoryRequest HistoryRequest => _ctrlChartParameters.HistoryRequest;
        #endregion History Request

        internal string GetTitle()
        {
            // With no chart the null-conditional yields an empty name, so the title is just a
            // space and the periodicity in parentheses.
            return string.Format("{0} ({1})", _chart?.Text, _periodicity);
        }

        internal bool IsInitialized()
        {
            return true;
        }

        #region Ctor

        public CtlChartParametersAndCandleProperties(DatafeedHistoryPeriodicity periodicity, CtlChart chart = null)
        {
            InitializeComponent();
            _chart = chart;
            _periodicity = periodicity;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a chart both editors keep their own initial values.
            if (_chart == null)
                return;
            _ctrlChartParameters.HistoryRequest = _chart.HistoryRequest;
            chartSettings.Template = new CandleTemplate { UpTickColor = _chart.UpColor, DownTickColor = _chart.DownColor };
        }
        #endregion Ctor

        protected override void DisposeControl(bool disposing)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 100% first column gives the checkbox the spare width while the autosized buttons sit
        /// at the right; the panel is added after the tab control, so it docks first and the tabs
        /// fill the space above it.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new NTabControl();
            tabPageChartParameters = new NTabPage();
            tabPageCandleProperties = new NTabPage();
            _ctrlChartParameters = new CtrChartParameters();
            chartSettings = new CandleTemplateEditor();
            tableLayoutPanelButtons = new TableLayoutPanel();
            chkOption = new AlroniaCheckBox();
            btnFirst = new AlroniaButton();
            btnSecond = new AlroniaButton();
            tabControl.SuspendLayout();
            tableLayoutPanelButtons.SuspendLayout();
            SuspendLayout();

            _ctrlChartParameters.Dock = DockStyle.Fill;
            tabPageChartParameters.Text = "Chart parameters";
            tabPageChartParameters.Controls.Add(_ctrlChartParameters);

            chartSettings.Dock = DockStyle.Fill;
            tabPageCandleProperties.Text = "Candle properties";
            tabPageCandleProperties.Controls.Add(chartSettings);

            tabControl.Dock = DockStyle.Fill;
            tabControl.Controls.Add(tabPageChartParameters);
            tabControl.Controls.Add(tabPageCandleProperties);

            tableLayoutPanelButtons.ColumnCount = 3;
            tableLayoutPanelButtons.RowCount = 1;
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            btnFirst.Text = "OK";
            btnFirst.DialogResult = DialogResult.OK;
            btnSecond.Text = "Cancel";
            btnSecond.DialogResult = DialogResult.Cancel;
            tableLayoutPanelButtons.Controls.Add(chkOption, 0, 0);
            tableLayoutPanelButtons.Controls.Add(btnFirst, 1, 0);
            tableLayoutPanelButtons.Controls.Add(btnSecond, 2, 0);
            tableLayoutPanelButtons.Dock = DockStyle.Bottom;
            tableLayoutPanelButtons.AutoSize = true;

            Controls.Add(tabControl);
            Controls.Add(tableLayoutPanelButtons);

            tabControl.ResumeLayout(false);
            tableLayoutPanelButtons.ResumeLayout(false);
            tableLayoutPanelButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

}
