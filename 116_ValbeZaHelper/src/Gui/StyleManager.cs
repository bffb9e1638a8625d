/*
 * Applies Nevron skins and keeps the color manager's dark flag in step. The GuiSkin overload loads
 * a skin from embedded text or a file, records its entry name as the document default, adjusts one
 * list-color brush and activates the skin. The parameterless overload and the text overload
 * reapply a skin, and under the dark white-label condition they switch to the embedded dark skin
 * through the GuiSkin overload. The recorded default entry name is the state the overloads share;
 * ResetSkin clears it together with the last palette.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Document = Nevron.UI.WinForm.Controls.Document;

namespace ValbeZa.Helper.Gui;

public static class StyleManager
{
    /// <summary>
    /// True only for one particular operating system user name combined with the white-label flag.
    /// </summary>
    public static bool IsDarkAndWhitelabel => 
        Environment.UserName == "demo_user" && ValbeZa.Plugins.Utils.CompatibilityBinder.IsWhiteLabel;

    /// <summary>
    /// Holds the Gui palette of the last skin set, or the last palette built by
    /// GetCustomPaletteIfNeed.
    /// </summary>
    private static NPalette lastPaletteCreated;

    public static bool SetSkin(GuiSkin guiSkin)
    {
        // Requesting the skin already recorded as default returns false without reloading; after
        // ResetSkin, any skin loads again.
        if (Document.DefaultSkinEntryName == guiSkin.SkinEntryPath)
            return false;

        try
        {
            Stream resourceStream;
            // Embedded skins need non-empty text; empty text is logged and returns false before
            // the default name changes.
            if (guiSkin.IsResource)
            {
                if (string.IsNullOrEmpty(guiSkin.ResourceContent))
                {
                    CoreInstanse.Current.Log.Info(InfoLogLevel.Error, nameof(StyleManager), $@"Error while getting content of '{guiSkin.SkinEntryPath}'");

                    return false;
                }

                resourceStream = CombineString(guiSkin.ResourceContent);
            }
            else
            {
                // Uses the FileStream underneath a StreamReader opened on the path.
                resourceStream = File.OpenText(guiSkin.SkinEntryPath).BaseStream;
            }

            Document.DefaultSkinEntryName = guiSkin.SkinEntryPath;
             
            var skin = Document.SkinManager.LoadSkinFromStream(resourceStream);
             
            // When the Gui palette has a _ListColBackColor brush, its two background colors and
            // its foreground color are copied from the default brush of the !Gui palette of the
            // current Gui skin, before the new skin replaces it.
            if (skin.Palettes["Gui"].Brushes.Contains("_ListColBackColor"))
            {
                skin.Palettes["Gui"].Brushes["_ListColBackColor"].BackgroundColor1 = Document.SkinManager.GetSkin("Gui").Palettes["!Gui"].Brushes.GetDefault().BackgroundColor1;
                skin.Palettes["Gui"].Brushes["_ListColBackColor"].ForegroundColor1 = Document.SkinManager.GetSkin("Gui").Palettes["!Gui"].Brushes.GetDefault().ForegroundColor1;
                skin.Palettes["Gui"].Brushes["_ListColBackColor"].BackgroundColor2 = Document.SkinManager.GetSkin("Gui").Palettes["!Gui"].Brushes.GetDefault().BackgroundColor2;
            }
             
            Document.SkinManager.SetSkin(skin);
             
            lastPaletteCreated = skin.Palettes["Gui"];

            return true;
        } 
        catch
        {
            // Any exception while opening, loading or adjusting the skin becomes false.
            return false;
        }
    }

    /// <summary>
    /// Reapplies the recorded default entry, or DarkSkin.nsk when none is recorded, and always
    /// returns true. Both values of whitelabelOnly take the same steps.
    /// </summary>
    public static bool SetSkin(bool whitelabelOnly = true)
    {
        Document.SkinManager.SetSkin(Document.DefaultSkinEntryName ?? "DarkSkin.nsk");
        if (whitelabelOnly)
        {
            // Under the dark white-label condition the embedded dark skin is applied, whatever
            // that call returns.
            if (IsDarkAndWhitelabel)
            {
                SetSkin(new GuiSkin("Resources.DarkSkin.nsk"));
                return true;
            }
            // The dark flag comes from the entry name: DarkSkin.nsk lowercases to darkskin.nsk,
            // contains "dark" and passes true, while a null name passes false.
            if (Colors.ColorManager.IsApplyColorScheme)
                Colors.ColorManager.SetColorManager(Document.DefaultSkinEntryName != null &&
                          Document.DefaultSkinEntryName.ToLower().Contains("dark"));
        } else
        {
            if (IsDarkAndWhitelabel)
            {
                SetSkin(new GuiSkin("Resources.DarkSkin.nsk"));
                return true;
            }
            if (Colors.ColorManager.IsApplyColorScheme)
                Colors.ColorManager.SetColorManager(Document.DefaultSkinEntryName != null &&
                                Document.DefaultSkinEntryName.ToLower().Contains("dark"));
        }

        return true;
    }

    /// <summary>
    /// Empty text returns false; otherwise the text is loaded and the method returns true. Both
    /// whitelabelOnly branches take the same steps.
    /// </summary>
    public static bool SetSkin(string skinContent, bool whitelabelOnly = true)
    {
        if (string.IsNullOrEmpty(skinContent))
            return false;
         
        Document.SkinManager.LoadSkin(skinContent);

        if (whitelabelOnly)
        {
            if (IsDarkAndWhitelabel)
            {
                SetSkin(new GuiSkin("Resources.DarkSkin.nsk"));
                return true;
            }
            // The dark flag is true when the current scheme id does not parse as a Guid or equals
            // the default scheme's id, so only a parsed non-default scheme passes false.
            if (Colors.ColorManager.IsApplyColorScheme)
                Colors.ColorManager.SetColorManager(!Guid.TryParse(Colors.ColorManager.CurrentColorSchemeID, out var colorSchemeID) ||
                                colorSchemeID == ColorScheme.Default.ColorSchemeID);
        }
        else
        {
            if (IsDarkAndWhitelabel)
            {
                SetSkin(new GuiSkin("Resources.DarkSkin.nsk"));
                return true;
            }
            if (Colors.ColorManager.IsApplyColorScheme)
                Colors.ColorManager.SetColorManager(!Guid.TryParse(Colors.ColorManager.CurrentColorSchemeID, out var colorSchemeID) ||
                                colorSchemeID == ColorScheme.Default.ColorSchemeID);
        }
        
        return true;
    }

    /// <summary>
    /// The writer is flushed but not disposed, because disposing it would close the stream.
    /// Position is rewound to 0 so the skin loader reads from the start.
    /// </summary>
    private static Stream CombineString(string input)
    {
        MemoryStream stream = new MemoryStream();
        StreamWriter writer = new StreamWriter(stream);
        writer.Write(input);
        writer.Flush();
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Inverts black images if needed
    /// </summary>
    public static System.Drawing.Image InvertBlackImageIfNeed(System.Drawing.Image image) =>
        image.DarkSkinAndBlackImage() ? Graphics.ImageHelper.InvertImageColors(image) : image;

    /// <summary>
    /// Builds a new palette on every call and remembers it as the last palette.
    /// </summary>
    public static NPalette GetCustomPaletteIfNeed(Control ctl, NPalette palette)
    {
        lastPaletteCreated = CreateCustomPalette(palette);
                
        return lastPaletteCreated;
    } 

    /// <summary>
    /// Dark-skin cases with a black image or a dark color get the white palette; all others get the
    /// view palette.
    /// </summary>
    private static NPalette CreateCustomPalette(NPalette palette) =>
        palette.DarkSkinAndBlackImage() || palette.DarkSkinAndDarkColor() ?
            palette.WhitelabelOnlyToWhitePalette() : palette.CreateAViewPalette();

    /// <summary>
    /// Clearing the default name lets the next SetSkin(GuiSkin) load even the skin that was active,
    /// and makes the parameterless SetSkin fall back to DarkSkin.nsk.
    /// </summary>
    public static void ResetSkin()
    {
        lastPaletteCreated = default;
        Document.DefaultSkinEntryName = null;
    }
}
