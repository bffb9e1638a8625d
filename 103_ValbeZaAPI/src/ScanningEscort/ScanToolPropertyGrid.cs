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
        /// Does nothing here, so ScanTool and DataGridView are never set by this method.
        /// </summary>
        public void SetCurrentTool(DataGridView dgv, ScanTool tool, bool isAllowEdit) {}

        [Browsable(false)]
        public ScanTool ScanTool { get; }

        [Browsable(false)]
        public DataGridView DataGridView { get; }
    }
}
