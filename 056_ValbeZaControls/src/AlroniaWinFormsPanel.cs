/*
 * A plain WinForms Panel in the ValbeZa controls namespace, adding nothing.
 */
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    #region AlroniaWinFormsPanel

    public class AlroniaWinFormsPanel : Panel
    {
    }

    #endregion
}
