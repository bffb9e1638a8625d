using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.GuiManager
{
    internal static class ControlCollectionExtensions
    {
        /// <summary>
        /// Whether the collection holds a control of the type; with recursive, in the children too.
        /// </summary>
        public static bool ContainsByType<T>(this Control.ControlCollection controls, bool recursive) where T : Control
        {
            return controls.OfType<T>().Any() || (recursive && controls.Cast<Control>().Any(c => c.Controls.ContainsByType<T>(true)));
        }
    }
}
