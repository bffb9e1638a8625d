/*
 * A popup editor for a simple calculation, built from three grid rows (left operand, operation,
 * right operand) and an operation selector. On load the selector is created from the tool's
 * operation, with Plus as the default. One row is built per lexem of the tool, and each row's
 * combo cell lists that lexem's side tools. On OK the operands chosen in rows 0 and 2 and the
 * selector's operation are combined into a new calculation. Its string is then copied into the
 * edited tool and into the hosting row, and the view raises ReloadRequired. The grid column and
 * cell classes at the end paint a stored tool's tree-node text with a colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Operations;
using static ValbeZa.Repositories.RepositoryMessageDialogs;

namespace ValbeZa.API.ScanningEscort.Popups
{
    internal partial class ScanToolSimpleCalculationView : ScanToolPopupView
    {
        private readonly ArifmeticOperationsProvider _arithmeticOperationProvider = new ArifmeticOperationsProvider();

        private ScanToolSimpleCalculation _tool;

        public ScanToolSimpleCalculationView(ScanToolSimpleCalculation tool, ScanToolPropertyGrid propertyGrid)
        {
            InitializeComponent();

            _tool = tool;
            _editorPropertyGrid = propertyGrid;
        }

        public override ScanTool ScanTool { get { return _tool; } }

        public override void CommitAllEditings()
        {
            // Pushes any pending cell edit into the cell values before GenerateScanTool or a
            // restore reads them.
            _dgvEntry.MakeEditableDgvConsistent();
        }

        private void RefreshView()
        {
            // Clearing first makes a rebuild after a restore replace the rows instead of adding to
            // them.
            _dgvEntry.Rows.Clear();

            foreach (var lexem in _tool.GetComplexLexem())
            {
                // Cell 2 is the combo cell that holds the selectable side tools for this lexem.
                var row = (DataGridViewComboBoxCell) _dgvEntry.Rows[_dgvEntry.Rows.Add()].Cells[2];

                foreach (var tool in lexem.SideTools)
                {
                    row.Items.Add(tool);

                    // The side tool whose string equals the lexem's text becomes the selection. If
                    // several match, the last one wins; if none match, the cell stays empty.
                    if (tool.ToolString == lexem.StringRepresentation)
                        row.Value = tool;
                }
            }
        }

        /// <summary>
        /// The operation's selector, then the rows of the tool's parts.
        /// </summary>
        private void ViewLoad(object sender, EventArgs e)
        {
            // A tool with no operation yet starts the selector at Plus.
            _operationSelector = new OperationSelector<ArifmeticOperationsProvider>(new ScanLexemArifmeticOperation(_tool.Operation ?? ScanArifmeticOperation.Plus));
            _pnlOperation.Controls.Add(_operationSelector);
            RefreshView();
            var parts = new[] { "Left operand", "Operation", "Right operand" };
            var lexems = _tool.GetComplexLexem();
            // The loop stops at whichever is smaller, the row count or the three labels, so any
            // extra rows get no label.
            for (var i = 0; i < _dgvEntry.Rows.Count && i < parts.Length; i++)
            {
                _dgvEntry.Rows[i].Cells[0].Value = parts[i];
                _dgvEntry.Rows[i].Cells[1].Value = lexems[i].StringRepresentation;
                // Only the operation row is read-only, because its operation comes from the
                // selector and not from the combo.
                _dgvEntry.Rows[i].Cells[2].ReadOnly = i == 1;
            }
        }

        /// <summary>
        /// A calculation of the chosen operands and operation.
        /// </summary>
        private ScanToolSimpleCalculation GenerateScanTool()
        {
            // Operands are clones, so the new calculation shares no tool instances with the combo
            // items. An empty row, or a clone that is not a ScanTool, gives a null operand. A
            // selector operation that is not arithmetic gives a null Operation.
            return new ScanToolSimpleCalculation
            {
                LeftOperand = RowTool(0)?.Clone() as ScanTool,
                Operation = (_operationSelector.Operation as ScanLexemArifmeticOperation)?.Operation,
                RightOperand = RowTool(2)?.Clone() as ScanTool
            };
        }

        /// <summary>
        /// The row's chosen tool (a cell may hold the chosen item's text).
        /// </summary>
        private ScanTool RowTool(int rowIndex)
        {
            var cell = (DataGridViewComboBoxCell)_dgvEntry.Rows[rowIndex].Cells[2];
            // The cell value may be the tool itself or its display text. In the second case the
            // first item whose ToString equals that text is returned, or null when none matches.
            return cell.Value as ScanTool ?? cell.Items.OfType<ScanTool>().FirstOrDefault(t => t.ToString() == Convert.ToString(cell.Value));
        }

        private void DgvEntryCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo change as soon as the cell turns dirty, so the new selection is in
            // the cell value before the cell is left.
            if (_dgvEntry.IsCurrentCellDirty)
                _dgvEntry.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The chosen operand's settings (a number's value, a series' bars ago) show beside the grid.
        /// </summary>
        private void DgvEntryCellChanged(object sender, EventArgs e)
        {
            // With no current row the settings grid is cleared.
            _operandGrid.SelectedObject = _dgvEntry.CurrentRow == null ? null : RowTool(_dgvEntry.CurrentRow.Index);
        }

        private static void OpDataDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Data errors in this grid are reported through the shared message helper, using the
            // relational-operator view's resource texts.
            WriteErrorLineOrShowMessage(Resources.Str_ScanToolSimpleRelationalOperatorView_OpDataDataError_Text,
                Resources.Str_ScanToolSimpleRelationalOperatorView_OpDataDataError_DisplayText);
        }

        #region CellEvents

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Commit first, or a selection made just before OK would be missing from the generated
            // tool.
            CommitAllEditings();
            
            var newTool = GenerateScanTool();
            // The edited tool keeps its identity; only its string changes, and the hosting row's
            // cell 2 is updated when the popup is anchored to a row.
            _tool.ToolString = newTool.ToolString;
            UpdateLastSelectedScanTool(_tool);
            if (Host?.HostedRow != null)
                Host.HostedRow.Cells[2].Value = _tool.ToolString;

            RaiseReloadRequired(this);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            CloseEditor();
        }

        private void DgvEntryDragDrop(object sender, DragEventArgs e)
        {
            var tool = (ScanTool)e.Data.GetData(typeof(ScanTool));

            // Drops that carry no ScanTool are ignored.
            if (!IsScanToolValueValid(tool))
                return;
                
            _dgvEntry.Rows.Add();
            // The target row index comes from the edited tool's lexem count minus one; with three
            // lexems this is row 2, the right operand.
            _dgvEntry.Rows[_tool.Lexems.Count-1].Cells[2].Value = tool;
        }

        private void DgvEntryDragOver(object sender, DragEventArgs e)
        {
            // Only a drag that carries a ScanTool is offered the Copy effect.
            e.Effect = e.Data.GetDataPresent(typeof(ScanTool)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private static bool IsScanToolValueValid(ScanTool tool)
        {
            return tool != null;
        }

        private int GetCorrectDragRowIndex(DragEventArgs dragEvent)
        {
            // The drag point arrives in screen coordinates and must be converted to grid
            // coordinates before HitTest. A point outside any row gives a negative row index.
            var cp = _dgvEntry.PointToClient(new Point(dragEvent.X, dragEvent.Y));
            var hit = _dgvEntry.HitTest(cp.X, cp.Y);

            return hit.RowIndex;
        }

        private ScanTool GetDragScanTool(DragEventArgs dragEvent)
        {
            var draggedToRowIndex = GetCorrectDragRowIndex(dragEvent);
            // A drag from the quick grid needs a real target row and a selectable last-dragged
            // tool, or null is returned. From any other grid the row index comes from its first
            // selected row.
            sendingGridView = (DataGridView) dragEvent.Data.GetData(typeof(DataGridView));

            if (sendingGridView == quickOpDataGridView)
            {
                if (draggedToRowIndex < 0)
                    return null;

                if (IsLastDraggedScanToolSelectable() == false)
                    return null;
            }
            else
            {
                draggedToRowIndex = sendingGridView.SelectedRows[0].Index;
            }

            return (ScanTool)dragEvent.Data.GetData(typeof(ScanTool));
        }

        #endregion CellEvents

        #region IDispose Support

        /// <summary>
        /// Override that forwards to base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDispose Support

        protected override void PerformRestoreBackupData()
        {
            using (var dr = new LoadDataDialog())
                if (dr.ShowDialog() == DialogResult.OK)
                {
                    CommitAllEditings();

                    var tools = (dr.ToolData.DeserializeForScanTools<List<ScanTool>>());

                    // Only the first restored tool is used, and it must be a simple calculation;
                    // otherwise the restore is ignored.
                    var restored = tools.Count > 0 ? tools[0] as ScanToolSimpleCalculation : null;
                    if (restored == null)
                        return;
                    // From here the popup edits the restored object in place of the one it was
                    // opened with. RefreshView rebuilds the rows and their combo cells only, so it
                    // does not set the label and text cells again.
                    _tool = restored;
                    RefreshView();
                }
        }
    }

    /// <summary>
    /// The column adds no members; it exists to pair with ScanToolCalculationViewDgvCell.
    /// </summary>
    public class ScanToolCalculationViewDgvColumn : AlroniaDataGridViewComboBoxColumn
    {
    }

    /// <summary>
    /// Holds the tool this cell paints. It must be set before the cell is drawn, because Paint
    /// reads it without a null check.
    /// </summary>
    public class ScanToolCalculationViewDgvCell : AlroniaDataGridViewComboBoxCell
    {
        private ScanTool _scanTool;

        internal ScanTool ScanTool
        {
            get { return _scanTool; }
            set { _scanTool = value; }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value,
            object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The cell value passed in is ignored; the tool's TreeNodeText is drawn instead. For a
            // ScanToolValue<T>, ValueType is typeof(T) and never null, so GetColor receives true.
            // Tools that are not values get Color.Empty.
            InternalPaint(graphics, clipBounds, cellBounds, rowIndex, elementState,
                          _scanTool.TreeNodeText, ((_scanTool is IScanToolValue)
                                         ? ChartRenderer.GetColor(((IScanToolValue) _scanTool).ValueType != null)
                                         : Color.Empty), formattedValue, errorText, cellStyle,
                          advancedBorderStyle, paintParts, StyleColors.DropDownList);
        }
    }
}
