/*
 * Shows supplied text above two check boxes and OK/Cancel buttons, and exposes the user's choices
 * as two boolean properties that the hosting form can read after it closes. OnLoad resets both
 * properties to false and wires handlers that keep them equal to the boxes. Ticking "do not show
 * again" also clears the synthetic-orders box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.Controls;

using Nevron.UI.WinForm.Controls;
using ValbeZa.API;

namespace ValbeZa.Tradier
{
    public sealed class CtlTradierAccountConnectionDisclaimer : AlroniaBaseUserControl
    {
        public CtlTradierAccountConnectionDisclaimer([Localizable(true)] System.String text)
        {
            InitializeComponent();

            agenaRichTextBoxText.Text = text;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Both properties are reset on every load, so values set before the control is shown
            // are lost.
            TurnRejectedIntoSyntheticOrders = false;
            DoNotShowAgain = false;

            agenaCheckBoxWhatToDoAboutRejectedNewOrders.CheckedChanged += delegate
            {
                TurnRejectedIntoSyntheticOrders = agenaCheckBoxWhatToDoAboutRejectedNewOrders.Checked;
            };

            agenaCheckBoxDoNotShowAgain.CheckedChanged += delegate
            {
                DoNotShowAgain = agenaCheckBoxDoNotShowAgain.Checked;
                // Unticking a checked box raises that box's own CheckedChanged, which sets
                // TurnRejectedIntoSyntheticOrders back to false.
                if (DoNotShowAgain)
                    agenaCheckBoxWhatToDoAboutRejectedNewOrders.Checked = false;
            };

        }


        public bool TurnRejectedIntoSyntheticOrders { get; set; }

        public bool DoNotShowAgain { get; set; }


        /// <summary>
        /// Closes the hosting form with OK. It needs the control to sit on a form, because
        /// ParentForm is null otherwise.
        /// </summary>
        void NButtonClickHandler(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.OK;
        }

        void LinkImportAccountsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion dispose








        #region Visual Studio Designer

        private IContainer components;
        private Panel panel1;
        private AlroniaCheckBox agenaCheckBoxWhatToDoAboutRejectedNewOrders;
        private AlroniaCheckBox agenaCheckBoxDoNotShowAgain;
        private NButton nButtonOK;
        private NButton nButtonCancel;
        private AlroniaRichTextBox agenaRichTextBoxText;


        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders = new ValbeZa.Controls.AlroniaCheckBox();
            this.agenaCheckBoxDoNotShowAgain = new ValbeZa.Controls.AlroniaCheckBox();
            this.nButtonOK = new Nevron.UI.WinForm.Controls.NButton();
            this.nButtonCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.agenaRichTextBoxText = new ValbeZa.Controls.AlroniaRichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.agenaCheckBoxWhatToDoAboutRejectedNewOrders);
            this.panel1.Controls.Add(this.agenaCheckBoxDoNotShowAgain);
            this.panel1.Controls.Add(this.nButtonOK);
            this.panel1.Controls.Add(this.nButtonCancel);
            this.panel1.Controls.Add(this.agenaRichTextBoxText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 285);
            this.panel1.TabIndex = 0;
            // 
            // agenaCheckBoxWhatToDoAboutRejectedNewOrders
            // 
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.Location = new System.Drawing.Point(23, 209);
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.Name = "agenaCheckBoxWhatToDoAboutRejectedNewOrders";
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.Size = new System.Drawing.Size(486, 22);
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.TabIndex = 6;
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.Text = "Open orders rejected by external data feed have to be added as synthetic";
            this.agenaCheckBoxWhatToDoAboutRejectedNewOrders.UseVisualStyleBackColor = true;
            // 
            // agenaCheckBoxDoNotShowAgain
            // 
            this.agenaCheckBoxDoNotShowAgain.Location = new System.Drawing.Point(23, 181);
            this.agenaCheckBoxDoNotShowAgain.Name = "agenaCheckBoxDoNotShowAgain";
            this.agenaCheckBoxDoNotShowAgain.Size = new System.Drawing.Size(259, 22);
            this.agenaCheckBoxDoNotShowAgain.TabIndex = 5;
            this.agenaCheckBoxDoNotShowAgain.Text = "Do not show again";
            this.agenaCheckBoxDoNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // nButtonOK
            // 
            this.nButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nButtonOK.ButtonStyle = ((Nevron.UI.WinForm.Controls.EButtonStyle)((Nevron.UI.WinForm.Controls.EButtonStyle.ColorFilled | Nevron.UI.WinForm.Controls.EButtonStyle.AeroGlossMask)));
            this.nButtonOK.ColorScheme.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.nButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.nButtonOK.Location = new System.Drawing.Point(438, 242);
            this.nButtonOK.Margins.Bottom = 2;
            this.nButtonOK.Margins.Left = 2;
            this.nButtonOK.Margins.Right = 2;
            this.nButtonOK.Margins.Top = 2;
            this.nButtonOK.Name = "nButtonOK";
            this.nButtonOK.Size = new System.Drawing.Size(70, 31);
            this.nButtonOK.TabIndex = 3;
            this.nButtonOK.Text = "OK";
            // 
            // nButtonCancel
            // 
            this.nButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nButtonCancel.ButtonStyle = ((Nevron.UI.WinForm.Controls.EButtonStyle)((Nevron.UI.WinForm.Controls.EButtonStyle.ColorFilled | Nevron.UI.WinForm.Controls.EButtonStyle.AeroGlossMask)));
            this.nButtonCancel.ColorScheme.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.nButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nButtonCancel.Location = new System.Drawing.Point(356, 242);
            this.nButtonCancel.Margins.Bottom = 2;
            this.nButtonCancel.Margins.Left = 2;
            this.nButtonCancel.Margins.Right = 2;
            this.nButtonCancel.Margins.Top = 2;
            this.nButtonCancel.Name = "nButtonCancel";
            this.nButtonCancel.Size = new System.Drawing.Size(70, 31);
            this.nButtonCancel.TabIndex = 4;
            this.nButtonCancel.Text = "Cancel";
            // 
            // agenaRichTextBoxText
            // 
            this.agenaRichTextBoxText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.agenaRichTextBoxText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.agenaRichTextBoxText.Location = new System.Drawing.Point(13, 13);
            this.agenaRichTextBoxText.Name = "agenaRichTextBoxText";
            this.agenaRichTextBoxText.Size = new System.Drawing.Size(496, 162);
            this.agenaRichTextBoxText.TabIndex = 2;
            this.agenaRichTextBoxText.Text = "";
            // 
            // CtlTradierAccountConnectionDisclaimer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "CtlTradierAccountConnectionDisclaimer";
            this.Size = new System.Drawing.Size(530, 285);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Visual Studio Designer
    }
}
