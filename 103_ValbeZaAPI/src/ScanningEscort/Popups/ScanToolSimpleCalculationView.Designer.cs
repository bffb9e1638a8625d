using System.Windows.Forms;
using ValbeZa.API.ScanningEscort.Operations;

namespace ValbeZa.API.ScanningEscort.Popups
{
    internal partial class ScanToolSimpleCalculationView
    {
        private DataGridView _dgvEntry;
        private DataGridViewTextBoxColumn _dgcPart;
        private DataGridViewTextBoxColumn _dgcText;
        private DataGridViewComboBoxColumn _dgcTool;
        private FlowLayoutPanel _pnlOperation;
        private ScanToolPropertyGrid _operandGrid;
        private FlowLayoutPanel _pnlButtons;
        private Button _btnOk;
        private Button _btnCancel;
        private OperationSelector<ArifmeticOperationsProvider> _operationSelector;

        /// <summary>
        /// The grid a tool can be dragged from beside the editor; none here.
        /// </summary>
        private DataGridView quickOpDataGridView;

        /// <summary>
        /// The operation above, the operands' grid (left, operation, right) with the chosen operand's settings beside it,
        /// OK and Cancel below.
        /// </summary>
        private void InitializeComponent()
        {
            _dgvEntry = new DataGridView();
            _dgcPart = new DataGridViewTextBoxColumn();
            _dgcText = new DataGridViewTextBoxColumn();
            _dgcTool = new DataGridViewComboBoxColumn();
            _pnlOperation = new FlowLayoutPanel();
            _operandGrid = new ScanToolPropertyGrid();
            _pnlButtons = new FlowLayoutPanel();
            _btnOk = new Button();
            _btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)_dgvEntry).BeginInit();
            SuspendLayout();
            // _dgcPart
            _dgcPart.HeaderText = "Part";
            _dgcPart.Name = "_dgcPart";
            _dgcPart.ReadOnly = true;
            _dgcPart.Width = 90;
            // _dgcText
            _dgcText.HeaderText = "Now";
            _dgcText.Name = "_dgcText";
            _dgcText.ReadOnly = true;
            _dgcText.Width = 90;
            // _dgcTool
            _dgcTool.HeaderText = "Operand";
            _dgcTool.Name = "_dgcTool";
            _dgcTool.ValueType = typeof(object);
            _dgcTool.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // _dgvEntry
            _dgvEntry.AllowUserToAddRows = false;
            _dgvEntry.AllowUserToDeleteRows = false;
            _dgvEntry.RowHeadersVisible = false;
            _dgvEntry.Columns.AddRange(new DataGridViewColumn[] { _dgcPart, _dgcText, _dgcTool });
            _dgvEntry.Dock = DockStyle.Fill;
            _dgvEntry.Name = "_dgvEntry";
            _dgvEntry.DataError += OpDataDataError;
            _dgvEntry.CurrentCellDirtyStateChanged += DgvEntryCurrentCellDirtyStateChanged;
            _dgvEntry.CellValueChanged += DgvEntryCellChanged;
            _dgvEntry.CurrentCellChanged += DgvEntryCellChanged;
            // _pnlOperation
            _pnlOperation.Dock = DockStyle.Top;
            _pnlOperation.Height = 30;
            _pnlOperation.Name = "_pnlOperation";
            // _operandGrid
            _operandGrid.Dock = DockStyle.Right;
            _operandGrid.Width = 200;
            _operandGrid.ToolbarVisible = false;
            _operandGrid.HelpVisible = false;
            _operandGrid.Name = "_operandGrid";
            // _pnlButtons
            _pnlButtons.Dock = DockStyle.Bottom;
            _pnlButtons.Height = 32;
            _pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            _pnlButtons.Controls.AddRange(new Control[] { _btnCancel, _btnOk });
            _pnlButtons.Name = "_pnlButtons";
            // _btnOk
            _btnOk.Text = "OK";
            _btnOk.Name = "_btnOk";
            _btnOk.Click += BtnOkClick;
            // _btnCancel
            _btnCancel.Text = "Cancel";
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Click += BtnCancelClick;
            // ScanToolSimpleCalculationView
            Controls.Add(_dgvEntry);
            Controls.Add(_operandGrid);
            Controls.Add(_pnlOperation);
            Controls.Add(_pnlButtons);
            Name = "ScanToolSimpleCalculationView";
            Size = new System.Drawing.Size(520, 190);
            Load += ViewLoad;
            ((System.ComponentModel.ISupportInitialize)_dgvEntry).EndInit();
            ResumeLayout(false);
        }
    }
}
