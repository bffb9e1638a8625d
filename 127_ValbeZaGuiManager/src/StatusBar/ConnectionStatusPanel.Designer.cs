using System.ComponentModel;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class ConnectionStatusPanel
    {
        private void InitializeComponent()
        {
            components = new Container();
            // ConnectionStatusPanel
            // At least 120 wide, wider as the connections' names need.
            MinimumSize = new System.Drawing.Size(120, 0);
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        }
    }
}
