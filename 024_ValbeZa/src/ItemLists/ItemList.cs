using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ItemLists
{
	/// <summary>
	/// Concrete closed type over a list of items, so the serializer can target it directly.
	/// </summary>
	internal class ItemList : hjaAfHejsmSmQxJB6Mt.XrDCEReqptmMpDDr5HJ<List<Wel3iQeYEsYZY5Z8m2c.BH7fm8eJ2cV2OENW2Zu>>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemList()
		{
		}
	}
}
