using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    public partial class TabChartGroup
    {
        private System.ComponentModel.IContainer components;
        private NTabControl tabControl1;
        private Label WatermarkText;
        private ContextMenuStrip tabContextMenu;
        private ToolStripMenuItem AutoSynchronizeMenuItem;
        private ToolStripMenuItem addTabWithInstrumentToolStripMenuItem;

        /// <summary>
        /// The tabs (one chart list each) fill the group; the watermark text stands over them when
        /// shown. The tabs' menu adds a tab of another instrument and switches auto synchronizing.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl1 = new NTabControl();
            WatermarkText = new Label();
            tabContextMenu = new ContextMenuStrip(components);
            AutoSynchronizeMenuItem = new ToolStripMenuItem();
            addTabWithInstrumentToolStripMenuItem = new ToolStripMenuItem();
            SuspendLayout();

            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            tabControl1.ContextMenuStrip = tabContextMenu;

            WatermarkText.AutoSize = true;
            WatermarkText.Name = "WatermarkText";
            WatermarkText.Visible = false;

            AutoSynchronizeMenuItem.Name = "AutoSynchronizeMenuItem";
            AutoSynchronizeMenuItem.Text = "Auto synchronize";
            AutoSynchronizeMenuItem.CheckOnClick = true;
            addTabWithInstrumentToolStripMenuItem.Name = "addTabWithInstrumentToolStripMenuItem";
            addTabWithInstrumentToolStripMenuItem.Text = "Add tab with instrument...";
            tabContextMenu.Items.AddRange(new ToolStripItem[] { addTabWithInstrumentToolStripMenuItem, AutoSynchronizeMenuItem });

            Controls.Add(WatermarkText);
            Controls.Add(tabControl1);
            Name = "TabChartGroup";
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
