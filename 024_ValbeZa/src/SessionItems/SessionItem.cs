/*
 * Sealed subclass of SessionBase that adds no members; all its data is inherited.
 */
using System.Runtime.CompilerServices;

namespace SessionItems
{
	internal sealed class SessionItem : SessionBases.SessionBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SessionItem()
		{
		}
	}
}
