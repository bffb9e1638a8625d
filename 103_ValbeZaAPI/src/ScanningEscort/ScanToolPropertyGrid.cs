using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// The grid that shows the settings of the block that is selected now.
    /// </summary>
    internal class ScanToolPropertyGrid : AlroniaPropertyGrid
    {
        /// <summary>
        /// Shows the tool's settings, read-only unless editing is allowed; the grid that holds the tool is kept.
        /// </summary>
        public void SetCurrentTool(DataGridView dgv, ScanTool tool, bool isAllowEdit)
        {
            ScanTool = tool;
            DataGridView = dgv;
            Enabled = isAllowEdit;
            SelectedObject = tool;
        }

        [Browsable(false)]
        public ScanTool ScanTool { get; private set; }

        [Browsable(false)]
        public DataGridView DataGridView { get; private set; }
    }
}
