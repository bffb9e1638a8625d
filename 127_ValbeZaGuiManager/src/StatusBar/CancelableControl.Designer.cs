using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class CancelableControl
    {
        private IContainer components = null;
        public Label TaskLabel;
        private NWaitingBar waitingBar;
        public NButton CancelButton;

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            components = new Container();
            TaskLabel = new Label();
            waitingBar = new NWaitingBar();
            CancelButton = new NButton();
            SuspendLayout();
            // TaskLabel
            TaskLabel.AutoSize = true;
            TaskLabel.Dock = DockStyle.Left;
            TaskLabel.Visible = false;
            // waitingBar
            waitingBar.Dock = DockStyle.Fill;
            // CancelButton
            CancelButton.Dock = DockStyle.Right;
            CancelButton.Text = "Cancel";
            CancelButton.Visible = false;
            // CancelableControl
            Controls.Add(waitingBar);
            Controls.Add(CancelButton);
            Controls.Add(TaskLabel);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
