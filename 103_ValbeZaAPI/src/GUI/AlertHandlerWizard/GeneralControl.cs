/*
 * Edits an alert handler's name and description inside a parent dialog and publishes the result as
 * an AlertHandlerParameters in the control's Tag. OnLoad seeds defaults when Tag holds nothing
 * usable. OK, or Enter outside a multiline text box, validates and closes the parent with OK,
 * while Cancel closes it with Cancel. Callers read the outcome through GetParameters.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;
using Label = System.Windows.Forms.Label;

namespace ValbeZa.API.GUI.AlertHandlerWizard
{
    public partial class GeneralControl : AlroniaBaseUserControl
    {
        private readonly ICore _core;

        private System.ComponentModel.IContainer components;
        private Label lblName;
        private Label lblDescription;
        private NTextBox txtName;
        private NTextBox txtDescription;
        private System.Windows.Forms.Panel pnlButtons;
        protected AlroniaButton btnCancel;
        protected AlroniaButton btnOK;

        public GeneralControl(ICore core)
        {
            InitializeComponent();
            _core = core;

            btnCancel.Click += btnCancel_Click;
            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// Defaults are applied only when Tag holds no IWizardParameters, so an object set before
        /// loading is kept, though its values are not copied into the text boxes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (GetParameters() == null)
            {
                AlertHandlerParameters parms = new AlertHandlerParameters();
                parms.Name = "Entry";
                parms.Description = "Entry System";
                Tag = parms;

                txtName.Text = parms.Name;
                txtDescription.Text = parms.Description;
            }

            Validate();
        }

        public IWizardParameters GetParameters()
        {
            return Tag as IWizardParameters;
        }

        #region Ereignisse

        /// <summary>
        /// Builds a fresh object and assigns Tag only on success, so an empty name shows a message
        /// box and leaves Tag unchanged; an empty description is accepted.
        /// </summary>
        private bool GetAndValidateParameters()
        {
            AlertHandlerParameters parameters = new AlertHandlerParameters();

            // Validate Parameters
            if (txtName.Text.Length == 0)
            {
                Log.MessageBox(Language.T("Bitte The Entry System un System Description fill in."), Language.T("Missing values"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            parameters.Name = txtName.Text;
            parameters.Description = txtDescription.Text;

            Tag = parameters;
            return true;
        }

        /// <summary>
        /// The parent's DialogResult is set only after validation succeeds, so with an empty name
        /// the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (GetAndValidateParameters())
            {
                ParentForm.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Masking with Keys.KeyCode drops modifiers, so Shift+Enter counts too. Enter goes to the
        /// OK path unless the focused control is a multiline NTextBox, where the base handling
        /// keeps it; returning true marks the key handled.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter &&
                (!(ActiveControl is NTextBox) || (ActiveControl as NTextBox).Multiline == false))
            {
                btnOK_Click(this, null);
                return true;
            }

            return base.ProcessDialogKey(keyData);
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
