/*
 * Edits DOM settings in a property grid shown as a modal pane. The grid works on a clone of
 * DOMSettings.Current, so nothing changes until Save or OK makes the edited copy Current, saves it
 * and refreshes the pad. Cancel only closes the host form. Reset calls InitDefaultSettings and
 * reloads a fresh clone without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ValbeZa.Controls;
using ValbeZa.DOM;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace DomSettingsDialog
{
    internal class DomSettingsControl : AlroniaBaseUserControl
    {
        #region Designer Controls
        private System.ComponentModel.IContainer components;
        private AlroniaPropertyGrid apgDOMSettings;
        private NButton btnSaveConfiguration;
        private NButton btnResetConfiguration;
        private NButton btnOk;
        private NButton btnCancel;
        #endregion

        private readonly DomTradingPad _domManager;

        /// <summary>
        /// Returns the live Current object, not the grid's copy.
        /// </summary>
        public DOMSettings Shared { get { return DOMSettings.Current; } } 

        public DomSettingsControl(DomTradingPad domManager)
        {
            InitializeComponent();
            btnSaveConfiguration.Click += btnSaveConfiguration_Click;
            btnResetConfiguration.Click += btnResetConfiguration_Click;
            Text = "DOM Settings";
            Size = new Size(400, 800);

            _domManager = domManager;
        }

        protected override void OnLoad(EventArgs e)
        {
            btnCancel.Click += btnCancel_Click;
            btnOk.Click     += btnOk_Click;
            // Editing a clone keeps Current untouched if the user cancels.
            apgDOMSettings.SelectedObject = DOMSettings.Current.Clone();
            base.OnLoad(e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveConfiguration();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>The result and closing of the window the panel is shown in.</summary>
        private DialogResult DialogResult
        {
            // Sets the result on the host form and does nothing when the panel is not inside a
            // form.
            set { var form = FindForm(); if (form != null) form.DialogResult = value; }
        }

        private void Close()
        {
            FindForm()?.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SaveConfiguration()
        {
            // After this, the grid's SelectedObject is Current itself, so later edits in the grid
            // change Current directly until the next save or reset.
            DOMSettings.Current = (DOMSettings)apgDOMSettings.SelectedObject;
            DOMSettings.Current.Save();
            _domManager.RefreshShared();
        }

        private void btnSaveConfiguration_Click(object sender, EventArgs e)
        {
            SaveConfiguration();
        }

        private void btnResetConfiguration_Click(object sender, EventArgs e)
        {
            DOMSettings.InitDefaultSettings();
            apgDOMSettings.SelectedObject = DOMSettings.Current.Clone();
        }

        protected override void Dispose(bool disposing)
        {
            if (components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.apgDOMSettings = new AlroniaPropertyGrid();
            this.btnSaveConfiguration = new NButton();
            this.btnResetConfiguration = new NButton();
            this.btnOk = new NButton();
            this.btnCancel = new NButton();
            this.SuspendLayout();
            // 
            // apgDOMSettings
            // 
            this.apgDOMSettings.Dock = DockStyle.Fill;
            this.apgDOMSettings.Name = "apgDOMSettings";
            // 
            // btnSaveConfiguration
            // 
            this.btnSaveConfiguration.Dock = DockStyle.Bottom;
            this.btnSaveConfiguration.Name = "btnSaveConfiguration";
            this.btnSaveConfiguration.Text = "Save";
            // 
            // btnResetConfiguration
            // 
            this.btnResetConfiguration.Dock = DockStyle.Bottom;
            this.btnResetConfiguration.Name = "btnResetConfiguration";
            this.btnResetConfiguration.Text = "Reset";
            // 
            // btnOk
            // 
            this.btnOk.Dock = DockStyle.Bottom;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = DockStyle.Bottom;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // DomSettingsControl
            // 
            this.Controls.Add(this.apgDOMSettings);
            this.Controls.Add(this.btnSaveConfiguration);
            this.Controls.Add(this.btnResetConfiguration);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "DomSettingsControl";
            this.ResumeLayout(false);
        }
    }
}
