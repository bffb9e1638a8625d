/*
 * Declares a static initialized flag and an Initialize method whose body performs no work.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal class InitializationGuard
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationGuard()
		{
		}
	}
}
