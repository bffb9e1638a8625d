using System.Windows.Forms;

namespace ValbeZa.CoreComponents.LogViewer
{
    internal static class AlroniaMessageBox
    {
        /// <summary>
        /// Asks for a confirmation of the warning that the name stands for.
        /// </summary>
        public static DialogResult Show(string text, string caption, string warningName)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
