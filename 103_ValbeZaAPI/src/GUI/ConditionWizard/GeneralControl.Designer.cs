using System.Windows.Forms;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.GUI.ConditionWizard
{
    partial class GeneralControl
    {
        /// <summary>
        /// The step's controls: the name, the valid bars, gap range and minimum duration, the New Bar, Overlay and
        /// On Close boxes, the inputs and plots grids each with its property grid, and OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblName = new Label { Text = "Name", AutoSize = true, Anchor = AnchorStyles.Left };
            txtName = new NTextBox { Name = "txtName", Dock = DockStyle.Fill };
            nudValidBars = new NNumericUpDown { Name = "nudValidBars", Maximum = 50000 };
            nudGapRange = new NNumericUpDown { Name = "nudGapRange", Maximum = 50000 };
            nudMinDuration = new NNumericUpDown { Name = "nudMinDuration", Maximum = 50000 };
            chkNewBar = new NCheckBox { Name = "chkNewBar", AutoSize = true };
            chkOverlay = new NCheckBox { Name = "chkOverlay", AutoSize = true };
            chkOnClose = new NCheckBox { Name = "chkOnClose", AutoSize = true };
            lblParams = new Label { AutoSize = true, Dock = DockStyle.Top };
            lblPlots = new Label { AutoSize = true, Dock = DockStyle.Top };
            lblPlotParams = new Label { AutoSize = true, Dock = DockStyle.Top };
            colParam = new AlroniaDataGridViewTextBoxColumn { Name = "colParam", HeaderText = "Parameter", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            dgvParams = new AlroniaDataGridView { Name = "dgvParams", Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dgvParams.Columns.Add(colParam);
            colPlot = new AlroniaDataGridViewTextBoxColumn { Name = "colPlot", HeaderText = "Condition" };
            dgvPlots = new AlroniaDataGridView { Name = "dgvPlots", Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dgvPlots.Columns.Add(colPlot);
            dgvPlots.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Column1", HeaderText = "Use" });
            dgvPlots.Columns.Add(new DataGridViewTextBoxColumn { Name = "colPlotName", HeaderText = "Plot" });
            dgvPlots.Columns.Add(new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Name" });
            dgvPlots.Columns.Add(new DataGridViewTextBoxColumn { Name = "colStyle", HeaderText = "Style" });
            pgParams = new AlroniaPropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            pgPlotParams = new AlroniaPropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            pnlParams = new Panel { Dock = DockStyle.Fill };
            pnlParams.Controls.Add(dgvParams);
            pnlParams.Controls.Add(lblParams);
            pnlPlots = new Panel { Dock = DockStyle.Fill };
            pnlPlots.Controls.Add(dgvPlots);
            pnlPlots.Controls.Add(lblPlots);
            var pnlPlotParams = new Panel { Dock = DockStyle.Fill };
            pnlPlotParams.Controls.Add(pgPlotParams);
            pnlPlotParams.Controls.Add(lblPlotParams);

            tlpGrids = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            tlpGrids.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tlpGrids.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tlpGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            tlpGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            tlpGrids.Controls.Add(pnlParams, 0, 0);
            tlpGrids.Controls.Add(pgParams, 1, 0);
            tlpGrids.Controls.Add(pnlPlots, 0, 1);
            tlpGrids.Controls.Add(pnlPlotParams, 1, 1);

            var values = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            values.Controls.AddRange(new Control[] { nudValidBars, nudGapRange, nudMinDuration, chkNewBar, chkOverlay, chkOnClose });

            btnOK = new AlroniaButton { Name = "btnOK", Text = "OK" };
            btnCancel = new AlroniaButton { Name = "btnCancel", Text = "Cancel" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.Controls.Add(lblName, 0, 0);
            tlpMain.Controls.Add(txtName, 1, 0);
            tlpMain.Controls.Add(values, 0, 1);
            tlpMain.SetColumnSpan(values, 2);
            tlpMain.Controls.Add(tlpGrids, 0, 2);
            tlpMain.SetColumnSpan(tlpGrids, 2);
            tlpMain.Controls.Add(buttons, 0, 3);
            tlpMain.SetColumnSpan(buttons, 2);

            Controls.Add(tlpMain);
            Name = "GeneralControl";
            Size = new System.Drawing.Size(600, 460);
        }
    }
}
