using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Finds an element's background tag.
    /// </summary>
    public static class TagManager
    {
        public static Tag GetTag(Taggable target)
        {
            return target.GetTag<TagBackground>();
        }
    }
}
