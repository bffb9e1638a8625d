/*
 * Supplies an empty static Initialize hook and an empty constructor, both kept from being inlined.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
	internal class Bootstrapper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bootstrapper()
		{
		}
	}
}
