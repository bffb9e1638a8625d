/*
 * A small modal dialog that asks for a setup name. Setup exposes the text box contents, and either
 * the OK/Cancel buttons or Enter/Escape typed in the box set DialogResult and close the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValmeTor.PreferenceManager
{
    public class CopySetupNameForm : NForm
    {
        private IContainer components;
        private NTextBox textBox1;
        private NButton btnOk;
        private NButton btnCancel;

        public string Setup => textBox1.Text;

        public CopySetupNameForm()
        {
            InitializeComponent();

            textBox1.KeyPress += CheckForENterAndEscape;
        }

        private void CheckForENterAndEscape(object sender, KeyPressEventArgs e)
        {
            // Char 13 is the carriage return that Enter sends, so pressing Enter in the box
            // accepts the dialog just as the OK button does, and char 27 (Escape) below cancels
            // it.
            if (e.KeyChar == (char)13)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            if (e.KeyChar == (char)27)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textBox1 = new NTextBox();
            btnOk = new NButton();
            btnCancel = new NButton();
            SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Location = new Point(12, 12);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(260, 20);
            textBox1.TabIndex = 0;
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(116, 44);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(197, 44);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // CopySetupNameForm
            // 
            ClientSize = new Size(284, 79);
            Controls.Add(textBox1);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CopySetupNameForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Copy Setup";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
