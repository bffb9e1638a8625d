/*
 * Closes EntityCollectionBase over a List of ListItem, adding only an empty constructor.
 */
namespace Collections
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class EntityList : EntityCollectionBase<List<ListItem>>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EntityList()
        {
        }
    }
}
