using System.ComponentModel;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class NetworkStatusPanel
    {
        private void InitializeComponent()
        {
            components = new Container();
            // NetworkStatusPanel
            Width = 120;
            Visible = false;
        }
    }
}
