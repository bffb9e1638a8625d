/*
 * Another sealed SessionBase subclass with no members, identical in shape to SessionItem.
 */
using System.Runtime.CompilerServices;

namespace Sessions
{
	internal sealed class Session : SessionBases.SessionBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Session()
		{
		}
	}
}
