using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.ScanningEscort.Popups;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// The tools view's tabs: the entry grid (a line a tool, its text editable, with its description and row number)
    /// and the quick operations (tools to drag onto a line or to edit first), the toolbox (load, save) and the
    /// operations' buttons in the middle column. Each line's Tag is its tool.
    /// </summary>
    internal partial class ScanToolsView
    {
        protected DataGridView _dgvEntry;
        protected DataGridViewTextBoxColumn _dgcEntry;
        protected DataGridViewTextBoxColumn _dgcDescription;
        protected DataGridViewTextBoxColumn _dgcRowNumber;
        protected CheckBox _cbShowRowNumbers;
        protected TabControl TabControlMain;
        protected TabPage tabPageEditor;
        protected TabPage tabPageQuick;
        protected DataGridView dgvQuick;

        /// <summary>
        /// The calculations' tabs of the quick operations; none is shown, so a drop goes to the entry grid.
        /// </summary>
        protected readonly TabControl tabControlCalculations = new TabControl();
        protected readonly TabPage tabPageSimpleCalculation = new TabPage();
        protected readonly TabPage tabPageAdvancedCalculationOne = new TabPage();
        protected readonly TabPage tabPageAdvancedCalculationTwo = new TabPage();
        protected readonly DataGridView dataGridViewSimpleCalculation = new DataGridView();
        protected readonly DataGridView dataGridViewComplexCalculation = new DataGridView();

        protected Button _buttonSave;
        protected Label _labelPrettySaveBefore;
        protected Button _buttonLoad;
        protected Label _labelPrettyLoadBefore;
        protected ContextMenuStrip _quickOperationsContext;

        /// <summary>
        /// The grid a tool was last dragged from, the line it was dropped on and the quick tool last dragged.
        /// </summary>
        protected DataGridView sendingGridView;
        protected int draggedToRowIndex;
        protected ScanTool draggedScanTool;

        /// <summary>
        /// Set once a grid's data error has been told, so it is told once.
        /// </summary>
        protected bool _stop;

        public DataGridView DgvEntry
        {
            get { return _dgvEntry; }
        }

        /// <summary>
        /// Whether the toolbox may close (not while a line's editor is open).
        /// </summary>
        public bool ToolBoxClosable { get; set; } = true;

        /// <summary>
        /// The index the next line takes.
        /// </summary>
        protected int NewRowIndex
        {
            get { return _dgvEntry.Rows.Count; }
        }

        private void InitializeToolbox()
        {
            _dgcEntry = new DataGridViewTextBoxColumn { Name = "_dgcEntry", HeaderText = "Entry", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            _dgcDescription = new DataGridViewTextBoxColumn { Name = "_dgcDescription", HeaderText = "Description", ReadOnly = true };
            _dgcRowNumber = new DataGridViewTextBoxColumn { Name = "_dgcRowNumber", HeaderText = "#", ReadOnly = true, Width = 30, Visible = false };
            _dgvEntry = new DataGridView { Name = "_dgvEntry", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AllowDrop = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            _dgvEntry.Columns.AddRange(new DataGridViewColumn[] { _dgcEntry, _dgcDescription, _dgcRowNumber });
            _dgcRowNumber.DisplayIndex = 0;
            _dgvEntry.RowsAdded += EntryRowsAdded;
            _dgvEntry.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex == _dgcEntry.Index) TakeLexem(_dgvEntry.Rows[e.RowIndex]); };
            _dgvEntry.RowsRemoved += (s, e) => NumberRows();
            _dgvEntry.SelectionChanged += OnSelectionChanged;
            _dgvEntry.CellMouseDoubleClick += DgvCellMouseDoubleClick;
            _cbShowRowNumbers = new CheckBox { Name = "_cbShowRowNumbers", Text = "Row numbers", Dock = DockStyle.Bottom };
            _cbShowRowNumbers.CheckedChanged += CbShowRowNumbersCheckedChanged;
            tabPageEditor = new TabPage("Editor") { Name = "tabPageEditor" };
            tabPageEditor.Controls.Add(_dgvEntry);
            tabPageEditor.Controls.Add(_cbShowRowNumbers);

            dgvQuick = new DataGridView { Name = "dgvQuick", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvQuick.Columns.Add("Tool", "Tool");
            foreach (ScanSerieType type in Enum.GetValues(typeof(ScanSerieType)))
                AddQuickTool(new ScanToolSeries(null, null, type));
            AddQuickTool(new ScanToolValue<double>());
            AddQuickTool(new ScanToolSimpleCalculation());
            AddQuickTool(new ScanToolSimpleCondition());
            AddQuickTool(new ScanToolAdvCalculation());
            _quickOperationsContext = new ContextMenuStrip();
            dgvQuick.CellMouseDown += QuickCellMouseDown;
            tabPageQuick = new TabPage("Quick") { Name = "tabPageQuick" };
            tabPageQuick.Controls.Add(dgvQuick);

            TabControlMain = new TabControl { Name = "TabControlMain", Dock = DockStyle.Fill };
            TabControlMain.TabPages.AddRange(new[] { tabPageEditor, tabPageQuick });

            _labelPrettyLoadBefore = new Label { Text = "Lines", AutoSize = true };
            _buttonLoad = new Button { Name = "_buttonLoad", Text = "Load...", AutoSize = true };
            _labelPrettySaveBefore = new Label { Text = "Copy", AutoSize = true };
            _buttonSave = new Button { Name = "_buttonSave", Text = "Save", AutoSize = true, Enabled = false };
            var toolbox = new FlowLayoutPanel { Name = "Toolbox", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            toolbox.Controls.AddRange(new Control[] { _labelPrettyLoadBefore, _buttonLoad, _labelPrettySaveBefore, _buttonSave });

            // The entry tabs take the grids' place, the toolbox stands right; the buttons stand in the middle.
            tlpToolsContainer.Controls.Clear();
            tlpToolsContainer.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100F);
            tlpToolsContainer.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, 90F);
            tlpToolsContainer.RowStyles[4] = new RowStyle(SizeType.Percent, 100F);
            tlpToolsContainer.Controls.Add(TabControlMain, 0, 0);
            tlpToolsContainer.SetRowSpan(TabControlMain, 5);
            tlpToolsContainer.Controls.Add(pnlComparations, 1, 0);
            tlpToolsContainer.Controls.Add(btnMoveUp, 1, 1);
            tlpToolsContainer.Controls.Add(btnMoveDown, 1, 2);
            tlpToolsContainer.Controls.Add(btnRemove, 1, 3);
            tlpToolsContainer.Controls.Add(toolbox, 2, 0);
            tlpToolsContainer.SetRowSpan(toolbox, 5);
            pnlComparations.FlowDirection = FlowDirection.TopDown;
            pnlComparations.AutoSize = true;
        }

        private void AddQuickTool(ScanTool tool)
        {
            dgvQuick.Rows[dgvQuick.Rows.Add(tool.TreeNodeText)].Tag = tool;
        }

        /// <summary>
        /// A quick tool is dragged onto a line; its menu (right button) opens its editor.
        /// </summary>
        private void QuickCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            draggedScanTool = dgvQuick.Rows[e.RowIndex].Tag as ScanTool;
            dgvQuick.CurrentCell = dgvQuick.Rows[e.RowIndex].Cells[0];
            if (e.Button == MouseButtons.Right)
                _quickOperationsContext.Show(Cursor.Position);
            else if (draggedScanTool != null)
                dgvQuick.DoDragDrop(new DataObject(typeof(ScanTool).FullName, draggedScanTool), DragDropEffects.Copy);
        }

        /// <summary>
        /// A line added with a lexem as its value gets the lexem's tool as its Tag (a text lexem's tool is read from
        /// the text, an operation stands as a calculation of itself), its text and its description (the value may be
        /// set after the line is added).
        /// </summary>
        private void EntryRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (var i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                TakeLexem(_dgvEntry.Rows[i]);
            _buttonSave.Enabled = true;
            NumberRows();
        }

        private void TakeLexem(DataGridViewRow row)
        {
            if (!(row.Cells[_dgcEntry.Index].Value is ScanLexem lexem))
                return;
            var own = ScanTool.FromLexem(null, lexem);
            ScanTool tool = own ?? new ScanToolAdvCalculation(new[] { lexem });
            if (lexem is ScanLexemString && !tool.SetToolFromString(lexem.StringRepresentation))
                tool = null;
            row.Tag = tool;
            row.Cells[_dgcEntry.Index].Value = lexem.StringRepresentation ?? ScanningEscortControl.Describe(own ?? (object)lexem);
            row.Cells[_dgcDescription.Index].Value = (lexem as ScanLexemString)?.DeveloperDescription ?? tool?.TreeNodeText;
        }

        private void NumberRows()
        {
            foreach (DataGridViewRow row in _dgvEntry.Rows)
                row.Cells[_dgcRowNumber.Index].Value = row.Index + 1;
        }

        /// <summary>
        /// Adds the lexem as the last line.
        /// </summary>
        public void AddLexem(ScanLexem lexem)
        {
            if (lexem != null)
                _dgvEntry.Rows.Add(lexem);
        }

        /// <summary>
        /// Whether every line holds a tool that is whole.
        /// </summary>
        protected bool VerifyToolstring()
        {
            string message;
            return _dgvEntry.Rows.Cast<DataGridViewRow>().All(r => r.Tag is ScanTool tool && tool.IsValid(out message));
        }

        /// <summary>
        /// Removes the tool's line.
        /// </summary>
        protected void RemoveScanTool(ScanTool tool, bool commit)
        {
            var row = _dgvEntry.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == tool);
            if (row != null)
                _dgvEntry.Rows.Remove(row);
        }

        /// <summary>
        /// Removes the selected lines.
        /// </summary>
        protected void RemoveScanTool(DataGridView dataGridView)
        {
            foreach (var row in dataGridView.SelectedRows.Cast<DataGridViewRow>().ToList())
                dataGridView.Rows.Remove(row);
        }

        /// <summary>
        /// Removes the lines of the selected cells.
        /// </summary>
        protected void RemoveScanToolFromCell(DataGridView dataGridView)
        {
            foreach (var row in dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct().ToList())
                dataGridView.Rows.Remove(row);
        }

        /// <summary>
        /// Moving and removing need a selected line.
        /// </summary>
        protected void OnSelectionChanged(object sender, EventArgs e)
        {
            btnMoveUp.Enabled = btnMoveDown.Enabled = btnRemove.Enabled = _dgvEntry.SelectedRows.Count > 0 || _dgvEntry.SelectedCells.Count > 0;
        }

        protected void LayoutToolContainer()
        {
            tlpToolsContainer.PerformLayout();
        }

        /// <summary>
        /// Opens the tool's editor below the quick operations' current line (the type picks it, as the tool's own
        /// popup view).
        /// </summary>
        protected ScanToolPopupView OpenPopup(ScanToolType type, ScanToolPropertyGrid propertyGrid, ScanTool tool)
        {
            var view = type == ScanToolType.None ? null : tool.CreatePopupView(null);
            if (view == null)
                throw new InvalidOperationException(tool.TreeNodeText + ": no editor.");
            var popup = new ScanToolPopupHost<ScanToolPopupView>(view, this, dgvQuick.CurrentCell?.RowIndex ?? 0);
            view.ScanToolChanged += (s, e) => popup.Close();
            popup.ShowPopupAnchored(dgvQuick, dgvQuick.CurrentCell?.RowIndex ?? 0, 0);
            return view;
        }
    }
}
