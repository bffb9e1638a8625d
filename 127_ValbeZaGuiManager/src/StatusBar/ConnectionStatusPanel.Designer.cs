using System.ComponentModel;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class ConnectionStatusPanel
    {
        private void InitializeComponent()
        {
            components = new Container();
            // ConnectionStatusPanel
            Width = 120;
        }
    }
}
