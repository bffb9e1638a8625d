/*
 * A tag with no data of its own, reached through one shared instance that the static constructor
 * builds.
 */
namespace ChartTags
{
    using DRASALIA;
    using DRASALIA.Tags;

    using IndexTags;

    using TextTags;
    using ChartPanelObjects;
    using PlainTags;

    internal class DefaultTag : Tag
    {
        public static readonly DefaultTag Instance;

        static DefaultTag()
        {
            Instance = new DefaultTag();
        }
    }
}
