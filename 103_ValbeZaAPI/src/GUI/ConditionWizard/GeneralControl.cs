/*
 * Collects a condition's name, numeric inputs and plot rows, and on OK turns them into a
 * ConditionParameters stored in Tag, then closes the parent form with OK. Tag is the shared state:
 * OnLoad puts an empty instance there, GetAndValidateParameters replaces it, and
 * dgvPlots_SelectionChanged reads its PlotParams. The two grids are filled only from code.
 * Selecting a row shows its details in the matching property grid. The rows of the plot grid are
 * turned into PlotsParam entries through PlotManager, and New Bar rows may absorb one later row
 * for the same plot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.API.ScanningEscort;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;
using Label = System.Windows.Forms.Label;

namespace ValbeZa.API.GUI.ConditionWizard
{
    public partial class GeneralControl : AlroniaBaseUserControl
    {
        private readonly IUserProject _uProject;
        private readonly ICore _core;

        private System.ComponentModel.IContainer components;
        protected Label lblName;
        protected NTextBox txtName;
        protected AlroniaDataGridView dgvPlots;
        protected AlroniaButton btnCancel;
        protected AlroniaButton btnOK;
        private NNumericUpDown nudValidBars;
        private NNumericUpDown nudGapRange;
        private NNumericUpDown nudMinDuration;
        private NCheckBox chkNewBar;
        private NCheckBox chkOverlay;
        private NCheckBox chkOnClose;
        protected Label lblPlots;
        private AlroniaDataGridViewTextBoxColumn colPlot;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlPlots;
        private System.Windows.Forms.Panel pnlParams;
        protected AlroniaDataGridView dgvParams;
        private AlroniaDataGridViewTextBoxColumn colParam;
        private AlroniaPropertyGrid pgParams;
        private AlroniaPropertyGrid pgPlotParams;
        protected Label lblParams;
        protected Label lblPlotParams;
        private System.Windows.Forms.TableLayoutPanel tlpGrids;

        /// <summary>
        /// Both grids are locked the same way, so users cannot add, delete, resize or drop rows.
        /// One RowsAdded handler serves both grids and tells them apart by sender.
        /// </summary>
        public GeneralControl(IUserProject project, ICore core)
        {
            InitializeComponent();
 
            _uProject = project;
            _core = core;

            // populate controls
            lblName.Text =                  Language.T("Name");
            lblParams.Text =                Language.T("Input Parameters");
            lblPlots.Text =                 Language.T("Plots");
            lblPlotParams.Text =            Language.T("Plot Parameters");
            chkNewBar.Text =      Language.T("New Bar");
            nudValidBars.Text =      Language.T("Valid Bars");
            nudGapRange.Text =                   Language.T("Gap Range");
            nudMinDuration.Text =               Language.T("Min. Duration");
            chkOverlay.Text =           Language.T("Overlay");
            chkOnClose.Text =     Language.T("On Close");

            // event handlers
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
                        
            // defaults
            nudMinDuration.Value = 1;
            chkOnClose.Checked = false;

            // ini dataGridViewParams
            dgvParams.AllowUserToAddRows = false;
            dgvParams.AllowDrop = false;
            dgvParams.AllowUserToDeleteRows = false;
            dgvParams.AllowUserToResizeColumns = false;
            dgvParams.AllowUserToResizeRows = false;
            dgvParams.RowHeadersVisible = false;

            // ini dataGridViewPlots
            dgvPlots.AllowUserToAddRows = false;
            dgvPlots.AllowDrop = false;
            dgvPlots.AllowUserToDeleteRows = false;
            dgvPlots.AllowUserToResizeColumns = false;
            dgvPlots.AllowUserToResizeRows = false;
            dgvPlots.RowHeadersVisible = false;

            dgvParams.SelectionChanged += dgvParams_SelectionChanged;
            dgvPlots.SelectionChanged += dgvPlots_SelectionChanged;

            dgvParams.RowsAdded += dgvParams_RowsAdded;
            dgvPlots.RowsAdded += dgvParams_RowsAdded;

            dgvPlots.CellContentClick += dgvPlots_CellContentClick;
            dgvPlots.CurrentCellDirtyStateChanged += dgvPlots_CurrentCellDirtyStateChanged;
        }

        /// <summary>
        /// An empty ConditionParameters is put into Tag when none is there, so the plot selection
        /// handler has an object to read; its lists are empty until OK has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (GetParameters() == null)
            {
                ConditionParameters parms = new ConditionParameters();
                Tag = parms;
            }

            Validate();
        }

        /// <summary>
        /// Appends the rows PlotManager builds for one plot; a null plot adds nothing. Each Add
        /// raises RowsAdded, which clears the selection.
        /// </summary>
        private void InitDataGridViewPlots(PlotsParam p)
        {
            if (p == null)
                return;

            List<DataGridViewRow> rows = PlotManager.GetPlotsParamRows(p);
            foreach (DataGridViewRow dataGridViewRow in rows)
            {
                dgvPlots.Rows.Add(dataGridViewRow);
            }

            Validate();
        }

        /// <summary>
        /// Searches ParentPlotParams by PlotName in order and returns the first match, or null.
        /// </summary>
        private PlotsParam GetPlotsParamFromPlots(string plotsName)
        {
            foreach (var p in ParentPlotParams)
            {
                if (p.PlotName == plotsName)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on the text of column 2, the column dgvPlots_SelectionChanged parses as a Plots
        /// value, and returns the first matching row or null.
        /// </summary>
        private DataGridViewRow GetDataGridViewRowFromPlot(string plot)
        {
            foreach (DataGridViewRow dataGridViewRow in dgvPlots.Rows)
            {
                if (dataGridViewRow.Cells[2].Value.ToString() == plot)
                    return dataGridViewRow;
            }
            return null;
        }

        public IWizardParameters GetParameters()
        {
            return Tag as IWizardParameters;
        }

        #region Ereignisse

        /// <summary>
        /// Builds a fresh ConditionParameters and assigns it to Tag only at the end, so an empty
        /// name leaves Tag untouched and OK does nothing.
        /// </summary>
        private bool GetAndValidateParameters()
        {
            ConditionParameters parameters = new ConditionParameters();

            // Validate Parameters
            if (txtName.Text.Length == 0)
            {
                Log.MessageBox(Language.T("Please enter a name for your indicator."), Language.T("Missing values"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            parameters.Name = txtName.Text;

            // Read once so that every converted row gets the same on-close flag.
            bool onBarClose = chkOnClose.Checked;

            parameters.InputParameters.Clear();
            // Both inputs are rebuilt from the numeric boxes on every call in a fixed order: Valid
            // Bars first, then Min. Duration.
            parameters.InputParameters.Add(new InputParameter(Language.T("Valid Bars"), nudValidBars.Value, InputParameter.ParameterType.Int, 0, 0, 50000, 1, ""));
            parameters.InputParameters.Add(new InputParameter(Language.T("Min. Duration"), nudMinDuration.Value, InputParameter.ParameterType.Int, 0, 0, 50000, 1, ""));

            parameters.PlotParams.Clear();
            // Holds the last New Bar plot, so that at most one later row with the same PlotName is
            // merged into it; it is cleared after that merge.
            PlotsParam lastCCPlotsParam = null;

            // Rows are scanned three times, once for each column 0 kind, so New Bar rows are
            // handled before Valid Bars and Min. Duration rows whatever their order in the grid.
            // Every New Bar row is added, and the last one becomes the merge target.
            foreach (DataGridViewRow dataGridViewRow in dgvPlots.Rows)
            {
                if (dataGridViewRow.Cells[0].Value.ToString() == "New Bar")
                {
                    PlotsParam plotsParam = PlotManager.DataGridViewRowToPlotsParam(dataGridViewRow, onBarClose);
                    parameters.PlotParams.Add(plotsParam);
                    lastCCPlotsParam = plotsParam;
                }
            }

            foreach (DataGridViewRow dataGridViewRow in dgvPlots.Rows)
            {
                if (dataGridViewRow.Cells[0].Value.ToString() == "Valid Bars")
                {
                    PlotsParam plotsParam = PlotManager.DataGridViewRowToPlotsParam(dataGridViewRow, onBarClose);
                    // A merge appends a Group operation and then the row's lexems to the held
                    // plot's ConditionCalculation instead of adding a new entry. Example: rows New
                    // Bar/A, Valid Bars/A and Min. Duration/A give one entry for A holding both
                    // calculations, plus a separate Min. Duration entry for A, because the target
                    // was cleared after the first merge.
                    if (lastCCPlotsParam != null && lastCCPlotsParam.PlotName == plotsParam.PlotName)
                    {
                        ScanLexemArifmeticOperation operation = new ScanLexemArifmeticOperation();
                        operation.Operation = ScanArifmeticOperation.Group;

                        lastCCPlotsParam.ConditionCalculation.Lexems.Add(operation);

                        foreach (var lexem in plotsParam.ConditionCalculation.Lexems)
                        {
                            lastCCPlotsParam.ConditionCalculation.Lexems.Add(lexem);
                        }

                        lastCCPlotsParam = null;
                    }
                    else
                    {
                        parameters.PlotParams.Add(plotsParam);
                    }
                }
            }
            foreach (DataGridViewRow dataGridViewRow in dgvPlots.Rows)
            {
                if (dataGridViewRow.Cells[0].Value.ToString() == "Min. Duration")
                {
                    PlotsParam plotsParam = PlotManager.DataGridViewRowToPlotsParam(dataGridViewRow, onBarClose);
                    // A target is still held here only when no Valid Bars row merged; a Min.
                    // Duration row with a matching PlotName then joins the held plot the same way.
                    if (lastCCPlotsParam != null && lastCCPlotsParam.PlotName == plotsParam.PlotName)
                    {
                        ScanLexemArifmeticOperation operation = new ScanLexemArifmeticOperation();
                        operation.Operation = ScanArifmeticOperation.Group;

                        lastCCPlotsParam.ConditionCalculation.Lexems.Add(operation);

                        foreach (var lexem in plotsParam.ConditionCalculation.Lexems)
                        {
                            lastCCPlotsParam.ConditionCalculation.Lexems.Add(lexem);
                        }

                        lastCCPlotsParam = null;
                    }
                    else
                    {
                        parameters.PlotParams.Add(plotsParam);
                    }
                }
            }

            // A held plot that took no merge is added only when it is not already in PlotParams.
            if (lastCCPlotsParam != null && !parameters.PlotParams.Contains(lastCCPlotsParam))
                parameters.PlotParams.Add(lastCCPlotsParam);

            // The Overlay box sets OverrulePreviousStopPrice, while IsOverlay is always written
            // false; IsEntry, IsStop, IsTarget and Priority keep their defaults.
            parameters.OverrulePreviousStopPrice = chkOverlay.Checked;
            parameters.IsOverlay = false;
            parameters.CalculateOnBarClose = chkOnClose.Checked;
            parameters.Description = Language.T("Level Level Cross");

            Tag = parameters;
            return true;
        }

        /// <summary>
        /// The parent's DialogResult is set only after validation succeeds, and the debug line is
        /// written on each successful OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (GetAndValidateParameters())
            {
                Log.Debug("SimplePatternWizard.GeneralControl.NTabPageControl_LeaveTab NTabPageControlLeaveTabAction is cancled");
                ParentForm.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With no selection the property grid is cleared. Otherwise the text of the first selected
        /// row's first cell is the key into ParentInputParams, and the entry found is shown through
        /// a ParamGridItem.
        /// </summary>
        private void dgvParams_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection dgvsr = ((DataGridView)sender).SelectedRows;
            if (dgvsr.Count == 0)
            {
                pgParams.SelectedObject = null;
                return;
            }
            pgParams.PropertySort = PropertySort.Categorized;
            pgParams.SelectedObject = new ParamGridItem(
                ParentInputParams[dgvParams.SelectedRows[0].Cells[0].Value.ToString()]
            );
        }

        /// <summary>
        /// Column 2 of the selected row must parse as a Plots value, or the grid is cleared. The
        /// entry is then looked up by that text in the PlotParams of the object in Tag, so before
        /// OK has run nothing is found and a PlotGridItem is built around null.
        /// </summary>
        private void dgvPlots_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection dgvsr = ((DataGridView)sender).SelectedRows;
            if (dgvsr.Count == 0)
            {
                pgPlotParams.SelectedObject = null;
                return;
            }
            ConditionParameters parameters = GetParameters() as ConditionParameters;


            Plots selPlot;
            if (
                Enum.TryParse<Plots>(
                    dgvPlots.SelectedRows[0].Cells[2].Value.ToString(),
                    out selPlot
                ) == false
            )
            {
                // cast failed
                pgPlotParams.SelectedObject = null;
                return;
            }
            var plot = parameters.PlotParams.FirstOrDefault(
                x => x.PlotName == dgvPlots.SelectedRows[0].Cells[2].Value.ToString()
            );
            pgPlotParams.PropertySort = PropertySort.Categorized;
            object obj = new PlotGridItem(plot);
            pgPlotParams.SelectedObject = obj;
        }

        /// <summary>
        /// New rows arrive unselected, and calling the grid's selection handler with nothing
        /// selected empties the matching property grid. After each add to either grid, dgvPlots
        /// columns 0, 2, 3 and 4 become read-only, leaving column 1, the check box column,
        /// editable.
        /// </summary>
        private void dgvParams_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ((DataGridView)sender).ClearSelection();
            if (sender == dgvParams)
                dgvParams_SelectionChanged(dgvParams, new EventArgs());
            else
                dgvPlots_SelectionChanged(dgvPlots, new EventArgs());

            dgvPlots.Columns[0].ReadOnly = true;
            dgvPlots.Columns[2].ReadOnly = true;
            dgvPlots.Columns[3].ReadOnly = true;
            dgvPlots.Columns[4].ReadOnly = true;
        }

        /// <summary>
        /// Only logs. For a click on a real cell in the column named Column1, it writes the
        /// indices, the row's column 1 and 0 values and the check box value; header clicks with
        /// index -1 are ignored.
        /// </summary>
        private void dgvPlots_CellContentClick(
            object sender,
            DataGridViewCellEventArgs e
        ) // Debug Example
        {
            if ((e.ColumnIndex == -1) || (e.RowIndex == -1) || sender == null)
                return;

            if ((sender as DataGridView).Columns[e.ColumnIndex].Name == "Column1")
            {
                Log.Debug(
                    "CellContentClick: " +
                        e.ColumnIndex +
                        " " +
                        e.RowIndex +
                        " " +
                        dgvPlots.Rows[e.RowIndex].Cells[1].Value +
                        " -> " +
                        dgvPlots.Rows[e.RowIndex].Cells[0].Value +
                        " Value: " +
                        (dgvPlots.Rows[e.RowIndex].Cells[1] as DataGridViewCheckBoxCell).Value
                );
            }
        }

        /// <summary>
        /// A check box change stays uncommitted until the cell loses focus; committing as soon as
        /// the cell turns dirty makes the new value available at once.
        /// </summary>
        private void dgvPlots_CurrentCellDirtyStateChanged(
            object sender,
            EventArgs e
        ) // Debug Example
        {
            if (dgvPlots.CurrentCellDirty)
            {
                // Korrektes committen für den Checkbox-Column, damit der Debugger auch die Änderung erkennt:
                dgvPlots.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        #endregion Ereignisse

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
