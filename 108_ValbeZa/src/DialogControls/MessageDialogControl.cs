/*
 * Message dialog control with three buttons, a message label, an icon, and a content panel that
 * holds a button table; its constructor themes the control from the application palette. The
 * colours are looked up before InitializeComponent runs and applied after it, so they replace any
 * colours set while the components are built.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
using CurrencyFactorUpdates;
using MetnorneTixSettings;

namespace DialogControls
{
    internal class MessageDialogControl : AlroniaBaseUserControl
    {
        // Definice komponenty
        private System.ComponentModel.IContainer components = null;

        private Nevron.UI.WinForm.Controls.NButton firstButton;
        private Nevron.UI.WinForm.Controls.NButton secondButton;
        private Nevron.UI.WinForm.Controls.NButton thirdButton;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.PictureBox iconPictureBox;

        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.TableLayoutPanel buttonLayoutPanel;

        internal MessageDialogControl(string url, string version)
        {
            // Text and background colours are fetched from the palette by these keys.
            var forecolor = MT5Colors.AppColors.Color("WPF_TXT");
            var backcolor = MT5Colors.AppColors.Color("WPF_BG");

            this.InitializeComponent();

            this.BackColor = backcolor;
            this.ForeColor = forecolor;
        }
        protected override void OnLoad(System.EventArgs e)
        {
        }
        private void OnButtonClick(object sender, System.EventArgs e)
        {
        }
        private void OnLinkClick(object sender, System.EventArgs e)
        {
        }

        #region Components Disposing

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
        #endregion
    }

}
