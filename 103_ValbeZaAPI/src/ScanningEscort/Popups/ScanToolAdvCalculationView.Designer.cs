using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.API.ScanningEscort.Popups
{
    internal partial class ScanToolAdvCalculationView
    {
        private Panel _pnlEditor;
        private FlowLayoutPanel _pnlButtons;
        private Button _btnOk;
        private Button _btnCancel;

        /// <summary>
        /// The calculation's lines (the tools view) above, OK and Cancel below.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlEditor = new Panel();
            _pnlButtons = new FlowLayoutPanel();
            _btnOk = new Button();
            _btnCancel = new Button();
            SuspendLayout();
            // _pnlEditor
            _pnlEditor.Dock = DockStyle.Fill;
            _pnlEditor.Name = "_pnlEditor";
            // _btnOk
            _btnOk.Name = "_btnOk";
            _btnOk.Text = "OK";
            _btnOk.Click += BtnOkClick;
            // _btnCancel
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.Click += btnCancel_Click;
            // _pnlButtons
            _pnlButtons.Dock = DockStyle.Bottom;
            _pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            _pnlButtons.Height = 32;
            _pnlButtons.Name = "_pnlButtons";
            _pnlButtons.Controls.Add(_btnCancel);
            _pnlButtons.Controls.Add(_btnOk);
            // ScanToolAdvCalculationView
            Controls.Add(_pnlEditor);
            Controls.Add(_pnlButtons);
            Name = "ScanToolAdvCalculationView";
            Size = new System.Drawing.Size(560, 320);
            ResumeLayout(false);
        }

        /// <summary>
        /// A calculation of the lines' lexems.
        /// </summary>
        private ScanToolAdvCalculation GenerateScanTool()
        {
            return new ScanToolAdvCalculation(_dgvEditProxy.GenerateLexems()) { RoundToTickSize = _tool.RoundToTickSize };
        }
    }
}
