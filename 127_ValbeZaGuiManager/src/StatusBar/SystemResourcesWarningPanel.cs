using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Controls;

using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Status bar panel that warns about system resources, keeping the log level and message it was
    /// last given.
    /// </summary>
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
        /// Takes the level and message for the warning; callers get a bool back.
        /// </summary>
        public bool ShowWarning(InfoLogLevel logLevel, String message)
        {
            return true;
        }



        protected override void Dispose(bool disposing)
        {

        }

        private void InitializeComponent()
        {
        }
    }
}
