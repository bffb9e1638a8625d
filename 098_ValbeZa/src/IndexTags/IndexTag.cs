/*
 * A tag carrying one integer index, set at construction and exposed as a read-only public field.
 */
namespace IndexTags
{
    using System.Windows.Forms;

    using DRASALIA;
    using DRASALIA.Tags;

    using ChartTags;

    using PlainTags;

    using TextTags;
    using ChartPanelObjects;

    internal class IndexTag : Tag
    {
        public readonly int Index;

        public IndexTag(int index)
        {
            this.Index = index;
        }
    }
}
