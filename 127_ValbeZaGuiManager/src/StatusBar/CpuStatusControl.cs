using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Control that is displayed inside the CpuStatusPanel.
    /// </summary>
    internal sealed partial class CpuStatusControl : StatusBarControlBase
    {
        private readonly AlroniaStatusBar _statusBar;

        public CpuStatusControl(AlroniaStatusBar statusBar)
        {
            InitializeComponent();

            _statusBar = statusBar;

            // Starts hidden with the timer off; the control stays idle until ShowCpuStatus is
            // called.
            HideCpuStatus();
        }

        public void ShowCpuStatus()
        {
            Show();
            // The timer ticks every 1000 ms only while the control is shown.
            cpuUtilizationTimer.Enabled = true;
        }

        /// <summary>
        /// Hides this control and any additional states
        /// </summary>
        public void HideCpuStatus()
        {
            // Stops the timer before hiding so no tick runs for a hidden control.
            cpuUtilizationTimer.Enabled = false;

            Hide();
        }

        private void cpuUtilizationTimer_Tick(object sender, EventArgs e)
        {
        }
    }
}
