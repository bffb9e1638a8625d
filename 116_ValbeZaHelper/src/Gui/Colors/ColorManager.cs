using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Helper.Gui.Colors;

/// <summary>
/// The program's colour scheme: whether one is applied, which one is current, and its dark or light
/// colours on the program-wide palette.
/// </summary>
public static class ColorManager
{
    public static bool IsApplyColorScheme { get; set; }

    public static string CurrentColorSchemeID { get; set; }

    public static void SetColorManager(bool isDark)
    {
        NUIManager.Palette.ControlBackColor = isDark ? Color.FromArgb(45, 45, 48) : SystemColors.Control;
        NUIManager.Palette.ControlForeColor = isDark ? Color.WhiteSmoke : SystemColors.ControlText;
        NUIManager.Palette.Control = NUIManager.Palette.ControlBackColor;
    }
}
