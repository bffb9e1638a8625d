using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Defines a column which wants to cache the context menu items for performance reasons
    /// </summary>
    public interface IColumnContextMenuProvider : IColumn
    {
        /// <summary>
        /// Items are cached for reuse. Every created item must be handed back through
        /// ReleaseMenuItem.
        /// </summary>
        ToolStripMenuItem CreateMenuItem();
        void ReleaseMenuItem(ToolStripMenuItem menuItem);
    }
}
