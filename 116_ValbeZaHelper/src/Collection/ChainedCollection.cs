using System.Collections.ObjectModel;

namespace ValbeZa.Helper.Collection
{
    /// <summary>
    /// The items of a request answered in parts, kept in the order the parts arrive.
    /// </summary>
    public class ChainedCollection<T> : Collection<T>
    {
    }
}
