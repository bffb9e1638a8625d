// Stand-in: the native dialog host (NativeDLLCommandMLY runs a .mly form of the native layout engine) is not
// rebuilt. Its dialogs answer Cancel, so the package update dialog skips the versions it lists.
using System.Windows.Forms;

namespace ValbeZa.Core.Packages
{
    internal static class LayoutManager
    {
        public static string[] NativeDLLCommandMLY(string modal, string topMost, string args)
        {
            return new[] { ((int)DialogResult.Cancel).ToString() };
        }
    }
}
