/*
 * Dialog that turns a script file into a new indicator. The name box and the path box feed
 * ValidateInput, which enables OK. The "..." button reads the file at the typed path, passes its
 * lines to ScriptConverter and stores the result as Script in the shared Parameters object. Name
 * edits are copied into the same object as they happen. OK creates the indicator from the box's
 * name and the stored Script, builds through the core's script manager, then closes with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.GUI.IndicatorWizard
{
    /// <summary>
    /// Indicator version of the convert dialog, writing the script into the project's indicators
    /// rather than its strategies.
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
        /// Copies the name into Parameters before any TextChanged has fired, so Parameters and the
        /// box agree from the start. OK's initial state is also set here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ((ConvertIndicatorParameters) Parameters).Name = txtName.Text;
            btnOK.Enabled = ValidateInput();
            base.OnLoad(e);

            txtName.Focus();
        }

        /// <summary>
        /// Requires a non-blank trimmed name that passes Helper.ValidName (letter or underscore
        /// first, then letters, digits or underscores, plus the code provider check), and a
        /// non-blank path box. For example "2ma" fails and "my_ind" passes. Only the path text is
        /// checked here, not the stored Script.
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

        /// <summary>
        /// Returns the same object the handlers write into, so the caller sees the latest Name and
        /// Script.
        /// </summary>
        public IWizardParameters GetParameters()
        {
            return Parameters;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            ((ConvertIndicatorParameters) Parameters).Name = txtName.Text;
            
            btnOK.Enabled = ValidateInput();
        }

        /// <summary>
        /// Converts the script file named in txtScript; ReadAllLines throws when that path does not
        /// exist.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var sc = new ScriptConverter();
            var content = sc.ConvertToScript(File.ReadAllLines(txtScript.Text));
            ((ConvertIndicatorParameters)Parameters).Script = content;

            btnOK.Enabled = ValidateInput();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;



            // The name is passed untrimmed, as typed, although validation used the trimmed text.
            var sut = _project.CreateIndicator(txtName.Text, ((ConvertIndicatorParameters)Parameters).Script);

            // The build runs only after the indicator has been written into the project.
            _core.ApiManager.SciptManager.Build();

            
            // DialogResult is set before Close so the caller reads OK once the dialog ends.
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
        /// Fixed layout: name box at y 12, path box at y 40 with "..." beside it, OK and Cancel at
        /// y 76. Tab order runs name, path, browse, OK, Cancel.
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
