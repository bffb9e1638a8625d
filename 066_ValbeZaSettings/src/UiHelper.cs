using System.Windows.Forms;

namespace ValbeZa.Settings
{
    internal static class UiHelper
    {
        public static DialogResult ShowYesNoBox(string text, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, icon);
        }
    }
}
