using System.Windows.Forms;

namespace GridLoadersAlt
{
    /// <summary>
    /// The place of the calendar grid that is shown: one grid at a time fills it.
    /// </summary>
    internal sealed class GridLoadPanel : Panel
    {
        public GridLoadPanel()
        {
            Dock = DockStyle.Fill;
        }

        public void ShowGrid(Control grid)
        {
            SuspendLayout();
            Controls.Clear();
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            ResumeLayout();
        }
    }
}
