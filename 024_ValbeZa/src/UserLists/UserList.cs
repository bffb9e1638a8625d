using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UserLists
{
	/// <summary>
	/// Concrete closed type over a list of users, so the serializer can target it directly.
	/// </summary>
	internal class UserList : hjaAfHejsmSmQxJB6Mt.XrDCEReqptmMpDDr5HJ<List<NnvChv62I3NVXZWCQUO.XoEAkl6ySKund03mZn3>>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UserList()
		{
		}
	}
}
