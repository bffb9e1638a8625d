using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.ScanningEscort.Operations;

namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// The editor of a simple comparison: its left operand, comparison and right operand (a series picked, or a number
    /// typed in quotes); OK gives them to the tool.
    /// </summary>
    internal sealed class ScanToolSimpleConditionView : ScanToolPopupView
    {
        private readonly ScanToolSimpleCondition _tool;
        private ComboBox _cbLeft;
        private ComboBox _cbRight;
        private OperationSelector<CompareOperationsProvider> _operationSelector;
        private Button _btnOk;
        private Button _btnCancel;

        public ScanToolSimpleConditionView(ScanToolSimpleCondition tool, ScanToolPropertyGrid propertyGrid)
        {
            _tool = tool;
            _editorPropertyGrid = propertyGrid;
            InitializeComponent();
        }

        public override ScanTool ScanTool { get { return _tool; } }

        private void InitializeComponent()
        {
            var operands = Enum.GetValues(typeof(ScanSerieType)).Cast<object>().Select(t => t.ToString()).Cast<object>().ToArray();
            _cbLeft = new ComboBox { Name = "_cbLeft", Width = 110, Text = _tool.LeftOperand?.ToString() };
            _cbRight = new ComboBox { Name = "_cbRight", Width = 110, Text = _tool.RightOperand?.ToString() };
            _cbLeft.Items.AddRange(operands);
            _cbRight.Items.AddRange(operands);
            _operationSelector = new OperationSelector<CompareOperationsProvider>(_tool.Operation);
            _btnOk = new Button { Name = "_btnOk", Text = "OK", Width = 60 };
            _btnCancel = new Button { Name = "_btnCancel", Text = "Cancel", Width = 60 };
            _btnOk.Click += BtnOkClick;
            _btnCancel.Click += (s, e) => CloseEditor();
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Name = "_pnlEntry" };
            panel.Controls.AddRange(new Control[] { _cbLeft, _operationSelector, _cbRight, _btnOk, _btnCancel });
            Controls.Add(panel);
            Size = new System.Drawing.Size(380, 64);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            var name = new CompareOperationsProvider().GetOperationNameFromLexem(_operationSelector.Operation);
            var st = new ScanToolSimpleCondition { Operation = _operationSelector.Operation };
            if (!st.SetToolFromString(_cbLeft.Text + " " + name + " " + _cbRight.Text))
            {
                MessageBox.Show(this, "Pick a series or type a number in quotes ('5') on each side.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Validate(st))
                return;
            // The comparison first, so that reading the text back keeps a cross's bar count.
            _tool.Operation = st.Operation;
            _tool.ToolString = st.ToolString;
            UpdateLastSelectedScanTool(_tool);
            RaiseReloadRequired(this);
        }
    }
}
