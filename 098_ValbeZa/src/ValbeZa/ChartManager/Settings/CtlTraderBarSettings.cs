/*
 * Shows a TraderBarSettings object in a property grid with three buttons that restore, save or
 * clone it. Settings reads back whatever the grid currently holds, so after Clone the Restore and
 * Save buttons act on the copy, not on the object passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.ChartManager.Settings
{
    public class CtlTraderBarSettings : AlroniaBaseUserControl
    {
        private IContainer components;
        private NButton btnRestore;
        private NButton btnSave;
        private NButton btnClone;
        private AlroniaPropertyGrid propertyGrid;

        public CtlTraderBarSettings(TraderBarSettings settings)
        {
            InitializeComponent();
            SetSettings(settings);
        }

        private void SetSettings(TraderBarSettings settings) { propertyGrid.SelectedObject = settings; }

        protected override void OnFirstTimeShow(EventArgs e)
        {
            base.OnFirstTimeShow(e);
        }

        public TraderBarSettings Settings => propertyGrid.SelectedObject as TraderBarSettings;

        private void RestoreSettings_Click(object sender, EventArgs e)
        {
            Settings.Restore();
        }

        private void SaveSettings_Click(object sender, EventArgs e)
        {
            Settings.Save();
        }

        private void CloneSettings_Click(object sender, EventArgs e)
        {
          propertyGrid.SelectedObject = Settings.Clone();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added later dock first, so Restore lands at the very bottom, Save and Clone
        /// stack above it, and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            btnRestore = new NButton();
            btnSave = new NButton();
            btnClone = new NButton();
            propertyGrid = new AlroniaPropertyGrid();
            SuspendLayout();

            btnRestore.Dock = DockStyle.Bottom;
            btnRestore.Click += RestoreSettings_Click;

            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += SaveSettings_Click;

            btnClone.Dock = DockStyle.Bottom;
            btnClone.Click += CloneSettings_Click;

            propertyGrid.Dock = DockStyle.Fill;

            Controls.Add(propertyGrid);
            Controls.Add(btnClone);
            Controls.Add(btnSave);
            Controls.Add(btnRestore);

            ResumeLayout(false);
        }

    }
}
