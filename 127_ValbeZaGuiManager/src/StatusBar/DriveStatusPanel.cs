using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager.StatusBar
{

    /// <summary>
    /// Panel that shows the HDD activity
    /// </summary>
    internal sealed class DriveStatusPanel : Nevron.UI.WinForm.Controls.NStatusBarPanel
    {
        #region Components
        /// <summary>
        /// Panel hosting a DriveStatusControl. The indicator stays hidden until ShowHddStatus is
        /// called.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construction
        /// <summary>
        /// Public constructor that intializes the panel.
        /// </summary>
        /// <param name="statusBar">Reference to the AlroniaStatusBar</param>
        public DriveStatusPanel(AlroniaStatusBar statusBar)
            : base()
        {
            AlroniaDoubleBufferHelper.SetDoubleBuffered(this);
            var controlContainer = new DriveStatusControl(statusBar);

            base.DesignerEnabled = false;
            // Initial width only. The hosted control fills whatever width the panel has.
            base.Width = 200;


            controlContainer.Dock = DockStyle.Fill;

            base.Layouts.Add(controlContainer);
        }
        #endregion
  
        #region Public methods

        /// <summary>
        /// Method that affects the visibility of the read and write
        /// hdd status
        /// </summary>
        public void ShowHddStatus()
        {
            // Forwards to the hosted control. Does nothing if the layouts no longer hold one.
            base.Layouts.OfType<DriveStatusControl>().FirstOrDefault()?.ShowHddStatus();
        }

        /// <summary>
        /// Method that affects the visibility of the read and write
        /// hdd status
        /// </summary>
        public void HideHddStatus()
        {            
            // Forwards to the hosted control. Does nothing if the layouts no longer hold one.
            base.Layouts.OfType<DriveStatusControl>().FirstOrDefault()?.HideHddStatus();
        }

        /// <summary>
        /// Shows the panel with the read and write hdd status
        /// </summary>
        public void ShowDriveStatus()
        {
            Visible = true;
            ShowHddStatus();
        }

        /// <summary>
        /// Hides the hdd status; the hidden panel takes no room in the status bar
        /// </summary>
        public void HideDriveStatus()
        {
            HideHddStatus();
            Visible = false;
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the objects that were used to properly render the HDD status panel
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null for both labels unregisters them from FileSystemHelper, so activity is no
                // longer reported to controls being disposed.
                FileSystemHelper.SetFileStreamNotifier(null, null);

                if (components != null)
                {
                    components.Dispose();
                }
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
