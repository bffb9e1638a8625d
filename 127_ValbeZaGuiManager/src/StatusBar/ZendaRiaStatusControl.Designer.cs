using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Control that is displayed inside the ZendaRiaStatusPanel.
    /// </summary>
    internal sealed partial class ZendaRiaStatusControl
    {
        private IContainer components = null;
        private Label lbZendaRiaStatus;
        private FlowLayoutPanel flowLayoutPanel;
        private ToolTip toolTip;
        private Label lbWebinarStatus;
        private PictureBox pbZendaRiaStatus;
        private PictureBox pbWebinarStatus;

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
            lbZendaRiaStatus = new Label();
            flowLayoutPanel = new FlowLayoutPanel();
            toolTip = new ToolTip(components);
            lbWebinarStatus = new Label();
            pbZendaRiaStatus = new PictureBox();
            pbWebinarStatus = new PictureBox();
            ((ISupportInitialize)pbZendaRiaStatus).BeginInit();
            ((ISupportInitialize)pbWebinarStatus).BeginInit();
            flowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // pbZendaRiaStatus
            pbZendaRiaStatus.Size = new Size(12, 12);
            pbZendaRiaStatus.Margin = new Padding(3, 4, 0, 3);
            // lbZendaRiaStatus
            lbZendaRiaStatus.AutoSize = true;
            lbZendaRiaStatus.Margin = new Padding(3, 3, 3, 0);
            // pbWebinarStatus
            pbWebinarStatus.Size = new Size(12, 12);
            pbWebinarStatus.Margin = new Padding(3, 4, 0, 3);
            pbWebinarStatus.Visible = false;
            // lbWebinarStatus
            lbWebinarStatus.AutoSize = true;
            lbWebinarStatus.Margin = new Padding(3, 3, 3, 0);
            lbWebinarStatus.Visible = false;
            // flowLayoutPanel
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.Dock = DockStyle.Fill;
            flowLayoutPanel.WrapContents = false;
            flowLayoutPanel.Controls.Add(pbZendaRiaStatus);
            flowLayoutPanel.Controls.Add(lbZendaRiaStatus);
            flowLayoutPanel.Controls.Add(pbWebinarStatus);
            flowLayoutPanel.Controls.Add(lbWebinarStatus);
            // ZendaRiaStatusControl
            AutoSize = true;
            Controls.Add(flowLayoutPanel);
            ((ISupportInitialize)pbZendaRiaStatus).EndInit();
            ((ISupportInitialize)pbWebinarStatus).EndInit();
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
