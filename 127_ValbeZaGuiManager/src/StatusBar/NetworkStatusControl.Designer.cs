using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class NetworkStatusControl
    {
        private void InitializeComponent()
        {
            components = new Container();
            statusBarLayout = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0), Visible = false };
            captionLabel = new Label { AutoSize = true, Margin = new Padding(2, 3, 2, 0), Text = "Ping:" };
            durationLabel = new Label { AutoSize = true, Margin = new Padding(2, 3, 2, 0), Text = "-" };
            statusToolTip = new ToolTip(components);
            networkStatusCheckTimer = new Timer(components) { Interval = 5000 };
            networkStatusCheckTimer.Tick += networkStatusCheckTimer_Tick;
            statusBarLayout.Controls.Add(captionLabel);
            statusBarLayout.Controls.Add(durationLabel);
            Controls.Add(statusBarLayout);
            Name = "NetworkStatusControl";
        }
    }
}
