/*
 * Shows a 24-pixel download icon in the status bar that stays hidden until SetNewVersionAvailable
 * stores a callback and tooltip text and makes the panel visible. Clicking the icon runs the
 * stored callback, and ResetNewVersionAvailable clears both and hides the panel again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed class NewVersionAvailablePanel : NStatusBarPanel
    {
        /// <summary>
        /// Callback run when the icon is clicked; null while no new version is offered.
        /// </summary>
        private Action action;
        private IContainer components;
        private PictureBox pictureBox;
        private ToolTip toolTip;

        #region Constructors

        public NewVersionAvailablePanel()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Public Methods

        public void SetNewVersionAvailable(string description, Action action)
        {
            this.action = action;
            toolTip.SetToolTip(pictureBox, description);
            Visible = true;
        }

        public void ResetNewVersionAvailable()
        {
            action = null;
            toolTip.SetToolTip(pictureBox, null);
            Visible = false;
        }

        #endregion Public Methods

        #region Private Methods

        private void pictureBox_Click(object sender, EventArgs e)
        {
            // Does nothing after ResetNewVersionAvailable or when a null action was passed in.
            action?.Invoke();
        }

        private void InitializeComponent()
        {
            components = new Container();
            pictureBox = new PictureBox();
            toolTip = new ToolTip(components);
            // pictureBox
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox.Image = Resources.Img_Download;
            pictureBox.Cursor = Cursors.Hand;
            pictureBox.Click += pictureBox_Click;
            // NewVersionAvailablePanel
            Layouts.Add(pictureBox);
            Width = 24;
            Visible = false;
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Protected Methods
    }
}
