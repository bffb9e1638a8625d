/*
 * Kinds of an Ntb variable, each labelled for display through EnumDisplayName.
 */
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Plugins.TimeFrames
{
    public enum NtbVariableType
    {
        [EnumDisplayName(@"None")]
        None,
        [EnumDisplayName(@"Fixed")]
        Fixed,
        [EnumDisplayName(@"ATR")]
        Atr,
        [EnumDisplayName(@"Points")]
        Points,
        /// <summary>
        /// Values follow declaration order, so NotSet is 4, and later members shift if one is
        /// inserted before them.
        /// </summary>
        [EnumDisplayName(@"Not set")]
        NotSet,
        [EnumDisplayName(@"Percent")]
        Percent,
        [EnumDisplayName(@"Pip")]
        Pip,
        [EnumDisplayName(@"Number")]
        Number,
    }
}
