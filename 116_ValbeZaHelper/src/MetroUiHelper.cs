using System.Windows.Forms;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The flat ("metro") look of the program's own dialogs: flat buttons throughout the control tree.
    /// </summary>
    public static class MetroUiHelper
    {
        public static void SetMetroStyle(Control control)
        {
            foreach (Control child in control.Controls)
            {
                var button = child as ButtonBase;
                if (button != null)
                    button.FlatStyle = FlatStyle.Flat;
                SetMetroStyle(child);
            }
        }
    }
}
