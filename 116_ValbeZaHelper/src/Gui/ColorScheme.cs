using System;

namespace ValbeZa.Helper.Gui;

/// <summary>
/// A colour scheme, known by its id; the default scheme has the empty id.
/// </summary>
public sealed class ColorScheme
{
    public static readonly ColorScheme Default = new();

    public Guid ColorSchemeID { get; } = Guid.Empty;
}
