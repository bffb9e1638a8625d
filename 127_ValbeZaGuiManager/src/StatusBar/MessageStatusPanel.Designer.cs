using System.ComponentModel;
using ValbeZa.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class MessageStatusPanel
    {
        private System.Windows.Forms.Label messageLabel;

        private void InitializeComponent()
        {
            components = new Container();
            alroniaTimer = new AlroniaTimer(components);
            // alroniaTimer
            alroniaTimer.Interval = 500;
            alroniaTimer.Enabled = true;
            alroniaTimer.Start();
            // messageLabel
            messageLabel = new System.Windows.Forms.Label { Dock = System.Windows.Forms.DockStyle.Fill, AutoEllipsis = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            messageLabel.DoubleClick += (sender, e) => ProcessMouseDoubleClick();
            Layouts.Add(messageLabel);
            // MessageStatusPanel
            Width = 100;
        }
    }
}
