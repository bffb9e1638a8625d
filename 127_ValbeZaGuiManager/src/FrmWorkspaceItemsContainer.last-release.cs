/*
 * Form that hosts workspace items on top of EducationalBaseForm; HighlightWindow reads true
 * whatever is assigned, AttachItem takes no action, and command keys go straight to the base
 * form's handling.
 */
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.API;

namespace ValbeZa.GuiManager
{
    public partial class FrmWorkspaceItemsContainer : EducationalBaseForm
    {
        private bool _highlightWindow;

        #region Activate the Window

        /// <summary>
        /// The getter ignores any assigned value and reports true.
        /// </summary>
        public bool HighlightWindow
        {
            get
            {
                return true;
            }

            set
            {
                // no-op
            }
        }

        #endregion


        /// <summary>
        /// Called with an item plus its caption, description and icon index; the body leaves the
        /// form unchanged.
        /// </summary>
        public virtual void AttachItem(IWorkspaceItem item, string caption, string description, int iconIndex)
        {
            // no-op
        }

        /// <summary>
        /// Passes command keys on to the base key processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
