/*
 * A status-bar panel that, after building its designer components, creates the
 * ConnectControlsContainer for the given status bar and exposes it through a read-only property;
 * Dispose releases the designer components.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class ConnectionStatusPanel : Nevron.UI.WinForm.Controls.NStatusBarPanel
    {
        #region member
        private System.ComponentModel.IContainer components = null;
        #endregion member

        #region public properties
        /// <summary>
        /// Assigned only in the constructor, so the panel keeps the same container for its whole
        /// lifetime.
        /// </summary>
        public ConnectControlsContainer ConnectionControlContainer { get; }
        #endregion public properties

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectionStatusPanel(AlroniaStatusBar statusBar)
        {
            InitializeComponent();
            this.ConnectionControlContainer = new ConnectControlsContainer(statusBar);
        }
        #endregion constructor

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
