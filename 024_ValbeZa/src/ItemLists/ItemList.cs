/*
 * List response whose payload type is a List of ItemListEntry; the class adds no members of its
 * own.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ItemLists
{
	internal class ItemList : ListResponseBases.ListResponseBase<List<ItemListEntries.ItemListEntry>>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemList()
		{
		}
	}
}
