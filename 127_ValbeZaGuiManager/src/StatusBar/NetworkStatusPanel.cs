/*
 * A status-bar panel holding a single NetworkStatusControl that fills it; showing or hiding the
 * panel also switches the control's own display flag, which gates its redraws.
 */
using System.ComponentModel;
using System.Linq;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class NetworkStatusPanel : NStatusBarPanel
    {
        #region members
        private System.ComponentModel.IContainer components = null;
        #endregion members

        #region constructor
        public NetworkStatusPanel(AlroniaStatusBar statusBar)
        {
            InitializeComponent();
            Layouts.Add(new NetworkStatusControl(statusBar) { Dock = System.Windows.Forms.DockStyle.Fill });
        }
        #endregion constructor

        #region public methods

        /// <summary>
        /// Displays the Status Bar
        /// </summary>
        public void ShowNetworkStatus()
        {
            Show();
            // FirstOrDefault with ?. makes this do nothing if the layouts hold no such control.
            Layouts.OfType<NetworkStatusControl>().FirstOrDefault()?.ShowNetworkStatus();
        }

        /// <summary>
        /// Hides the Status Bar
        /// </summary>
        public void HideNetworkStatus()
        {
            // The control stops redrawing before the panel itself is hidden.
            Layouts.OfType<NetworkStatusControl>().FirstOrDefault()?.HideNetworkStatus();
            Hide();
        }
        #endregion public methods

        #region OnClosing

        /// <summary>
        /// Cleans any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion OnClosing
    }
}
