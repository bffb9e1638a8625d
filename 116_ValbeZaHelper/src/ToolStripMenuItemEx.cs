using System.Windows.Forms;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Menu item carrying a value of its own next to the shown text.
    /// </summary>
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        public string ToolTipValue { get; set; }
    }
}
