using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class SystemStatusControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusBarLayout = new FlowLayoutPanel();
            captionLabel = new Label();
            statusLabel = new Label();
            statusToolTip = new ToolTip(components);
            systemErrorCheckTimer = new Timer(components);
            statusBarLayout.SuspendLayout();
            SuspendLayout();
            // captionLabel
            captionLabel.AutoSize = true;
            captionLabel.Margin = new Padding(3, 3, 0, 0);
            captionLabel.Text = "System:";
            // statusLabel
            statusLabel.AutoSize = true;
            statusLabel.Margin = new Padding(3, 3, 3, 0);
            statusLabel.Text = "OK";
            // statusBarLayout
            statusBarLayout.Dock = DockStyle.Fill;
            statusBarLayout.WrapContents = false;
            statusBarLayout.Controls.Add(captionLabel);
            statusBarLayout.Controls.Add(statusLabel);
            // systemErrorCheckTimer
            systemErrorCheckTimer.Interval = 1000;
            systemErrorCheckTimer.Enabled = true;
            systemErrorCheckTimer.Tick += systemErrorCheckTimer_Tick;
            // SystemStatusControl
            Controls.Add(statusBarLayout);
            statusBarLayout.ResumeLayout(false);
            statusBarLayout.PerformLayout();
            ResumeLayout(false);
        }
    }
}
