using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static partial class GUIHelper
    {
        /// <summary>
        /// Asks a yes/no question over the main window: the title heads the text, the yes button carries the button text.
        /// </summary>
        public static DialogResult DisplayQuestionDialog(string title, string content, string yesButtonText, string caption)
        {
            return MessageBox.Show(CoreInstanse.Current?.GuiManager?.MainWindow, $"{title}\r\n\r\n{content}\r\n\r\n{yesButtonText}?", caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the text in a message box; the task completes when the user closes it.
        /// </summary>
        public static Task DisplayTextAsMessageBox(string caption, string text)
        {
            MessageBox.Show(CoreInstanse.Current?.GuiManager?.MainWindow, text, caption);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows the control in a modal window with the title over the main window, sized to the control.
        /// </summary>
        public static DialogResult ShowModal(ICore core, Control control, string title)
        {
            using (Form form = new Form { Text = title, StartPosition = FormStartPosition.CenterParent, ClientSize = control.Size, ShowInTaskbar = false }) {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                return form.ShowDialog(core?.GuiManager?.MainWindow);
            }
        }
    }
}
