using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The split container of panes that can be shown or hidden (news list and message, linked
    /// chart and its list).
    /// </summary>
    public class AlroniaShowHideSplitContainer : SplitContainer
    {
    }
}
