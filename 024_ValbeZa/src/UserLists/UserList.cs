/*
 * List response whose payload is a List of UserListEntry, parallel to ItemList; no members are
 * added.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UserLists
{
	internal class UserList : ListResponseBases.ListResponseBase<List<UserListEntries.UserListEntry>>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UserList()
		{
		}
	}
}
