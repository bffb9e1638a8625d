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

