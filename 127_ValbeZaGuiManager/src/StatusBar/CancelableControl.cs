/*
 * Builds the cancelable status control: a docked task label, a waiting bar and a hidden Cancel
 * button.
 */
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class CancelableControl : StatusBarControlBase
    {
        #region Constructor
        public CancelableControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
