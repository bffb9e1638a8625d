/*
 * Holds a static initialized flag and an empty Initialize method; NoInlining keeps each method
 * from being inlined.
 */
using System.Runtime.CompilerServices;

namespace RightsStartup
{
	internal class RightsStartup
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RightsStartup()
		{
		}
	}
}
