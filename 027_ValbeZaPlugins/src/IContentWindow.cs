using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The window a user control is shown in, as the control sees it: it closes the window and sets
    /// the window's answer.
    /// </summary>
    public interface IContentWindow
    {
        /// <summary>
        /// Whether the content is shown maximized when the window opens again.
        /// </summary>
        bool ShouldMaximizeContent { get; set; }

        DialogResult DialogResult { get; set; }

        void Close();
    }
}
