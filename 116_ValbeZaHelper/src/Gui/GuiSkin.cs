/*
 * Describes one skin by its entry path, its display name and, for embedded skins, the skin text
 * read from resources. A short name maps to an embedded theme resource and takes its display name
 * from a matching .nsk file in the ValbeZa_Skins folder under the user profile. Any other entry is
 * used as given, as a path or resource name. Two skins are equal when display name and entry path
 * match; the other fields play no part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValbeZa.Helper.Gui;

public struct GuiSkin : IEquatable<GuiSkin>
{
    /// <summary>
    /// Built once when the type initializes, so its display name reflects the skins folder at that
    /// moment: it is null unless DarkSkin.nsk exists there.
    /// </summary>
    public static readonly GuiSkin Default = new("DarkSkin", true);
    /// <summary>
    /// All fields are null or false.
    /// </summary>
    public static readonly GuiSkin Empty = default;

    private readonly string _skinEntry;

    public readonly string SkinEntryPath
    {
        get => _skinEntry;
    }

    private readonly string _displayName;

    public readonly string DisplayName
    {
        get => _displayName;
    }

    private readonly bool _isExternalFile;

    public readonly bool IsExternalFile
    {
        get => _isExternalFile;
    }

    private readonly bool _isResource;

    public readonly bool IsResource
    {
        get => _isResource;
    }

    private readonly string _skinContent;

    public readonly string ResourceContent
    {
        get => _skinContent;
    }

    private static string SkinsFolder =>
        Path.Combine(GetFolderPath(Environment.SpecialFolder.UserProfile), "ValbeZa_Skins");

    /// <summary>
    /// Short form example: "DarkSkin" gives the entry "DarkSkin.nsk" and the resource
    /// "Resources.Themes.DarkSkin.nsk", and is marked as a resource but never as an external file.
    /// Full form example: "Resources.DarkSkin.nsk" gives the display name "Resources.DarkSkin",
    /// IsResource is true because the text contains "Resources.", and the content is looked up
    /// under that same text.
    /// </summary>
    public GuiSkin(string skinEntry, bool isShortNameOfSkin = false) =>
        (_skinEntry, _displayName, _isExternalFile, _isResource, _skinContent) =
        isShortNameOfSkin
            ? (skinEntry + ".nsk", 
                GetAllInSkins().Select(Path.GetFileNameWithoutExtension).FirstOrDefault(x =>
                x == skinEntry), false, true,

                Resources.GetResourceData($@"Resources.Themes.{skinEntry}.nsk"))
            : (skinEntry, Path.GetFileNameWithoutExtension(skinEntry),
                File.Exists(skinEntry),
                skinEntry.Contains("Resources."),
                Resources.GetResourceData(skinEntry));

    /// <summary>
    /// Lazy, and empty when the folder does not exist; it returns full paths, which the constructor
    /// reduces to names without extension.
    /// </summary>
    private static IEnumerable<string> GetAllInSkins()
    {
        if (!Directory.Exists(SkinsFolder))
            yield break;

        foreach (var s in Directory.GetFiles(
                     SkinsFolder,
                     "*.nsk"))
            yield return s;
    }

    private static string GetFolderPath(Environment.SpecialFolder options) => 
        Environment.GetFolderPath(options);

    public override int GetHashCode() =>
        (_displayName, _skinEntry).GetHashCode();

    public override bool Equals(object obj) =>
        obj is GuiSkin skin && IsEqualTo(skin);

    private bool IsEqualTo(GuiSkin other) =>
        other._displayName == _displayName &&
        other._skinEntry == _skinEntry;

    public bool Equals(GuiSkin other) => 
        other._displayName == _displayName &&
        other._skinEntry == _skinEntry;

    public override string ToString() => 
        _displayName + $@" ({_skinEntry})";

    /// <summary>
    /// True only when the dark white-label condition holds and the display name equals Default's;
    /// every other skin counts as light.
    /// </summary>
    public bool IsDark() => 
        StyleManager.IsDarkAndWhitelabel && _displayName == Default._displayName;

    public bool IsLight() => !IsDark();
}
