/*
 * Strategy counterpart of the convert dialog, keeping its state in a ConvertStrategyParameters
 * object. Typing a name updates Parameters.Name and re-runs validation. The "..." button converts
 * the file at the typed path and stores the result as Script. OK passes the name and Script to
 * CreateStrategy, then builds and closes with DialogResult.OK. The event handlers are wired in the
 * constructor after InitializeComponent, because the controls only exist from that point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.GUI.StrategyWizard
{
    /// <summary>
    /// Dialog that turns a script file into a new strategy: write it into the project, then build
    /// the project.
    /// </summary>
    public partial class ConvertControl : AlroniaBaseUserControl
    {
        private readonly ICore _core;
        private readonly IUserProject _project;
        private IContainer components = null;
        private NButton btnOpenFile;
        private NTextBox txtName;
        private NTextBox txtScript;
        private AlroniaButton btnOK;
        private AlroniaButton btnCancel;

        public ConvertControl(IUserProject project, ICore core)
        {
            _project = project;
            _core = core;

            InitializeComponent();

            txtName.TextChanged += txtName_TextChanged;
            btnOK.Click += btnOK_Click;
            btnOpenFile.Click += btnOpenFile_Click;
        }

        /// <summary>
        /// Syncs the name into Parameters and sets OK's state before the first keystroke, then
        /// hands focus to the name box.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ((ConvertStrategyParameters) Parameters).Name = txtName.Text;
            btnOK.Enabled = ValidateInput();
            base.OnLoad(e);

            txtName.Focus();
        }

        /// <summary>
        /// Three gates: a non-blank trimmed name, Helper.ValidName on it (" _s1 " passes once
        /// trimmed, "a-b" fails on the dash), and a non-blank path box. The converted Script itself
        /// is not inspected.
        /// </summary>
        private bool ValidateInput()
        {
            if (!txtName.Text.Trim().Any())
                return false;

            if (Helper.ValidName(txtName.Text.Trim()) == false)
                return false;

            if (txtScript.Text.Trim().Any() == false)
                return false;


            return true;
        }

        public IWizardParameters GetParameters()
        {
            return Parameters;
        }

        /// <summary>
        /// Runs on every keystroke, so Parameters.Name always mirrors the untrimmed box text.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            ((ConvertStrategyParameters) Parameters).Name = txtName.Text;

            btnOK.Enabled = ValidateInput();
        }

        /// <summary>
        /// The file path is read from txtScript, and ReadAllLines throws if that path is missing or
        /// unreadable.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Each click reconverts the file and replaces any earlier Script.
            var sc = new ScriptConverter();
            var content = sc.ConvertToScript(File.ReadAllLines(txtScript.Text));
            ((ConvertStrategyParameters) Parameters).Script = content;

            btnOK.Enabled = ValidateInput();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button is disabled before the project is changed, so it cannot be pressed again
            // while the strategy is created and built.
            btnOK.Enabled = false;



            // The untrimmed name and the stored Script go to the project; the returned value is
            // kept in a local.
            var sut = _project.CreateStrategy(txtName.Text, ((ConvertStrategyParameters)Parameters).Script);

            _core.ApiManager.SciptManager.Build();


            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Same fixed layout as the indicator dialog: two stacked boxes, the browse button beside
        /// the path box, and OK and Cancel on the bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            btnOpenFile = new NButton();
            txtName = new NTextBox();
            txtScript = new NTextBox();
            btnOK = new AlroniaButton();
            btnCancel = new AlroniaButton();
            SuspendLayout();

            txtName.Location = new Point(12, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(360, 20);
            txtName.TabIndex = 0;

            txtScript.Location = new Point(12, 40);
            txtScript.Name = "txtScript";
            txtScript.Size = new Size(360, 20);
            txtScript.TabIndex = 1;

            btnOpenFile.Location = new Point(380, 38);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new Size(75, 23);
            btnOpenFile.TabIndex = 2;
            btnOpenFile.Text = "...";

            btnOK.Location = new Point(299, 76);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";

            btnCancel.Location = new Point(380, 76);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";

            Controls.Add(txtName);
            Controls.Add(txtScript);
            Controls.Add(btnOpenFile);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Name = "ConvertControl";
            Size = new Size(468, 112);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
