using System.Drawing;
using System.Windows.Forms;

namespace PluginDialogs
{
    /// <summary>The fonts the plug-in's dialogs draw their texts with.</summary>
    internal static class UiGraphics
    {
        /// <summary>The family of the system's dialog font.</summary>
        public static string DefaultContentFontFamilyName => SystemFonts.MessageBoxFont.FontFamily.Name;
    }

    internal static class GraphicElement
    {
        /// <summary>The family's font at the dialogs' base size.</summary>
        public static Font BaseFont(string familyName) => new Font(familyName, 8.25f, FontStyle.Regular);
    }
}

namespace ValbeZa.UserControl
{
    /// <summary>The plug-in's message boxes, shown over the program's main window.</summary>
    internal static class MessageBox
    {
        public static DialogResult Show(string text) => Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(ValbeZa.Plugins.CoreInstanse.Current?.GuiManager?.MainWindow, text, caption, buttons, icon);
        }
    }
}
