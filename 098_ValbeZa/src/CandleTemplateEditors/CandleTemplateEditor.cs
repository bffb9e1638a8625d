using System.Windows.Forms;
using ValbeZa.ChartManager;

namespace CandleTemplateEditors
{
    /// <summary>
    /// Edits a candle template (its tick and border colours, widths and distances) in a property grid.
    /// </summary>
    internal class CandleTemplateEditor : UserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };

        public CandleTemplateEditor()
        {
            Controls.Add(grid);
        }

        public CandleTemplate Template
        {
            get { return grid.SelectedObject as CandleTemplate; }
            set { grid.SelectedObject = value; }
        }
    }
}
