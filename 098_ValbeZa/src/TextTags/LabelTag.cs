/*
 * A tag holding one label string fixed at construction; the static GetLabel returns null for any
 * Taggable it gets.
 */
namespace TextTags
{
    using DRASALIA;
    using DRASALIA.Tags;

    using PlainTags;

    using ChartPanelObjects;

    using IndexTags;

    using ChartTags;

    internal class LabelTag : Tag
    {
        public readonly string Label;

        public LabelTag(string label)
        {
            this.Label = label;
        }

        public static string GetLabel(DRASALIA.Taggable t)
        {
            return null;
        }
    }
}
