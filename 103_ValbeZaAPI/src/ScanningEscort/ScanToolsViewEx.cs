/*
 * An extended scan-tools view whose entry grid lists tools and lexems one row each. The
 * constructor creates two operation selectors: first one from the additional provider, which gets
 * this view, then one from the view's own menu items. It also hooks grid events and sets up the
 * quick-operations menu and the toolbox. Double-clicking a row opens a popup editor chosen by the
 * tool's type. The popup's ReloadRequired writes the new tool string back into the anchored row,
 * and the save and load buttons stay hidden until the popup closes. Pending edits are forced into
 * cell values with EndEdit before loads, drops, popups and hiding, and ApplyLexems adds plain
 * string lexems as rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.API.ScanningEscort.Popups;
using STT = ValbeZa.API.ScanningEscort.Popups.ScanToolType;
using ValbeZa.API.Properties;
using static ValbeZa.Repositories.RepositoryMessageDialogs;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// View with few options
    /// </summary>
    /// <typeparam name="TOperationsProvider">Type of operations provider in configuration (reflection)</typeparam>
    /// <typeparam name="TAddtOperationsProvider">Type of additional operation provider</typeparam>
    internal partial class ScanToolsViewEx<TOperationsProvider, TAddtOperationsProvider> :
        ScanToolsView where TOperationsProvider : IOperationsProvider, new() where TAddtOperationsProvider : IOperationsProvider, new()
    {
        private readonly ICore _core;
        private readonly ScanToolPropertyGrid _propertyGrid;
        private readonly List<OperationSelector<TOperationsProvider>> _operationSelectors = new List<OperationSelector<TOperationsProvider>>();
        private readonly TAddtOperationsProvider _opProvider;

        /// <summary>
        /// Set to true only while UpdateToolStringRepresentation compares and parses a string, and
        /// set back to false before any message box appears.
        /// </summary>
        private bool _isRemovingScanString;
        /// <summary>
        /// The open popup host, or null. It is set by OpenPopupEdit, cleared on FormClosed, and
        /// used by UpdateScanTool to find the anchored row.
        /// </summary>
        private ScanToolPopupHost<ScanToolPopupView> _popup;
        private EventHandler _toolsChanged;

        private IEnumerable<Type> _disallowedDragScanToolTypes = new List<Type>();

        public ScanToolsViewEx(ICore core, ScanToolPropertyGrid propGrid)
        {
            _core = core;
            _propertyGrid = propGrid;

            // The provider must know this view before its button text and menu items are read.
            _opProvider = new TAddtOperationsProvider { ScanToolsView = this };
            _operationSelectors.Add(AddOperation(_opProvider.GetButtonText(), _opProvider.GetMenuItems()));
            _operationSelectors.Add(AddOperation(GetButtonText(), GetMenuItems()));

            _dgvEntry.EditingControlShowing += DgvEntryEditingControlShowing;
            _dgvEntry.RowsAdded += DgvEntryRowsAdded;
            // The description column starts at half the grid's width; PnlToolsContainerSizeChanged
            // keeps it at half of the tab page.
            _dgvEntry.Columns[_dgcDescription.Name].Width = (1*_dgvEntry.Width)/2;
            InitQuickOpsContextMenu();
            HookToolbox();
        }

        [System.ComponentModel.Browsable(false)]
        public IEnumerable<Type> DisallowedDragScanToolTypes
        {
            get { return _disallowedDragScanToolTypes; }
            set { _disallowedDragScanToolTypes = value; }
        }

        /// <summary>
        /// Always true; values given to the setter are discarded.
        /// </summary>
        public bool IsAdvancedMode { get { return true; } set {; } }

        public event EventHandler ToolsChanged
        {
            add { _toolsChanged += value; }
            remove { _toolsChanged -= value; }
        }

        public int OperationsCount
        {
            get { return _dgvEntry.Rows.Count; }
        }

        public bool UpdateToolStringRepresentation(DataGridView dgv, ScanTool tool)
        {
            _isRemovingScanString = true;
            var newString = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[_dgcEntry.Name].Value.ToString();
            var oldString = tool.ToString();

            // The tool's text loses its last character before the comparison; for example a
            // five-character string keeps its first four. An empty string stays empty.
            oldString = oldString != string.Empty ? oldString.Substring(0, oldString.Length - 1) : string.Empty;

            if (oldString == newString)
            {
                _isRemovingScanString = false;
                return true;
            }

            // On success the tool is updated in place and no prompt appears.
            var success = tool.SetToolFromString(newString);

            _isRemovingScanString = false;

            if (success)
                return true;

            var result = MessageBox.Show(string.Format(Resources.Str_ScanToolsViewEx_UpdateToolStringRepresentation_FormatText, Environment.NewLine, tool.GetType().Name),
                Resources.Str_ScanToolsViewEx_UpdateToolStringRepresentation_DisplayText,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            // Answering No returns false and leaves the tool unchanged. Answering Yes removes the
            // tool and then rewrites the tool string of every remaining row from its entry cell.
            if (result == DialogResult.No)
                return false;

            CommitAllEditings();

            RemoveScanTool(tool, true);

            var count = dgv.Rows.Count;
            for (var i = 0; i < count; i++)
            {
                tool = dgv.Rows[i].Tag as ScanTool;

                // Rows whose Tag holds no ScanTool are skipped.
                if (tool == null)
                    continue;

                tool.ToolString = dgv.Rows[i].Cells[_dgcEntry.Name].Value.ToString();
                dgv.Rows[i].Tag = tool;
            }
            return true;
        }

        public void CommitAllEditings()
        {
            // Only the grid on the visible tab is committed: the quick grid when the quick tab is
            // selected, otherwise the entry grid.
            var dgv = TabControlMain.SelectedTab == tabPageQuick ? dgvQuick : _dgvEntry;
            MakeEditableDgvConsistent(dgv);
        }

        /// <summary>
        /// Reason for this method is the following:
        /// By selecting a client side dropdown cell, the selected value might become 
        /// persistent even though the stepped action was not 'commited'.
        /// A simple examples shows the issue:
        /// Imagine 5 ScanTools each needing a value selection.
        /// By advanvancing the focus with TAB or RETURN, after the valid selection in the 5th tool
        /// does not yield a CellParsing or CellEndEdit event.
        /// Therefore, the ScanTool out 5 might still contain lexems.
        /// Requirement: enforce always current dgv editing state to make dgv values persistent.
        /// This can be only archived by manually call EndEdit on dgv.
        /// </summary>
        /// <param name="dataGridView"></param>
        private static void MakeEditableDgvConsistent(DataGridView dataGridView)
        {
            // With no grid or no dirty cell there is nothing to commit.
            if (dataGridView==null || !dataGridView.IsCurrentCellDirty)
                return;
            dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
        }

        public bool VerifySimple()
        {
            return VerifyToolstring();
        }

        public List<ScanLexem> GenerateLexems()
        {
            var count = _dgvEntry.Rows.Count;
            var lexems = new List<ScanLexem>();
            for (var i = 0; i < count; i++)
            {
                var tool = _dgvEntry.Rows[i].Tag as ScanTool;

                // A row without a ScanTool is removed and generation goes on with the next row.
                if (tool == null)
                {
                    _dgvEntry.Rows.RemoveAt(i);
                    // After a removal the next row moves into index i. With rows [A, empty, B],
                    // removing row 1 sets i back to 0 and count to 2, so the loop's i++ reads B at
                    // index 1.
                    i--;
                    count--;
                    continue;
                }

                // Each tool adds all its complex lexems, in row order.
                lexems.AddRange(tool.GetComplexLexem());
            }
            return lexems;
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad is not called, so the Load event is not raised for this control.
            return;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
                return;

            // Committing on hide keeps an edit that was in progress when the view was hidden.
            CommitAllEditings();
        }

        #region Event Handling

        protected override void BtnMoveUpClick(object sender, EventArgs e)
        {
            if (_dgvEntry.SelectedRows.Count == 0)
                return;

            var rowindex = _dgvEntry.SelectedRows[0].Index;

            // Row 0 cannot move up, and the last row cannot move down.
            if (rowindex > 0)
                ToggleRows(_dgvEntry, rowindex, (rowindex - 1));
        }

        protected override void BtnMoveDownClick(object sender, EventArgs e)
        {
            if (_dgvEntry.SelectedRows.Count == 0)
            {
                return;
            }

            var rowindex = _dgvEntry.SelectedRows[0].Index;

            if (rowindex < (_dgvEntry.Rows.Count - 1))
                ToggleRows(_dgvEntry, rowindex, (rowindex + 1));
        }

        /// <summary>
        /// Swaps a row with its neighbour by removing it and inserting it at the neighbour's index.
        /// Moving row 3 up removes it and inserts it at 2, which pushes the old row 2 to 3. Making
        /// the moved row current keeps the selection on it.
        /// </summary>
        private void ToggleRows(DataGridView dataGridView, int row, int row2)
        {
            var oldrow = dataGridView.Rows[row];
            dataGridView.Rows.RemoveAt(row);
            dataGridView.Rows.Insert(row2, oldrow);
            dataGridView.CurrentCell = oldrow.Cells[0];
        }

        protected override void BtnRemoveClick(object sender, EventArgs e)
        {
            var dataGridView = _dgvEntry;
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Whole selected rows take precedence; cells are handled only when no row is
                // selected.
                RemoveScanTool(dataGridView);
                return;
            }

            if (dataGridView.SelectedCells.Count > 0)
            {
                RemoveScanToolFromCell(dataGridView);
            }
        }

        private void DgvEntryRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            _dgvEntry.DataError += (o, s) => { DgvEntryDataError(s); };
        }

        private void DgvEntryDataError(DataGridViewDataErrorEventArgs e)
        {
            // Once the message helper returns true, later data errors are ignored. Only Formatting
            // and Display errors are reported.
            if (_stop) return;
            if (e.Context != DataGridViewDataErrorContexts.Formatting &&
                e.Context != DataGridViewDataErrorContexts.Display)
                return;

            _stop = WriteErrorLineOrShowMessage(Resources.Str_ScanToolsViewEx_DgvEntryDataError_Text,
                Resources.Str_ScanToolsViewEx_DgvEntryDataError_DisplayText);
        }

        private void OpButtonClick(object sender, EventArgs e)
        {
            var pb = (OperationSelector<TOperationsProvider>) sender;
            // The selector's menu opens just below the selector.
            pb.ctx.Show(pb, new Point(0, pb.Height));
        }

        protected override void DgvCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!e.RowIndex.IsBetween(0, DgvEntry.RowCount - 1))
                return;

            EditRow(e.RowIndex);
        }
        private void EditRow(int rowIndex)
        {
            // A row whose Tag holds no ScanTool opens nothing.
            if (!(DgvEntry.Rows[rowIndex].Tag is ScanTool scanTool))
                return;

            ScanToolPopupView uc;

            // Constants opens the simple-calculation view, RelationalExpression the condition
            // view, and ArithmeticOperation the advanced view. Any other type opens nothing. Each
            // cast throws if the tool's class does not match its Type.
            switch (scanTool.Type)
            {
                case STT.Constants:
                    uc = new ScanToolSimpleCalculationView((ScanToolSimpleCalculation)scanTool, _propertyGrid);
                    break;
                case STT.RelationalExpression:
                    uc = new ScanToolSimpleConditionView((ScanToolSimpleCondition)scanTool, _propertyGrid);
                    break;
                case STT.ArithmeticOperation:
                    uc = new ScanToolAdvCalculationView((ScanToolAdvCalculation)scanTool, _propertyGrid, _core);
                    break;
                default:
                    return;
            }

            OpenPopupEdit(rowIndex, uc);
        }
        private void OpenPopupEdit(int rowIndex, ScanToolPopupView uc)
        {
            // Only one popup is tracked at a time. The toolbox's save and load buttons are hidden
            // so the popup cannot be forced closed while changes are pending.
            _popup = new ScanToolPopupHost<ScanToolPopupView>(uc, this, rowIndex);

            uc.ReloadRequired += PopupReloadRequired;
            UpdateToolboxButtons(false);

            // On close the buttons return and the handler is removed. _popup is cleared so
            // UpdateScanTool ignores later reloads, and the grid is repainted to show the new
            // text.
            _popup.FormClosed += (s, ee) =>
            {
                UpdateToolboxButtons(true);
                uc.ReloadRequired -= PopupReloadRequired;
                _popup = null;
                _dgvEntry.Invalidate();
            };

            _popup.ShowPopupAnchored(_dgvEntry, rowIndex, 0);
        }

        /// <summary>
        /// Sets certain tool buttons (e.g. Save / Close toolbox) as disabled while user is editing some scan tool.
        /// If not set, some inconsitency may occure (forced-closing of 'edit dialog' (<see cref="ScanToolPopupHost{T}"/>)
        /// results: user is forced to discard changes or not to save changed)
        /// </summary>
        /// <param name="enabled">true to enable, false to disable</param>
        private void UpdateToolboxButtons(bool enabled)
        {
            ToolBoxClosable = enabled;
            _buttonSave.Visible = enabled;
            _labelPrettySaveBefore.Visible = enabled;
            _buttonLoad.Visible = enabled;
            _labelPrettyLoadBefore.Visible = enabled;
        }

        private void PopupReloadRequired(object sender, EventArgs e)
        {
            // Each handled sender hands over its ScanTool; any other sender is ignored.
            switch (sender)
            {
                case ScanToolAdvCalculationView scanToolAdvCalculationView:
                    UpdateScanTool(scanToolAdvCalculationView.ScanTool);
                    break;
                case ScanToolSimpleCalculationView scanToolSimpleCalculationView:
                    UpdateScanTool(scanToolSimpleCalculationView.ScanTool);
                    break;
                case ScanToolSimpleConditionView scanToolSimpleRelationalOperatorView:
                    UpdateScanTool(scanToolSimpleRelationalOperatorView.ScanTool);
                    break;
            }
        }

        private void UpdateScanTool(ScanTool scanTool)
        {
            // A reload with no open popup or no anchor row changes nothing.
            if (_popup == null || _popup.AnchorRow == null) return;

            // The row's own tool object gets the new string, and the entry cell shows the same
            // string.
            if (_dgvEntry.Rows[_popup.AnchorRow.Index].Tag is ScanTool newScanTool)
                newScanTool.ToolString = scanTool.ToolString;
            _dgvEntry.Rows[_popup.AnchorRow.Index].Cells[_dgcEntry.Name].Value = scanTool.ToolString;
        }

        private void DgvEntryRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Only a removal at NewRowIndex resizes the grid.
            if (e.RowIndex != NewRowIndex)
                return;
            var noRows = _dgvEntry.Rows.Count == 0;
            var maximumHeight = tabPageEditor.Height - 100;

            // Height is 50 for no rows, the tab height minus 100 for more than 12 rows, and
            // otherwise 50 + (rows-1)*25; for example 5 rows gives 150.
            _dgvEntry.Size = new Size(_dgvEntry.Size.Width,
                noRows ? 50 : (_dgvEntry.RowCount > 12 ? maximumHeight : 50 + (_dgvEntry.RowCount - 1) * 25));

            // Saving is turned off when the grid is empty.
            if (noRows)
                _buttonSave.Enabled = false;
        }

        private void DropDownFieldListDragDrop(object sender, DragEventArgs e)
        {
            var tool = DropDownFieldListDragDropBase(sender, e, true, out var target);

            // The base returns null when the drop point is on no row or the data carries no
            // ScanTool.
            if (tool == null)
                return;

            CommitAllEditings();

            // Lexems with empty text are skipped. Each remaining lexem is cloned, keeps its text,
            // and is added to the calculation grid when there is one, otherwise to the entry grid.
            var data = tool.GetComplexLexem();
            if (target != null)
            {
                foreach (var lexem in data.Where(l => !string.IsNullOrEmpty(l.StringRepresentation)))
                {
                    var o = lexem.Clone();
                    if (o is ScanLexem clone)
                        clone.StringRepresentation = lexem.StringRepresentation;
                    target.Rows.Add(o);
                }
            }
            else
            {
                foreach (var lexem in data.Where(l => !string.IsNullOrEmpty(l.StringRepresentation)))
                {
                    var o = lexem.Clone();
                    if (o is ScanLexem clone)
                        clone.StringRepresentation = lexem.StringRepresentation;
                    _dgvEntry.Rows.Add(o);
                }
            }
        }

        private void DropDownFieldListDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof (ScanTool)) ? DragDropEffects.Move | DragDropEffects.Copy : DragDropEffects.None;
        }

        private ScanTool DropDownFieldListDragDropBase(object sender, DragEventArgs e, bool pointsToDgvEntry, out DataGridView target)
        {
            // The simple tab targets the simple grid and either advanced tab targets the complex
            // grid; any other tab gives null.
            target = (Equals(tabControlCalculations.SelectedTab, tabPageSimpleCalculation))
                    ? dataGridViewSimpleCalculation
                    : (Equals(tabControlCalculations.SelectedTab, tabPageAdvancedCalculationOne) ||
                       Equals(tabControlCalculations.SelectedTab, tabPageAdvancedCalculationTwo))
                        ? dataGridViewComplexCalculation
                        : null;

            // When the main tab index is not 1, or no calculation tab is selected, the target
            // becomes the entry grid or the quick grid, depending on pointsToDgvEntry.
            if (TabControlMain.SelectedIndex != 1 || (!Equals(tabControlCalculations.SelectedTab, tabPageSimpleCalculation) &&
                                                      !Equals(tabControlCalculations.SelectedTab, tabPageAdvancedCalculationOne) &&
                                                      !Equals(tabControlCalculations.SelectedTab, tabPageAdvancedCalculationTwo)))
            {
                target = (pointsToDgvEntry) ? _dgvEntry : dgvQuick;
            }

            sendingGridView = (DataGridView)sender;

            // The hit test uses the coordinates of the grid that raised the drop; the row found is
            // stored in draggedToRowIndex.
            var cp = sendingGridView.PointToClient(new Point(e.X, e.Y));
            var hit = sendingGridView.HitTest(cp.X, cp.Y);
            if (hit.RowIndex < 0)
            {
                return null;
            }

            draggedToRowIndex = hit.RowIndex;
            var tool = e.Data.GetData(typeof(ScanTool)) as ScanTool;

            return tool;
        }

        private static void AppendScanTool(ScanTool tool, ScanLexem l)
        {
            // Concatenates the strings, so "A" followed by "B" gives "AB".
            tool.ToolString = tool.ToolString + l.StringRepresentation;
        }

        private void LoadToolsData()
        {
            string data;
            // A cancelled dialog returns before any commit or any change to the grid.
            using (var dr = new LoadDataDialog())
                if (dr.ShowDialog() != DialogResult.OK)
                    return;
                else
                    data = dr.ToolData;

            CommitAllEditings();

            // Selection handling is detached while rows are added, so OnSelectionChanged does not
            // run once per new row; repainting is suspended for the same span.
            _dgvEntry.SelectionChanged -= OnSelectionChanged;

            using (_dgvEntry.SuspendRepaint())
            {
                var t = data.DeserializeForScanTools<List<ScanLexem>>();
                ApplyLexems(t);
            }

            _dgvEntry.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// isAdvanced is not read. As in the private overload, each lexem becomes a ScanLexemString
        /// that keeps only its text and is appended after the existing rows.
        /// </summary>
        public void ApplyLexems(List<ScanLexem> lexems, bool isAdvanced)
        {
            foreach (var scanLexem in lexems)
            {
                var newSS = new ScanLexemString
                {
                    DeveloperDescription = "Lexem (without context)",
                    StringRepresentation = scanLexem.StringRepresentation
                };

                _dgvEntry.Rows.Add(newSS);
            }
        }

        private void ApplyLexems(List<ScanLexem> lexems)
        {
            foreach (var scanLexem in lexems)
            {
                var newSS = new ScanLexemString
                {
                    DeveloperDescription = "Lexem (without context)",
                    StringRepresentation = scanLexem.StringRepresentation
                };

                _dgvEntry.Rows.Add(newSS);
            }
        }

        #endregion Event Handling

        #region Protected Methods

        protected override void PnlToolsContainerSizeChanged(object sender, EventArgs e)
        {
            // Each grid takes the width of its own tab page, and the description column gets half
            // of the first page.
            _dgvEntry.Width = TabControlMain.TabPages[0].Width;
            dgvQuick.Width = TabControlMain.TabPages[1].Width;

            var gb = _dgvEntry.Columns[_dgcDescription.Name];
            Debug.Assert(gb != null, " WARNING.. _dgvEntry.Columns[] returned NULL => return this as NULL ");
            gb.Width = TabControlMain.TabPages[0].Width / 2;

            LayoutToolContainer();
        }

        protected override void CbShowRowNumbersCheckedChanged(object sender, EventArgs e)
        {
            // The row-number column follows the checkbox.
            _dgcRowNumber.Visible = _cbShowRowNumbers.Checked;
        }

        #endregion Protected Methods

        #region Quick Operations Menu

        private void InitQuickOpsContextMenu()
        {
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Date_Time);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Localized);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_OHLC_Data);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Price_VoumeData);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Base_Data);
            _quickOperationsContext.Items.Add(new ToolStripSeparator());
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Constants);
            _quickOperationsContext.Items.Add(new ToolStripSeparator());
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Simple_Calculation);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Simple_Relation_Operator);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Advanced_Caclulation);
            _quickOperationsContext.Items.Add(new ToolStripSeparator());
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Trigonometric_Functions);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Logarithmic_Functions);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Standard_Math_Funcions);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Aggregation_Functions);
            _quickOperationsContext.Items.Add(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_Other_Math_Funcions);

            // Every item, including the headings, runs the same handler; which item was clicked is
            // not passed on.
            _quickOperationsContext.ItemClicked += (s, e) => OpenDraggedScanToolPopup();
        }

        private void OpenDraggedScanToolPopup()
        {
            CommitAllEditings();

            // Throws when no tool has been dragged. Otherwise a popup is opened for the dragged
            // tool's type and initialized.
            if (draggedScanTool == null)
                throw new InvalidOperationException(Resources.Str_ScanToolsViewEx_InitQuickOpsContextMenu_draggedScanTool_is_null);

            var uc = OpenPopup(draggedScanTool.Type, _propertyGrid, draggedScanTool);
            uc.Initialize();
        }

        #endregion Quick Operations Menu
    }
}
