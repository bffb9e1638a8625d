/*
 * A sealed Nevron list view that acts as a reference panel. It takes the select-reference dialog
 * at construction and answers IReferencePanel's AddReference. It also overrides visibility changes
 * and has a resize handler for the list.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace ValbeZa.API
{
    public sealed class COMReferencePanel : Nevron.UI.WinForm.Controls.NListView, IReferencePanel
    {
        private readonly ISelectReferenceDialog selectDialog;
        private bool isRegResultVisible;

        public COMReferencePanel(ISelectReferenceDialog selectDialog)
        {
        }

        #region IReferencePanel Members

        public void AddReference()
        {
        }

        #endregion

        protected override void OnVisibleChanged(EventArgs e)
        {
        }

        private void InitializeComponent()
        {
        }

        private void _ReferenceListview_Resize(object sender, EventArgs e)
        {
        }
    }
}
