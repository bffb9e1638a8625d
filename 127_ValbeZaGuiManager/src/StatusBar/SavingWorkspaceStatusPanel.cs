using System.ComponentModel;
using System.Windows.Forms;

using ValbeZa.Controls;

using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Status bar panel that shows, through its picture box, that the workspace is being saved.
    /// </summary>
    internal sealed class SavingWorkspaceStatusPanel : NStatusBarPanel
    {
        private IContainer components;
        private PictureBox pictureBox;

        #region Constructors

        public SavingWorkspaceStatusPanel()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        public bool SavingWorkspace { get { return true; } set { } }

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {

        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent()
        {
        }

        #endregion Private Methods
    }
}
