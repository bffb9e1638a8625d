using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A tool strip button bound to an object (an account connection's button holds the connection), with the state
    /// and highlight colour its owner sets.
    /// </summary>
    public class ToolStripButtonColored : ToolStripButton
    {
        public object Object { get; set; }

        public ToolStripMenuItemsState StateMain { get; set; }

        public Color ItemHighlightColor { get; set; }
    }

    /// <summary>
    /// The state a coloured tool strip button shows.
    /// </summary>
    public enum ToolStripMenuItemsState
    {
        Default
    }
}
