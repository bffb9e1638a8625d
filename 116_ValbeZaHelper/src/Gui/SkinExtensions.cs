using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Helper.Gui;

/// <summary>
/// Tells black images and dark palettes that a dark skin would hide, and makes palettes for them.
/// </summary>
public static class SkinExtensions
{
    private static bool IsDarkSkin =>
        Document.DefaultSkinEntryName != null && Document.DefaultSkinEntryName.ToLower().Contains("dark");

    /// <summary>
    /// True on a dark skin when every visible pixel of the image is black.
    /// </summary>
    public static bool DarkSkinAndBlackImage(this Image image)
    {
        if (!IsDarkSkin)
            return false;

        using var bitmap = new Bitmap(image);
        for (var x = 0; x < bitmap.Width; x++)
            for (var y = 0; y < bitmap.Height; y++)
                if (bitmap.GetPixel(x, y).A != 0 && !bitmap.GetPixel(x, y).IsBlack())
                    return false;

        return true;
    }

    public static bool DarkSkinAndBlackImage(this NPalette palette) =>
        IsDarkSkin && palette.ControlForeColor.IsBlack();

    public static bool DarkSkinAndDarkColor(this NPalette palette) =>
        IsDarkSkin && palette.ControlForeColor.IsDark();

    /// <summary>
    /// A copy of the palette that draws in white.
    /// </summary>
    public static NPalette WhitelabelOnlyToWhitePalette(this NPalette palette)
    {
        var copy = palette.CreateAViewPalette();
        copy.ControlForeColor = Color.White;
        return copy;
    }

    public static NPalette CreateAViewPalette(this NPalette palette)
    {
        NPalette copy = null;
        NPalette.TransferDefinition(palette, ref copy);
        return copy;
    }
}
