/*
 * A WinForms Panel that takes the select-reference dialog at construction and implements the
 * IReferencePanel contract.
 */
#region

using System.Windows.Forms;

#endregion

namespace ValbeZa.API
{
    public class AssemblyReferencePanel : Panel, IReferencePanel
    {
        public AssemblyReferencePanel(ISelectReferenceDialog selectDialog)
        {
        }

        #region IReferencePanel Members

        public void AddReference()
        {
        }

        #endregion
    }
}
