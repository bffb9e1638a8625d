/*
 * Status bar panel with an alert icon. ShowWarning makes the icon visible, puts the message in its
 * tooltip and keeps the level and message in fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Controls;

using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed class SystemResourcesWarningPanel : NStatusBarPanel
    {
        private InfoLogLevel logLevel;
        private String logMessage;
        private IContainer components;
        private PictureBox pictureBox;
        private ToolTip toolTip;


        public SystemResourcesWarningPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Always returns true. A later call replaces the stored level, message and tooltip, and
        /// nothing in this class hides the panel again.
        /// </summary>
        public bool ShowWarning(InfoLogLevel logLevel, String message)
        {
            this.logLevel = logLevel;
            this.logMessage = message;
            this.toolTip.SetToolTip(this.pictureBox, message);
            this.Visible = true;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pictureBox = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            // pictureBox
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox.Image = Resources.Img_Alert;
            // SystemResourcesWarningPanel
            this.Layouts.Add(this.pictureBox);
            this.Width = 24;
        }
    }
}
