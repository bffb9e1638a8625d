using System.Windows.Forms;

namespace Posting
{
    /// <summary>
    /// The window in which the user edits a post before it is sent; the networks' posting is emptied, so
    /// nothing opens it.
    /// </summary>
    internal class PostComposer : Form
    {
    }
}
