using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Panel that is displayed in the valbeza main status bar.
    /// </summary>
    internal sealed partial class ZendaRiaStatusPanel : NStatusBarPanel
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public ZendaRiaStatusPanel()
        {
            // Builds the panel by adding a single ZendaRiaStatusControl, which the status bar
            // later finds by interface.
            InitializeComponent();
        }
        #endregion
    }
}
