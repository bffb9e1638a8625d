/*
 * Shows a read-only message with an OK button. On request it adds a "Do not show again" check box
 * whose state is saved as a workspace setting on every change. The middle table row stays zero
 * high until the check box is added, and the control can grow taller to fit the message text.
 */
using System;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class CtrMessageBox : AlroniaBaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private Nevron.UI.WinForm.Controls.NButton buttonOk;
        private Nevron.UI.WinForm.Controls.NTextBox textBoxMessage;

        public CtrMessageBox(string message, bool adjustSizeToContent = false, bool showDoNotShowAgain = false)
        {
            InitializeComponent();

            textBoxMessage.Text = message;

            if (showDoNotShowAgain)
            {
                var checkBoxDoNotShowAgain = new System.Windows.Forms.CheckBox
                {
                    AutoSize = true,
                    Margin = new System.Windows.Forms.Padding(3, 3, 3, 0),
                    Name = "checkBoxDoNotShowAgain",
                    Padding = new System.Windows.Forms.Padding(1),
                    TabIndex = 1,
                    Text = "Do not show again",
                    UseVisualStyleBackColor = true
                };
                checkBoxDoNotShowAgain.CheckedChanged += OnDoNotShowAgainChanged;

                layoutPanel.Controls.Add(checkBoxDoNotShowAgain, 0, 1);
                // InitializeComponent gives row 1 a height of 0, so the row is set to 28 to make
                // the check box visible.
                layoutPanel.RowStyles[1].Height = 28;
            }

            // Sizing runs last, after any check box row has been added.
            if (adjustSizeToContent)
                AdjustSizeToContent();
        }

        private void AdjustSizeToContent()
        {
            var textSize = TextRenderer.MeasureText(textBoxMessage.Text, textBoxMessage.Font,
                new System.Drawing.Size(textBoxMessage.Width, int.MaxValue), TextFormatFlags.WordBreak);

            // The control only ever grows. If the wrapped text needs 120 pixels and the box shows
            // 86, Height rises by 34; a shorter text leaves the size as it is.
            var missingHeight = textSize.Height - textBoxMessage.ClientSize.Height;
            if (missingHeight > 0)
                Height += missingHeight;
        }

        private void SaveDoNotShowAgain(bool doNotShowAgain)
        {
            // The flag is saved as its string form, "True" or "False".
            Core.File.SaveSettingForCurrentWorkspaceUser(Core.WorkspaceName, Constants.DoNotUserDialogWhenClosingFileNameWithExtension, doNotShowAgain.ToString());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Focus starts on OK, whose DialogResult is OK.
            ActiveControl = buttonOk;
        }

        private void OnDoNotShowAgainChanged(object sender, EventArgs e)
        {
            SaveDoNotShowAgain(((CheckBox) sender).Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxMessage = new Nevron.UI.WinForm.Controls.NTextBox();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOk = new Nevron.UI.WinForm.Controls.NButton();

            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).BeginInit();

            this.SuspendLayout();

            // layoutPanel
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.Controls.Add(this.textBoxMessage, 0, 0);
            this.layoutPanel.Controls.Add(this.buttonOk, 0, 2);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.layoutPanel.Size = new System.Drawing.Size(400, 126);
            this.layoutPanel.TabIndex = 0;

            // textBoxMessage
            this.textBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMessage.Location = new System.Drawing.Point(3, 3);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(394, 86);
            this.textBoxMessage.TabIndex = 0;

            // buttonOk
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOk.ButtonDisplayMode = Nevron.UI.WinForm.Controls.NButtonDisplayMode.ImageAndText;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.ImageAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            this.buttonOk.Location = new System.Drawing.Point(162, 97);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.TextAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;

            // this
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutPanel);
            this.Name = "CtrMessageBox";

            this.Size = new System.Drawing.Size(392, 90);

            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonOk)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
