/*
 * Text column whose constructor accepts an ICore and otherwise keeps the base
 * DataGridViewTextBoxColumn defaults.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
namespace Columns.Core
{
    #region Column Editors
    #region CoreTextColumn Class

    internal sealed class CoreTextColumn : DataGridViewTextBoxColumn
    {
        public CoreTextColumn(ICore core)
        {
        }
    }
    #endregion
    #endregion

}
