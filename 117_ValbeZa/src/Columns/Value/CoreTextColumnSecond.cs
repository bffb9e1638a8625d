/*
 * Text column whose constructor accepts an ICore and otherwise keeps the base
 * DataGridViewTextBoxColumn defaults.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
namespace Columns.Value
{
    #region Column Editors
    #region CoreTextColumnSecond Class

    internal sealed class CoreTextColumnSecond : DataGridViewTextBoxColumn
    {
        public CoreTextColumnSecond(ICore core)
        {
        }
    }
    #endregion
    #endregion

}
