using System.ComponentModel;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class CancelableProgressBar
    {
        private IContainer components = null;

        private void InitializeComponent()
        {
            components = new Container();
            Visible = false;
            Width = 250;
        }
    }
}
