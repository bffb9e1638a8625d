using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Status bar panel that hosts one AdControlsContainer over its whole area. The width starts at
    /// 200 and is recomputed on every SetAds call.
    /// </summary>
    internal sealed class AdsStatusBarPanel : Nevron.UI.WinForm.Controls.NStatusBarPanel
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// Exposed so SetAds can find the panel that hosts it among the status bar panels, by
        /// reference.
        /// </summary>
        public AdControlsContainer ControlContainer { get; }
        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="statusBar">Reference to the status bar that hosts the panel</param>
        public AdsStatusBarPanel(AlroniaStatusBar statusBar) : base()
        {
            DoubleBuffered = true;
            ControlContainer = new AdControlsContainer(statusBar);


            base.DesignerEnabled = false;
            base.Width = 200;


            ControlContainer.Dock = DockStyle.Fill;

            base.Layouts.Add(ControlContainer);
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
