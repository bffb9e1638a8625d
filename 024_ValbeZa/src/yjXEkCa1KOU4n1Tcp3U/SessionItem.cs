using System.Runtime.CompilerServices;

namespace yjXEkCa1KOU4n1Tcp3U
{
	/// <summary>
	/// Adds no members. It has the same shape as Session, but the two are separate types.
	/// </summary>
	internal sealed class SessionItem : QKcYEtaY0nrIokrqrLc.v48MH0aJAUcOvlSgbqE
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SessionItem()
		{
		}
	}
}
