/*
 * Lets the user edit a session name in a text box on a hosting form. When the control loads, the
 * box is filled from SessionName. OK copies the text back into SessionName and closes the form.
 * SessionName can only be set from inside the control, so callers read it after the form closes.
 */
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValmeTor.PreferenceManager
{
    public class CtlAnalyzerSessionName
    : AlroniaBaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private TextBox txtSessionName;
        private string m_SessionName;

        public CtlAnalyzerSessionName()
        : base()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the base load. A null SessionName shows as an empty box.
            txtSessionName.Text = SessionName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SessionName = txtSessionName.Text;
            // Needs the control to sit on a form, because ParentForm is null otherwise.
            this.ParentForm.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }

        private void txtSessionName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Stays null until OK is clicked, unless it is set from inside the control.
        /// </summary>
        public string SessionName
        {
            get => m_SessionName;
            private set => m_SessionName = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.txtSessionName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(113, 33);
            this.btnOK.Margin = new System.Windows.Forms.Padding(5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtSessionName
            // 
            this.txtSessionName.Location = new System.Drawing.Point(11, 5);
            this.txtSessionName.Margin = new System.Windows.Forms.Padding(4);
            this.txtSessionName.Name = "txtSessionName";
            this.txtSessionName.Size = new System.Drawing.Size(308, 24);
            this.txtSessionName.TabIndex = 3;
            this.txtSessionName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSessionName_KeyPress);
            // 
            // CtlAnalyzerSessionName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSessionName);
            this.Name = "CtlAnalyzerSessionName";
            this.Size = new System.Drawing.Size(337, 72);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
