using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal class RuntimeInitializer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
