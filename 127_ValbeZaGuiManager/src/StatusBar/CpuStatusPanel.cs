using System.Linq;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Panel that is displayed in the valbeza main status bar.
    /// </summary>
    internal sealed partial class CpuStatusPanel : NStatusBarPanel
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public CpuStatusPanel(AlroniaStatusBar statusBar)
        {
            InitializeComponent();

            Controls.Add(new CpuStatusControl(statusBar));

            // Outside debug mode the whole panel starts hidden, even after the inner control is
            // shown.
            if (!System.Diagnostics.Debugger.IsAttached)
                this.Visible = false;
        }
        #endregion

        /// <summary>
        /// Shows the cpu status panel
        /// </summary>
        public void ShowCpuStatus()
        {
            // Does nothing if the panel holds no CpuStatusControl, since the null-conditional call
            // skips it.
            Controls.OfType<CpuStatusControl>().FirstOrDefault()?.ShowCpuStatus();
        }

        /// <summary>
        /// Hides the cpu device status panel
        /// </summary>
        public void HideCpuStatus()
        {
            Controls.OfType<CpuStatusControl>().FirstOrDefault()?.HideCpuStatus();
        }
    }
}
