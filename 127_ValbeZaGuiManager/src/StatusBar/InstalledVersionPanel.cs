using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Fixed 180-wide panel hosting an InstalledVersionControl that fills it.
    /// </summary>
    internal sealed class InstalledVersionPanel : Nevron.UI.WinForm.Controls.NStatusBarPanel
    {
        #region Components
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        public InstalledVersionPanel()
        {
            DoubleBuffered = true;

            // The control receives this panel as its owner.
            var controlContainer = new InstalledVersionControl(this);
            controlContainer.Dock = DockStyle.Fill;

            DesignerEnabled = false;
            Width = 180;
            controlContainer.Dock = DockStyle.Fill;

            Layouts.Add(controlContainer);
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Method raised when configuration is changed and the version label should be updated
        /// </summary>
        public void ConfigurationChanged()
        {
            // Forwards to the hosted control, which does its own UI-thread marshalling. Does
            // nothing if the layouts no longer hold it.
            Layouts.OfType<InstalledVersionControl>().FirstOrDefault()?.ConfigurationChanged();
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the objects that were used to paint the panel
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
