/*
 * Shows a message above an image loaded from a URL and reports the user's answer through the
 * hosting window's DialogResult. OK sets it to true, while No and Cancel both run BtnNoClick and
 * set it to false. OnLoad makes OK the host's accept button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.MetnorneTix5
{
    internal class CtrWorkspacePreview : AlroniaBaseUserControl
    {
        #region Internal Constructor

        internal CtrWorkspacePreview(string msg, string previewUrl)
        {
            InitializeComponent();

            lblPreview.Text = msg;
            // PictureBox.Load fetches the image synchronously, so a slow URL delays the
            // constructor and a failing one throws out of it.
            pbPreview.Load(previewUrl);
        }

        #endregion


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Pressing Enter in the host clicks OK, which sets DialogResult to true.
            WindowControlHost.AcceptButton = btnOK;
        }

        #region Private Methods

        private void BtnOkClick(object sender, EventArgs e)
        {
            WindowControlHost.DialogResult = true;
        }

        private void BtnNoClick(object sender, EventArgs e)
        {
            // Wired to both btnNo and btnCancel, so those two buttons give the same false result.
            WindowControlHost.DialogResult = false;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrWorkspacePreview));
            this.btnOK = new Nevron.UI.WinForm.Controls.NButton();
            this.btnCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.btnNo = new Nevron.UI.WinForm.Controls.NButton();
            this.lblPreview = new System.Windows.Forms.Label();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.btnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnNoClick);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            this.btnNo.Click += new System.EventHandler(this.BtnNoClick);
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.Name = "lblPreview";
            // 
            // pbPreview
            // 
            resources.ApplyResources(this.pbPreview, "pbPreview");
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.TabStop = false;
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnPanel
            // 
            resources.ApplyResources(this.btnPanel, "btnPanel");
            this.btnPanel.Controls.Add(this.pnlButtons, 1, 0);
            this.btnPanel.Name = "btnPanel";
            // 
            // CtrWorkspacePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.btnPanel);
            this.Controls.Add(this.lblPreview);
            this.Name = "CtrWorkspacePreview";
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.btnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NButton btnOK;
        private Nevron.UI.WinForm.Controls.NButton btnCancel;
        private Nevron.UI.WinForm.Controls.NButton btnNo;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.TableLayoutPanel btnPanel;

        #endregion
    }
}
