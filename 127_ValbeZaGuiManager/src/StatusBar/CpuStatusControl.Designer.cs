using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Control that is displayed inside the CpuStatusPanel.
    /// </summary>
    internal sealed partial class CpuStatusControl
    {
        private IContainer components = null;
        private Label lbCpuCaption;
        private Timer cpuUtilizationTimer;
        private FlowLayoutPanel flowLayoutPanel;
        private ToolTip toolTip;
        private Label lbCpuUtilization;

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
            lbCpuCaption = new Label();
            cpuUtilizationTimer = new Timer(components);
            flowLayoutPanel = new FlowLayoutPanel();
            toolTip = new ToolTip(components);
            lbCpuUtilization = new Label();
            flowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // lbCpuCaption
            lbCpuCaption.AutoSize = true;
            lbCpuCaption.Margin = new Padding(3, 3, 0, 0);
            lbCpuCaption.Text = "CPU:";
            // cpuUtilizationTimer
            cpuUtilizationTimer.Interval = 1000;
            cpuUtilizationTimer.Tick += cpuUtilizationTimer_Tick;
            // lbCpuUtilization
            lbCpuUtilization.AutoSize = true;
            lbCpuUtilization.Margin = new Padding(3, 3, 3, 0);
            // flowLayoutPanel
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.Dock = DockStyle.Fill;
            flowLayoutPanel.WrapContents = false;
            flowLayoutPanel.Controls.Add(lbCpuCaption);
            flowLayoutPanel.Controls.Add(lbCpuUtilization);
            // CpuStatusControl
            AutoSize = true;
            Controls.Add(flowLayoutPanel);
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
