using System.ComponentModel;
using ValbeZa.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class MessageStatusPanel
    {
        private void InitializeComponent()
        {
            components = new Container();
            alroniaTimer = new AlroniaTimer(components);
            // alroniaTimer
            alroniaTimer.Interval = 500;
            // MessageStatusPanel
            Width = 100;
        }
    }
}
