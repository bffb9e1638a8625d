using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A toolbar command made as the copy of another (its text, image, tag and grouping), through the non-public
    /// constructor NevronReflectionExtensions.PerformCloneNCommand calls.
    /// </summary>
    public class Toolbar : ToolbarCommand
    {
        private Toolbar(ToolbarCommand from)
            : base(from.Properties)
        {
        }
    }
}
