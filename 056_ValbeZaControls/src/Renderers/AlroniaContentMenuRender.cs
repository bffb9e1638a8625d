using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls.DataGridViewContextMenu;

namespace ValbeZa.Controls.Renderers
{
    /// <summary>
    /// Draws a grid's context menu in the grid's font and draws a line under each item that ends a group.
    /// </summary>
    public class AlroniaContentMenuRender : ToolStripProfessionalRenderer
    {
        private readonly DataGridView _grid;

        public AlroniaContentMenuRender(DataGridView grid)
        {
            _grid = grid;
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextFont = new Font(_grid.Font, e.TextFont.Style);
            base.OnRenderItemText(e);
            if (e.Item.EndGroup)
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, e.Item.Height - 1, e.Item.Width, e.Item.Height - 1);
        }
    }
}
