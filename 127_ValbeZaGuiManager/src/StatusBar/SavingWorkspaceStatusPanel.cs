/*
 * Status bar panel showing a folder-save icon while a workspace is being saved. SavingWorkspace
 * maps straight onto the panel's visibility, which starts as false.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ValbeZa.Controls;

using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;

namespace ValbeZa.GuiManager.StatusBar
{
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

        /// <summary>
        /// Reading tells whether the icon is shown, and setting true or false shows or hides the
        /// panel directly, with no state of its own.
        /// </summary>
        public bool SavingWorkspace { get { return Visible; } set { Visible = value; } }

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent()
        {
            components = new Container();
            pictureBox = new PictureBox();
            // pictureBox
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.Image = Resources.Img_Folder_save;
            // SavingWorkspaceStatusPanel
            Layouts.Add(pictureBox);
            Width = 24;
            Visible = false;
        }

        #endregion Private Methods
    }
}
