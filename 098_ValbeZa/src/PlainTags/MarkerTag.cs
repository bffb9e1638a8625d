/*
 * A tag type that adds no members to its base Tag.
 */
namespace PlainTags
{
    using System.Windows.Forms;

    using DRASALIA;
    using DRASALIA.Tags;

    using ChartTags;

    internal class MarkerTag : Tag
    {
    }
}
