using System.ComponentModel;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Panel that is displayed in the valbeza main status bar.
    /// </summary>
    internal sealed partial class SystemStatusPanel
    {
        private IContainer components = null;
        private SystemStatusControl _control;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            _control = new SystemStatusControl();
            _control.Dock = System.Windows.Forms.DockStyle.Fill;
            Layouts.Add(_control);
            Width = 120;
        }
    }
}
