/*
 * Asks for an account password in a user control. The title shows "Test" or "Live" from a
 * constructor flag, and a given password is prefilled. The controls are built in OnLoad, not in
 * the constructor, so the control fields stay null until the control loads. OK and Cancel close
 * the hosting form by setting its DialogResult: OK rejects a blank entry, and Cancel asks for
 * confirmation first.
 */
#nullable enable

#region

using System;
using System.Windows.Forms;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;
using Nevron.GraphicsCore;
using Nevron.UI;
using ContentAlignment = System.Drawing.ContentAlignment;

#endregion

namespace PluginDialogs
{
    internal sealed class ParameterDialog : AlroniaBaseUserControl
    {
        private readonly ICore core;
        private readonly string initialPassword;
        private readonly bool isTestAccount;

        private System.ComponentModel.IContainer components;
        private Label titleLabel;
        private Label hintLabel;
        private AlroniaTextBox passwordTextBox;
        private NButton cancelButton;
        private NButton okButton;

        public ParameterDialog(ICore core, string password, bool isTestAccount)
        {
            this.core = core;
            initialPassword = password;
            this.isTestAccount = isTestAccount;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitializeComponent must run before the prefill below, because passwordTextBox does
            // not exist until this call.
            InitializeComponent();

            // A null, empty or whitespace-only password is not copied into the box, so the box
            // keeps its empty DefaultText.
            if (!string.IsNullOrWhiteSpace(initialPassword))
            {
                passwordTextBox.Value = initialPassword;
            }
        }

        private void OnCancelClick(object? sender, EventArgs e)
        {
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Exit parameter configuration?", "Spread Settings", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None);
            // Yes closes the host form as Cancel, while No leaves the dialog open.
            bool cancel = dialogResult == DialogResult.No;
            if (!cancel)
            {
                // This needs a hosting form, because ParentForm is dereferenced directly.
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        }

        private void OnOkClick(object? sender, EventArgs e)
        {
            // A null value counts as empty, so an empty or whitespace entry shows a message and
            // the form stays open.
            string text = passwordTextBox.Value ?? "";

            if (string.IsNullOrWhiteSpace(text))
            {
                System.Windows.Forms.MessageBox.Show("Password cannot be empty.");
                return;
            }

            ParentForm.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PadTop = 5;
            PadLeft = 5;
            PadRight = 5;
            PadBottom = 5;
            
            titleLabel = new Label();
            titleLabel.SetBounds(0, 15, 460, 18);
            System.Drawing.Font font = GraphicElement.BaseFont(UiGraphics.DefaultContentFontFamilyName);
            titleLabel.Font = new System.Drawing.Font(font.FontFamily, 8.25f, FontStyle.Regular);
            titleLabel.Text = isTestAccount
                ? "Test Account Password:"
                : "Live Account Password:";
            titleLabel.TextAlign = ContentAlignment.BottomLeft;
            Controls.Add(titleLabel);
            hintLabel = new Label();
            hintLabel.SetBounds(5, 45, 344, 40);
            hintLabel.Font = new System.Drawing.Font(font.FontFamily, 8.25f, FontStyle.Regular);
            hintLabel.Text = "Password for authentication. NOT used for trading - read-only data feed only.";
            hintLabel.TextAlign = ContentAlignment.TopLeft;
            Controls.Add(hintLabel);
            
            passwordTextBox = new AlroniaTextBox();
            passwordTextBox.SetBounds(5, 90, 290, 24);
            passwordTextBox.PasswordChar = '•';
            passwordTextBox.AutoSize = true;
            passwordTextBox.DefaultText = "";
            passwordTextBox.MaximumSize = new Nevron.GraphicsCore.NSize(0.0, 21.0);
            passwordTextBox.MinimumSize = new Nevron.GraphicsCore.NSize(0.0, 21.0);
            passwordTextBox.StateCommon.Border.Color1 = System.Drawing.Color.LightGray;
            Controls.Add(passwordTextBox);
            cancelButton = new NButton();
            cancelButton.SetBounds(5, 130, 161, 40);
            cancelButton.Font = new System.Drawing.Font(font.FontFamily, 8.25f, FontStyle.Regular);
            cancelButton.Text = "Cancel";
            cancelButton.Click += OnCancelClick;
            Controls.Add(cancelButton);
            okButton = new NButton();
            okButton.SetBounds(5, 180, 161, 40);
            okButton.Font = new System.Drawing.Font(font.FontFamily, 8.25f, FontStyle.Regular);
            okButton.Text = "OK";
            okButton.Click += OnOkClick;
            Controls.Add(okButton);
        }
    }
}
