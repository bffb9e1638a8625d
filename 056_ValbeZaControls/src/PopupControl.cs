using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The container a pop-up shows: it holds the pop-up's content control.
    /// </summary>
    public class PopupControl : UserControl
    {
    }
}
