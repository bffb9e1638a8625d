using System.Runtime.CompilerServices;

using ReflectionHandles;

namespace Stubs
{
	internal class NoOpHost
	{
		/// <summary>
		/// NoInlining keeps this empty call as a real call, so callers always reach an actual
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DoNothing()
		{
		}
	}
}
