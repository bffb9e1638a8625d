/*
 * Holds a group's items in the list inherited from CollectionBase and allows reading by index and
 * looking up positions. It also keeps the group and the header object passed to the constructor.
 */
using System.Collections;

namespace ItemCollections
{
    /// <summary>
    /// Typesafe item collection
    /// </summary>
    internal class GroupItemCollection
        :
        CollectionBase
    {
        public GroupItemCollection
        (
            ListModels.ItemGroupData group,
            object header
        )
        {
            this._group = group;
            this._header = header;
        }


        private ListModels.ItemGroupData _group;
        private readonly object _header;

        /// <summary>
        /// Read-only indexer over the inherited List.
        /// </summary>
        public object this[int index] => List[index];

        public object Header
        {
            get
            {
                return _header;
            }
        }

        public int IndexOfItem
            (
                object val
            )
        {
            // Returns -1 when val is not in the list.
            return List.IndexOf(val);
        }
    }
}
