using System.Runtime.CompilerServices;

namespace Sessions
{
	/// <summary>
	/// Adds no members. It exists as a distinct sealed type that shares its base's shape.
	/// </summary>
	internal sealed class Session : QKcYEtaY0nrIokrqrLc.v48MH0aJAUcOvlSgbqE
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Session()
		{
		}
	}
}
